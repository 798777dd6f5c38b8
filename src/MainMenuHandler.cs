using UnityEngine;

/// <summary>
/// The main menu page. Play goes to the level select; a player who has not played yet (the help is
/// still due) first sees the tutorial overlay pointing at the play button, whose tap starts the game.
/// </summary>
[System.Serializable]
public class MainMenuHandler : MonoBehaviour
{
	public GameObject mainPanel;
	public GameObject playButton;
	public MainMenuTeachHandler teachHandler;

	public virtual void Start()
	{
		if (teachHandler != null && ConstInstance.getPlayerInfo().showHelpCnt > 0)
			teachHandler.showTeachPopup(true, this, playButton.transform);
	}

	public virtual void showPage(bool isShow)
	{
		NGUITools.SetActive(mainPanel, isShow);
	}

	public virtual void OnButtonPlayGame(GameObject gameObject)
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);
		if (Debug.isDebugBuild)
			Debug.Log("MainMenuHandler OnButtonPlayGame()");
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GameLevelSelect");
	}
}
