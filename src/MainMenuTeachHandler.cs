/*
 * Shows or hides a tutorial overlay on the main menu, moving input from the main UI cameras to the
 * teach camera; a click on the overlay then starts the game through the stored menu handler.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuTeachHandler : MonoBehaviour 
{
	public UICamera[] uiCamera_Main;
	public UICamera uiCamera_Teach;
	public GameObject teachPanel;
	public GameObject teachFocus;

	bool isPause;

	MainMenuHandler mainmenuHandler;

	public virtual void showTeachPopup (bool isShow, MainMenuHandler handler, Transform target) {
		if (Debug.isDebugBuild)
			Debug.LogWarning("GameTeachHandler showGameTeach: "+isShow);
		mainmenuHandler = handler;

		NGUITools.SetActive(teachPanel, isShow);
		for (int i=0; i<uiCamera_Main.Length; i++) {
			if (uiCamera_Main[i] != null)
				uiCamera_Main[i].enabled = !isShow;
		}
		uiCamera_Teach.enabled = isShow;

		if (isShow) {
			// Adds the parent's offset to the target's own, so the marker matches a target nested
			// one level below.
			teachFocus.transform.localPosition = target.localPosition + target.parent.transform.localPosition;
		}
	}

	public virtual void OnTeachClick(GameObject gameObject) {
		if (isPause)
			return;
		// Set once and never cleared here, so later clicks do nothing.
		isPause = true;
		if (Debug.isDebugBuild)
			Debug.Log ("MainMenuTeachHandler OnTeachClick");
		mainmenuHandler.OnButtonPlayGame (null);
	}
	
	public virtual void Main () {
	
	}



}
