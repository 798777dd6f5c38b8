using UnityEngine;

/// <summary>
/// The level's result page, as far as its popups reach back to it: the unlock popups for the stages the
/// run opened come one after another (each one, when closed, asks for the next), and the trial popup
/// clears isShowTrialPop once answered.
/// </summary>
[System.Serializable]
public class GameResultHandler : MonoBehaviour
{
	public GameUnlockHandler gameUnlockHandler;
	[HideInInspector]
	public bool isShowTrialPop;
	/// <summary>
	/// The stage each mode newly opened (ConstInstance.updateLevelProgress), -1 for none.
	/// </summary>
	public int[] unlockPop = { -1, -1, -1, -1 };

	public virtual void checkUnlockPopUp()
	{
		for (int i = 0; i < unlockPop.Length; i++)
		{
			if (unlockPop[i] != -1)
			{
				gameUnlockHandler.setDisplayData(gameObject, OptionMode.GamePage, i, unlockPop[i]);
				gameUnlockHandler.showPage(true);
				unlockPop[i] = -1;
				return;
			}
		}
	}
}
