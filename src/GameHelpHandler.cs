/*
 * Walks the player through a fixed sequence of help pages, one page at a time, and advances when
 * the player completes the action each page expects on its focus object. showGameHelp shows the
 * panel and calls setHelpStatus, which moves to the next page, hides the previous one, sets the
 * label text and registers NGUI press and drag callbacks. OnPress and OnDrag decide when the
 * action is done and call doContinue, which hides the panel once setHelpStatus reports no pages
 * remain. While the panel shows, Update can blink the continue label.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Path = System.IO.Path;
using Regex = System.Text.RegularExpressions.Regex;

[Serializable()]
public class GameHelpHandler : MonoBehaviour
{
    public GameObject gameHelpPanel;
    public GameControlBase gameControl;

    public UILabel continueSprite;

    public GameObject[] viewPages;

    public GameObject[] helpFocus;

    public int[] viewStrings;
    /// <summary>
    /// Starts at -1 so the first setHelpStatus call increments it to 0 and shows the first page.
    /// </summary>
    private int pageIndex = -1;

    public bool flashContinue; //whether the continue sprite is flashing
    public float continueFlashTime = 1.0f;    //the time period used to count the flashing
    private float continuePassTime;   //the passed time counting continue sprite time
    public AudioDynamicObject audioDynamicObject;

    private bool isPause = true;
    //to check whether the help page is shown
    [HideInInspector]
    public bool isShow;

    private const int Action_Touch = 0;
    private const int Action_Drag = 1;
    /// <summary>
    /// Indexed by page: page 0 waits for a touch and page 1 for a drag, and the same value also
    /// picks the helpFocus entry that receives the callbacks.
    /// </summary>
    private int[] StateData = new int[] { Action_Touch, Action_Drag };
    private bool wasDragging;

    public void showGameHelp(bool _isShow)
    {
        isShow = _isShow;

        NGUITools.SetActive(gameHelpPanel, isShow);
        if (isShow)
            setHelpStatus();

        // Update does nothing while isPause is set, so the continue label only blinks while help
        // is shown.
        isPause = !isShow;
    }

    public void Update()
    {
        if (isPause)
            return;

        //control the continue button flashing
        if (flashContinue)
        {
            continuePassTime += Time.deltaTime;
            // With continueFlashTime 1.0 at 60 fps, about 60 frames pass before each toggle, so
            // the label stays on for one second and off for the next.
            if (continuePassTime >= continueFlashTime)
            {
                //flash the continue sprite
                continueSprite.gameObject.SetActive(!continueSprite.gameObject.activeInHierarchy);
                continuePassTime = 0;
            }
        }

    }

    public void doContinue()
    {
        // A true result means another page was just shown, so the panel stays open; only after the
        // last page does control fall through to hide it.
        if (this.setHelpStatus())
            return;

        isPause = true; //set this true as OnPress with an return statement

        showGameHelp(false);
    }

    //set the help status according to the pageIndex
    public bool setHelpStatus()
    {
        pageIndex++;
        // With two pages, successive calls give indices 0 and 1, which are shown, then 2, which
        // returns false.
        if (pageIndex < viewPages.Length)
        {
            if (pageIndex != 0)
                viewPages[pageIndex - 1].SetActive(false);

            viewPages[pageIndex].SetActive(true);

            // Text is only replaced when there is exactly one string id per page.
            if (viewStrings != null && viewStrings.Length == viewPages.Length)
                continueSprite.text = LevelData.getString(viewStrings[pageIndex]);

            switch (StateData[pageIndex])
            {
                case Action_Touch:
                    //register UIEvent
                    UIEventListener.Get(helpFocus[StateData[pageIndex]]).onPress = OnPress;
                    break;

                case Action_Drag:
                    // Drag pages need the press callback as well, because the release of the press
                    // is what completes the drag.
                    UIEventListener.Get(helpFocus[StateData[pageIndex]]).onPress = OnPress;
                    UIEventListener.Get(helpFocus[StateData[pageIndex]]).onDrag = OnDrag;
                    break;
            }

            return true;
        }
        else
        {
            return false;
        }
    }

    public void OnPress(GameObject go, bool isPressed)
    {
        if (Debug.isDebugBuild)
            Debug.Log("GameHelpHandler OnPress isPressed: " + isPressed);

        // On a drag page a release only counts after OnDrag has fired, so a plain tap there is
        // ignored; clearing the flag means the next drag must happen again.
        if (!isPressed && wasDragging && StateData[pageIndex] == Action_Drag)
        {
            wasDragging = false;

            //play the reload sound
            audioDynamicObject.PlaySound(1);

            doContinue();
        }
        else if (!isPressed && StateData[pageIndex] == Action_Touch)
        {
            //play the reload sound
            audioDynamicObject.PlaySound(0);

            doContinue();
        }
    }

    public void OnDrag(GameObject go, Vector2 delta)
    {
        if (Debug.isDebugBuild)
            Debug.Log("GameHelpHandler OnDrag delta: " + delta);

        // Only records that a drag happened; the delta itself is only logged.
        wasDragging = true;
    }
}
