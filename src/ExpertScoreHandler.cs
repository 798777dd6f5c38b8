/*
 * Fills an NGUI score breakdown panel from round statistics and returns to the caller when closed.
 * The mode overload of setDisplayData records which page opened it and that page's handler, then
 * both overloads write counts, best combos and per-category scores into labels. showPage toggles
 * the panel against the result camera, and quitting, by button or back check, hides it and hands
 * control back to the recorded page.
 */
using UnityEngine;
using Paladin.Util;

[System.Serializable]
public class ExpertScoreHandler : MonoBehaviour {
    public UILabel basic_hit;
    public UILabel basic_shot;
    public UILabel basic_hitrate;
    public UILabel basic_critical;
    public UILabel basic_kill;
    public UILabel basic_2kill;
    public UILabel basic_3kill;

    public UILabel combo_hit;
    public UILabel combo_critical;
    public UILabel combo_kill;
    public UILabel combo_tnt;
    public UILabel combo_keepHP;

    public UILabel score_basic_hitrate;
    public UILabel score_basic_critical;
    public UILabel score_basic_kill;
    public UILabel score_basic_2kill;
    public UILabel score_basic_3kill;

    public UILabel score_combo_hit;
    public UILabel score_combo_critical;
    public UILabel score_combo_kill;
    public UILabel score_combo_tnt;
    public UILabel score_combo_keepHP;

    public bool showHighest = false;

    public UILabel combo_Highest;

    public GameObject unlockPanel;

    public UICamera resultCamera;

    private InputControl playSoundScript;

    private OptionMode prePageOption;
    private object prePageHandler;

    /// <summary>
    /// Lets the labels be filled with fixed large values from the component's context menu in the
    /// editor.
    /// </summary>
    [ContextMenu("doSetData")]
    public virtual void doSetData()
    {
        setDisplayData(new int[] { 999, 999, 999, 99, 999, 999 ,999 ,999 ,999 ,999 ,999 }, new int[] { 999999, 999999, 999999, 999999, 999999, 999999, 999999, 999999, 999999, 999999 },
            new int[] { 999, 999,99 ,99 ,999 },new int[] { 999,999,99,99,999});
    }
	public virtual void Start () {
	}
    /// <summary>
    /// Only OptionMode.GamePage stores a handler; for other modes prePageHandler keeps its previous
    /// value and quitting does nothing further.
    /// </summary>
    public virtual void setDisplayData(GameObject gameObject, OptionMode mode, int[] args, int[] scores, int[] bestCombo, int[] highestCombo) {
        prePageOption = mode;
        switch (mode) {
            case OptionMode.GamePage:
                prePageHandler = gameObject.GetComponent(typeof(GameResultHandler)) as GameResultHandler;
                break;
        }
        setDisplayData(args,scores,bestCombo,highestCombo);
    }
    public virtual void setDisplayData(int[] args, int[] scores, int[] bestCombo , int[] highestCombo)
    {
        // Expects args of at least 11 entries, scores of 10 and bestCombo of 5; highestCombo is
        // read only when showHighest is set.
        combo_Highest.gameObject.SetActive(showHighest);
        
        // setBasic Value
        basic_hit.text = string.Empty + args[1];
        basic_shot .text = string.Empty + args[4];
        // The division is integer, so it truncates before RoundToInt: 2 hits of 3 shots shows 66%,
        // and no shots shows 0% instead of dividing by zero.
        int _hitRate = Mathf.RoundToInt((args[4] == 0) ? 0 : (args[1] * 100) / args[4]);
        basic_hitrate.text = string.Empty + _hitRate +"%" ;
        basic_critical.text = string.Empty + args[3];
        basic_kill.text = string.Empty + args[2];
        basic_2kill.text = string.Empty + args[9];
        basic_3kill.text = string.Empty + args[10];
        
        // With showHighest, a best of 12 against a highest of 30 reads "12 (/30)".
        combo_hit.text = bestCombo[0] + (showHighest ? (" (/"+ highestCombo[0]+")" ): string.Empty);
        combo_critical.text = bestCombo[1] + (showHighest ? (" (/" + highestCombo[1] + ")") : string.Empty);
        combo_kill.text = bestCombo[2] + (showHighest ? (" (/" + highestCombo[2] + ")") : string.Empty);
        combo_tnt.text = bestCombo[3] + (showHighest ? (" (/" + highestCombo[3] + ")") : string.Empty); 
        combo_keepHP.text = bestCombo[4] + (showHighest ? (" (/" + highestCombo[4] + ")") : string.Empty); 

        score_basic_hitrate.text = string.Empty + scores[0];
        score_basic_critical.text = string.Empty + scores[1];
        score_basic_kill.text = string.Empty + scores[2];
        score_basic_2kill.text = string.Empty + scores[3];
        score_basic_3kill.text = string.Empty + scores[4];
        score_combo_hit.text = string.Empty + scores[5];
        score_combo_critical.text = string.Empty + scores[6];
        score_combo_kill.text = string.Empty + scores[7];
        score_combo_tnt.text = string.Empty + scores[8];
        score_combo_keepHP.text = string.Empty + scores[9];
    }

    public virtual void showPage(bool isShow)
    {
        NGUITools.SetActive(unlockPanel.gameObject, isShow);
        // The result camera stops handling input while this panel is open and resumes when it
        // closes.
        resultCamera.enabled = !isShow;
    }


    public virtual void Update()
    {
        if (Utility.onBack_check())
        {
            OnButtonQuit();
        }
	}

    public virtual void OnButtonCancel(GameObject go)
    {
		if(Debug.isDebugBuild) Debug.Log("ExpertScoreHandler OnButtonCancel()");
        OnButtonQuit();
    }

    public virtual void OnButtonQuit()
    {
        // Plays the back sound, hides the panel and, for the game page, restarts its score
        // animation and clears its popup flag.
        ConstInstance.PlaySound((int)InputControl.MySound.back);
        
        this.showPage(false);

        //back flow to prepage option
        switch (prePageOption) {
            case OptionMode.GamePage:
                (prePageHandler as GameResultHandler).startAniScore();
                (prePageHandler as GameResultHandler).isShowExperpPop = false;
                break;
        }

    }
	public virtual void Main () {}
}
