using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The daily gift's lottery reel on the seventh day's slot: animateLoop runs the sprite through
/// spriteList, slowing down over the last turns, then stops on the reward given to setRewardData, shows
/// its amount (an item shows its name) and calls back.
/// </summary>
public class AnimatedUISpriteList : MonoBehaviour
{
	public UISprite sprite;
	public UILabel label;
	/// <summary>
	/// The reel's pictures; the first two are the cash and coin rewards'.
	/// </summary>
	public string[] spriteList = new string[] { "gift_cash", "gift_diamond", "gift_lottery" };
	public int loopCount = 30;
	public float frameTime = 0.05f;

	private int rewardKind;
	private int rewardValue;
	private Action onFinished;

	/// <summary>
	/// kind 0 cash or 1 coins with value the amount; 2, 3 or 4 an item of kind 0, 1 or 2 with value its id.
	/// </summary>
	public virtual void setRewardData(int kind, int value, Action callback)
	{
		rewardKind = kind;
		rewardValue = value;
		onFinished = callback;
	}

	public virtual void animateLoop()
	{
		StopAllCoroutines();
		StartCoroutine(spin());
	}

	private IEnumerator spin()
	{
		label.text = "? ? ?";
		yield return null;
		// From its first frame the reel sounds, once the gift page has marked the lottery as playing.
		SendMessageUpwards("playLotterySound", null, SendMessageOptions.DontRequireReceiver);
		for (int i = 0; i < loopCount; i++)
		{
			sprite.spriteName = spriteList[i % spriteList.Length];
			yield return new WaitForSeconds(frameTime * (1f + Mathf.Max(0, i - loopCount / 2) * 0.25f));
		}
		if (rewardKind <= 1)
		{
			sprite.spriteName = spriteList[rewardKind];
			label.text = "" + rewardValue;
		}
		else
		{
			sprite.spriteName = LevelData.ItemFullData[rewardKind - 2][rewardValue][LevelData.ITEM_LARGE_TEXTURE];
			label.text = LevelData.getItemDataItemName(rewardKind - 2, rewardValue);
		}
		if (onFinished != null)
			onFinished();
	}
}
