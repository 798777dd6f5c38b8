/*
 * Shows a trial-weapon prompt that offers two choices, later or store. setDisplayData records
 * which page opened the prompt and, for the game page, caches that page's GameResultHandler.
 * showPage toggles the panel and switches the result camera's event handling the opposite way. The
 * later button, the store button and the platform back check all lead to OnButtonClick. That
 * method can log the chosen trial weapons to Flurry, restores the trial data and saves player and
 * equipment data. It then either loads the GunShop scene or hides the prompt and clears the result
 * handler's trial popup flag.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Path = System.IO.Path;
using Regex = System.Text.RegularExpressions.Regex;

[Serializable()]
public class GameTrialHandler : MonoBehaviour
{
    public UILabel ratingInfo;

    public GameObject ratingPanel;
    public UICamera resultCamera;   //can not disable all cameras as there is ugui event processes
                                    //only disabling the game 3D camera

    private OptionMode prePageOption;    //the page option before this page
    private object prePageHandler;       //the page gui handler of the page before this

    public void Start()
    {
        ratingInfo.text = LevelData.getString(128);
        ratingInfo.pivot = UIWidget.Pivot.Left;
    }

    public void setDisplayData(GameObject gameObject, OptionMode mode)
    {
        // For modes other than GamePage, prePageHandler is left unchanged and OnButtonClick's
        // switch takes no action.
        prePageOption = mode;

        switch (prePageOption)
        {
            case OptionMode.GamePage:
                prePageHandler = gameObject.GetComponent(typeof(GameResultHandler)) as GameResultHandler;
                break;
            default:
                break;
        }
    }

    public void showPage(bool isShow)
    {
        NGUITools.SetActive(ratingPanel.gameObject, isShow);
        // The result camera stops handling events while the prompt is shown and resumes when it is
        // hidden.
        resultCamera.enabled = !isShow;
    }

    public void Update()
    {
        // The back key is handled exactly like the later button, as choice 1.
        if (Paladin.Util.Utility.onBack_check())
            OnButtonClick(1);
    }

    public void OnButtonLater()
    {
        ConstInstance.PlaySound((int)SoundIdx.Button); //play the button click sound
        if (Debug.isDebugBuild)
            Debug.Log("GameTrialHandler OnButtonLater()");

        OnButtonClick(1);
    }

    public void OnButtonStore()
    {
        ConstInstance.PlaySound((int)SoundIdx.Button); //play the button click sound
        if (Debug.isDebugBuild)
            Debug.Log("GameTrialHandler OnButtonStore()");

        OnButtonClick(2);
    }

    public void OnButtonClick(int choice)
    {
        if (ConstInstance.useFlurry)
        {
            System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
            // For trial indices 2, 0 and 5 with choice 1 the content is "2-0-5-Later"; any other
            // choice is labelled Store.
            string content = ConstInstance.getTrialEquipmentIndex(EquipmentCategory.HandGun) + "-"
                                + ConstInstance.getTrialEquipmentIndex(EquipmentCategory.AssaultRifle) + "-"
                                + ConstInstance.getTrialEquipmentIndex(EquipmentCategory.Shotgun) + "-"
                                + (choice == 1 ? "Later" : "Store");
            dictionary.Add("ItemChoice", content);
            Prime31.FlurryAnalytics.logEvent("TryWeapon", dictionary);
        }

        // Trial data is restored before player and equipment data are stored, and writeFile then
        // writes everything to storage.
        ConstInstance.resumeAllTrialData();
        ConstInstance.storeData(StoreDataType.PlayerInfo, true);
        ConstInstance.storeData(StoreDataType.Equipments, true);
        ConstInstance.writeFile();   //store the data in storage

        if (choice == 2)
        {
            ConstInstance.openStorefromGame = true;
            // Resets the time scale to normal speed and sets the openStorefromGame flag before
            // fading into the GunShop scene.
            Time.timeScale = 1;
            ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GunShop", true);
        }
        else
        {
            showPage(false);
            // For the game page, the cached GameResultHandler's isShowTrialPop flag is cleared.
            switch (prePageOption)
            {
                case OptionMode.GamePage:
                    (prePageHandler as GameResultHandler).isShowTrialPop = false;
                    break;

                default:
                    break;
            }
        }

    }
}
