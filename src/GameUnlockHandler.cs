/// <summary>
/// Shows a stage-unlock popup and, when it closes by button or back key, hands control back to the
/// page that opened it. setDisplayData must run first, because it records that page's mode and any
/// result handler that closing relies on.
/// </summary>
[System.Serializable]
public class GameUnlockHandler : UnityEngine.MonoBehaviour
{
	//	binding in the inspector
	public UILabel unlockInfo;
	public UnityEngine.GameObject unlockPanel;
	public UICamera resultCamera;

	InputControl playSoundScript;
	OptionMode prePageOption;
	System.Object prePageHandler;

	public virtual void Start()
	{
	}

	public virtual void setDisplayData(UnityEngine.GameObject gameObject, OptionMode mode, int gameMode, int stage)
	{
		prePageOption = mode;
		switch (prePageOption) {
		case OptionMode.GamePage:
			prePageHandler = gameObject.GetComponent(typeof(GameResultHandler)) as GameResultHandler;
			break;
		case OptionMode.GameInfoPage:
			TopUIHandler.instance.setPause(true);
			break;
		}

		// Uses the third unlock string for the build's locale, with "##1" replaced by the
		// one-based stage, so stage 0 shows 1.
		unlockInfo.text = 
			LevelData.UnlockString[(int)ConstInstance.buildLocal][2].Replace("##1", string.Empty + (stage+1));

		unlockInfo.pivot = UIWidget.Pivot.Left;
	}

	public virtual void showPage(bool isShow)
	{
		NGUITools.SetActive(unlockPanel.gameObject, isShow);
		// The result camera stays off while the popup shows.
		resultCamera.enabled = !isShow;
	}

	public virtual void Update()
	{
		if( Paladin.Util.Utility.onBack_check() )
			OnButtonQuit();
	}

	public virtual void OnButtonCancel(UnityEngine.GameObject go)
	{
		if ( UnityEngine.Debug.isDebugBuild )
			UnityEngine.Debug.Log("GameUnlockHandler OnButtonCancel()");

		OnButtonQuit();
	}

	public virtual void OnButtonQuit()
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);
		showPage(false);

		// The game page resumes its unlock check; the info page lifts the pause set in
		// setDisplayData.
		switch (prePageOption) {
		case OptionMode.GamePage:
			(prePageHandler as GameResultHandler).checkUnlockPopUp();
			break;
		case OptionMode.GameInfoPage:
			TopUIHandler.instance.setPause(false);
		break;
		}
	}
	
	public virtual void Main()
	{
	}
}
