using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The free-coin video over the ad service: its button shows while free views remain, a tap shows a
/// rewarded ad, and the ad's result goes to onShowResultEvent, whose listener pays getRewardValue() coins
/// for a finished one.
/// </summary>
public class UnityAdsHandler : MonoBehaviour
{
	public static event Action<ShowResult> onShowResultEvent;

	public GameObject adsButton;
	public UILabel adsText;
	public int rewardValue = 10;

	/// <summary>
	/// The label's texts: { free views left, none left }.
	/// </summary>
	private string[] texts;
	private int freeCount;

	public virtual void init(string gameId)
	{
		Advertisement.Initialize(gameId);
		UIEventListener.Get(adsButton).onClick = OnButtonShowAds;
	}

	/// <summary>
	/// Null texts keep the ones given before.
	/// </summary>
	public virtual void enableAds(int _freeCount, string[] _texts)
	{
		freeCount = _freeCount;
		if (_texts != null)
			texts = _texts;
		adsText.text = texts[freeCount > 0 ? 0 : 1];
		adsButton.SetActive(freeCount > 0);
	}

	public virtual int getRewardValue()
	{
		return rewardValue;
	}

	public virtual void OnButtonShowAds(GameObject go)
	{
		if (!enabled || freeCount <= 0 || !Advertisement.IsReady())
			return;
		ConstInstance.PlaySound((int)SoundIdx.Button);
		ShowOptions options = new ShowOptions();
		options.resultCallback = onShowResult;
		Advertisement.Show(null, options);
	}

	private void onShowResult(ShowResult result)
	{
		if (onShowResultEvent != null)
			onShowResultEvent(result);
	}
}
