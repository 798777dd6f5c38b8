/*
 * Drives the level-select screen. Awake sets up the rewarded-ad coin button and the game-mode
 * header. Start waits one frame, then opens or hides the daily gift popup depending on whether a
 * gift is due. Finished ad views pay coins and use up one of the remaining free-coin views.
 * openStore leaves for the shop scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;


[System.Serializable]
public class GameLevelSelectMain : MonoBehaviour{

    public UnityAdsHandler unityAdsHandler;

    public DailyGiftHandler dailyGiftHandler;

    public GameObject shopButton;

    public GameObject freeCoinButtion;
    public UISprite modeIcon;
    public UILabel modeName;

    private bool isPause = false;


    void Awake() {
        // The free-coin button only appears when ads are turned on.
        freeCoinButtion.gameObject.SetActive(ConstInstance.showUnityAds);
        if (ConstInstance.showUnityAds) {
            unityAdsHandler.enabled = true;
            unityAdsHandler.init(ConstInstance.UnityAdsID);
            unityAdsHandler.enableAds(ConstInstance.getFreeCoinCount,
                new string[] { LevelData.getString(110), LevelData.getString(111)});
        }

        modeIcon.spriteName = LevelData.modeSpriteName[(int)ConstInstance.gameMode];
        modeName.text = LevelData.getString((int)LevelData.modeNameIdx[(int)ConstInstance.gameMode]);
    }

    public void onShowResultEvent(ShowResult result) {
        // Skipped or failed ads pay nothing and keep the free count.
        if (result == ShowResult.Finished) {
            ConstInstance.updatePlayerCoin(unityAdsHandler.getRewardValue());
            ConstInstance.writeFile(true);
            TopUIHandler.instance.updateCoin();
            ConstInstance.getFreeCoinCount--;
            // The count is passed again so the ad handler can reflect the remaining free views.
            unityAdsHandler.enableAds(ConstInstance.getFreeCoinCount, null);
        }
    }

    void OnEnable() {
        // The handler's event is static, so it is unsubscribed in OnDisable to stop calls into a
        // disabled screen.
        if (ConstInstance.showUnityAds)
            UnityAdsHandler.onShowResultEvent += this.onShowResultEvent;
    }

    void OnDisable() {
        if (ConstInstance.showUnityAds)
            UnityAdsHandler.onShowResultEvent -= this.onShowResultEvent;
    }

    IEnumerator Start () {
        TopUIHandler.instance.setBackLevel("GameModeSelect");
        // Waiting one frame lets other components finish their own Start before the popup opens.
        yield return 1;

        if (ConstInstance.useVELNENO_IAP == false) {
            if (ConstInstance.getDailyGift()) {
                // The page is shown before setDayCount, matching the order used by the test path.
                dailyGiftHandler.showPage(true);
                dailyGiftHandler.setDayCount(ConstInstance.hasDailyGift);
            }else {
                dailyGiftHandler.showPage(false);
            }
        }else {
            dailyGiftHandler.showPage(false);
        }

    }

    public bool getPause() {
        return isPause;
    }

    public void setPause(bool pause) {
        isPause = pause;
    }


    void Update() {
        if (isPause) return;

        if (dailyGiftHandler.gameObject.activeInHierarchy) {
        }
    }

    public void openStore(GameObject gameObject) {        
        ConstInstance.PlaySound((int)SoundIdx.Button);
        openStore2();
    }

    public void openStore2() {        
        // The flag is cleared before the load so the shop knows it was not opened from a game.
        ConstInstance.openStorefromGame = false;
        ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("GunShop", true);
    }
}
