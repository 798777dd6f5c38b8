using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Path = System.IO.Path;
using Regex = System.Text.RegularExpressions.Regex;

[Serializable()]
public class GamePauseHandler : MonoBehaviour
{
    public GameObject pausePanel;
    public GameObject gamePanel;
    public GameControlBase gameControl;

    protected bool isPause;
    protected bool isQuit;   //to control the playing back sound when quitting
    /// <summary>
    /// Holds Time.frameCount from the frame the pause menu was last shown.
    /// </summary>
    private int pauseKeyFrame;            //to fix the problem that Oculus Go Back key both pause the game and call Application.Quit()

    public void Start()
    {
    }

    public void showPauseMenu(bool isShow)
    {
        // The game panel is hidden while the pause panel shows, and shown again when it hides.
        showPauseMenu(isShow, !isShow);
    }

    public void showPauseMenu(bool isShow, bool showGameUI)
    {
        // After exit, further show or hide requests are ignored so the panels stay as they were
        // left.
        if (!isQuit)
        {
            isPause = isShow;

            NGUITools.SetActive(pausePanel, isShow);
            NGUITools.SetActive(gamePanel, showGameUI);

            if (isPause)
                pauseKeyFrame = Time.frameCount;
        }
    }

    public void Update()
    {
        // Skipping the frame the menu was opened on keeps the same back press from both pausing
        // and resuming.
        if (Time.frameCount != pauseKeyFrame && Paladin.Util.Utility.onBack_check())
            OnButtonResume2();
    }

    public void OnButtonPause(GameObject gameObject)
    {
        if (!isQuit)
        {
            ConstInstance.PlaySound((int)SoundIdx.Button); //play the button click sound
            if (Debug.isDebugBuild)
                Debug.Log("GamePauseHandler OnButtonPause()");

            gameControl.showPauseMenu(true);
        }
    }

    //resume the game from pausing
    public void OnButtonResume(GameObject gameObject)
    {
        OnButtonResume2();

        ConstInstance.PlaySound((int)SoundIdx.Button); //play the button click sound
        if (Debug.isDebugBuild)
            Debug.Log("GamePauseHandler OnButtonResume()");
    }
    public void OnButtonResume2()
    {
        gameControl.showPauseMenu(false);
    }

    //skip to other game process apart from resuming the game process
    public void OnButtonExit(GameObject gameObject)
    {
        if (Debug.isDebugBuild)
            Debug.Log("GamePauseHandler OnButtonExit()");

        //make sure to reset the game state to player dead with update the result
        //so that the game player data is restored
        gameControl.setGameOver(false, false);

        gameControl.showPauseMenu(false);

        // Set after the menu is hidden, because showPauseMenu does nothing once isQuit is true.
        isQuit = true;
        //play the button click sound
        ConstInstance.PlaySound((int)SoundIdx.Back);
    }
}
