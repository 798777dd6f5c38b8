using UnityEngine;
using UnityEngine.Advertisements;

[System.Serializable]
public class GameLevelSelectMain : MonoBehaviour {

	public UnityAdsHandler unityAdsHandler;
	public DailyGiftHandler dailyGiftHandler;
    public GameObject shopButton;
    public GameObject freeCoinButtion;
    public UISprite modeIcon;
    public UILabel modeName;

    private bool isPause = false;

    void Awake() {

        // The free-coin button only exists when ads are turned on.
        freeCoinButtion.gameObject.SetActive(ConstInstance.showUnityAds);

        if (ConstInstance.showUnityAds) {
            unityAdsHandler.enabled = true;
            unityAdsHandler.init(ConstInstance.UnityAdsID);
            unityAdsHandler.enableAds(ConstInstance.getFreeCoinCount, new string[] { LevelData.getString(110), LevelData.getString(111) });
        }
        
        modeIcon.spriteName = LevelData.modeSpriteName[(int)ConstInstance.gameMode];
        modeName.text = LevelData.getString((int)LevelData.modeNameIdx[(int)ConstInstance.gameMode]);
        
    }


    /// <summary>
    /// Coins are only given for ads watched to the end; skipped or failed ads give nothing.
    /// </summary>
    private void onShowResultEvent(ShowResult result) {
        if (result == ShowResult.Finished) {
            ConstInstance.updatePlayerCoin(unityAdsHandler.getRewardValue());
            ConstInstance.writeFile(true);
            TopUIHandler.instance.updateCoin();

            // Each finished ad uses up one free-coin view, and the remaining count is passed back
            // to the ad handler.
            ConstInstance.getFreeCoinCount--;
            unityAdsHandler.enableAds(ConstInstance.getFreeCoinCount, null);
        }
    }

    void OnEnable() {
        // The handler subscribes to a static event, so it must unsubscribe in OnDisable to avoid
        // duplicate rewards when enabled again.
        if (ConstInstance.showUnityAds)
          UnityAdsHandler.onShowResultEvent += onShowResultEvent;

    }

    void OnDisable() {
        if (ConstInstance.showUnityAds)
            UnityAdsHandler.onShowResultEvent -= onShowResultEvent;
    }
    
    // Use this for initialization
    void Start () {
        TopUIHandler.instance.setBackLevel("GameModeSelect");
        if (ConstInstance.useVELNENO_IAP == false) {
            // The daily gift is never shown while useVELNENO_IAP is set.
            if (ConstInstance.getDailyGift()) {
                dailyGiftHandler.showPage(true);
                // showPage must run before setDayCount so the lottery path can turn cameras and
                // the button off after the page is shown.
                dailyGiftHandler.setDayCount(ConstInstance.hasDailyGift);
            }
            else dailyGiftHandler.showPage(false);
        }
        else dailyGiftHandler.showPage(false);
	}

    public bool getPause() {
        return isPause;
    }

    public void setPause(bool pause) {
        isPause = pause;
    }

    public void openStore(GameObject gameObject) {
        ConstInstance.PlaySound(0);
        openStore2();
    }
    public void openStore2() {
        ConstInstance.openStorefromGame = false;
        ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GunShop", true);
    }


}
