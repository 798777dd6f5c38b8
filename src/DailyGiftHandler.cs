/*
 * Runs the daily login gift popup: it shows a seven-day strip of rewards, pays out the current
 * day's reward once and saves it. setDayCount must be called after showPage(true): it fills the
 * strip from LevelData's weekly table, moves the focus marker and, on the seventh day, starts a
 * lottery animation. While the lottery animates, isPause blocks claiming until finishAnimation
 * clears it. OnButtonAwardReceived turns the day's entry into cash, coins or equipment via
 * getRewardData, saves through ConstInstance and closes the page.
 */
using UnityEngine;

[System.Serializable]
public class DailyGiftHandler : MonoBehaviour {



    public GameObject dailyGiftPanel;
    public UICamera uiCamera_Main;
    public UICamera uiCamera_Tab;
    public UICamera uiCamera_PopUp;

    public DailyItem[] dailyItems = new DailyItem[7];

    public UISprite itemFocus;
    public UILabel title;

    public AudioClip[] audioClips;
    public StringButtonItem uiButton;

    /// <summary>
    /// dayCount is zero-based; weekCount is the row of LevelData.DailyGiftData, clamped to its last
    /// row.
    /// </summary>
    private int dayCount;
    private int weekCount;
    /// <summary>
    /// The default of 14 lands on a seventh day, so the context menu test shows the lottery.
    /// </summary>
    public int testDay = 14;

    private int dayIndex;
    /// <summary>
    /// Guards OnButtonAwardReceived so the reward is paid at most once per opening of the page.
    /// </summary>
    private bool hasReceieved;
    private bool playLottery;
    private bool isPause;


    void Start() {        
        title.text = LevelData.DailyGiftString[(int)ConstInstance.buildLocal][1];
        updateCash();
        updateCoin();
    }

    void Update() {
        if (isPause) return;
        // The back key claims the reward instead of skipping it.
        if (Paladin.Util.Utility.onBack_check()) {
            OnButtonAwardReceived(gameObject);
        }
    }

    /// <summary>
    /// Only the popup camera takes input while the panel is shown; the main and tab cameras take it
    /// back when it hides.
    /// </summary>
    public void showPage(bool isShow) {
        NGUITools.SetActive(dailyGiftPanel, isShow);        
        uiCamera_Main.enabled = isShow == false;
        uiCamera_Tab.enabled = isShow == false;        
        uiCamera_PopUp.enabled = isShow == true;
        TopUIHandler.instance.setPause(isShow);
    }
    

    [ContextMenu("setTestDayCount")]
    public void setTestDayCount() {
        // Both guards are reset first, or a second test run would be blocked from claiming.
        hasReceieved = false;
        isPause = false;
        showPage(false);
        showPage(true);
        setDayCount(testDay);
    }

    /// <summary>
    /// Example: _dayCount 14 gives dayCount 13, dayIndex 6 and week 1, so the strip shows days 8 to
    /// 14 and the lottery starts.
    /// </summary>
    public void setDayCount(int _dayCount) {
        dayCount = (_dayCount - 1);
        dayIndex = dayCount % 7;

        int tmp_weekCount = dayCount / 7;
        weekCount = Mathf.Min(tmp_weekCount, LevelData.DailyGiftData.Length - 1);

        for (int i = 0; i < dailyItems.Length; i++) {
            // Day labels use the unclamped week, so numbering keeps rising after the table's last
            // row repeats.
            dailyItems[i].setProperty(new int[]{tmp_weekCount * 7 + i + 1, 
                LevelData.DailyGiftData[weekCount][i][0],
                LevelData.DailyGiftData[weekCount][i][1]});
        }

        // Only x moves, so the marker keeps its own height and depth.
        Vector3 focusPosition = itemFocus.transform.position;
        focusPosition.x = dailyItems[dayIndex].transform.position.x;
        itemFocus.transform.position = focusPosition;

        if(dayIndex == 6) {
            int[] rewardData = LevelData.getDailyGiftData(dayIndex, weekCount);
            rewardData = getRewardData(rewardData);


            // The gift state is saved before the animation, so the lottery day is recorded even if
            // the reward is never claimed.
            ConstInstance.storeData(StoreDataType.DailyGift, true);
            ConstInstance.writeFile(true);

            AnimatedUISpriteList animatedList = dailyItems[6].GetComponent<AnimatedUISpriteList>();

            if (animatedList) {
                // The animation is given the already resolved kind and value and calls
                // finishAnimation when it stops.
                animatedList.setRewardData(rewardData[0], rewardData[1], finishAnimation);
                animatedList.animateLoop();
            }
            playLottery = true;
            
            isPause = true;
            // The button stays off until finishAnimation, so the player cannot claim mid-lottery.
            uiButton.setEnabled(false);
        }
    }

    public void playLotterySound() {
        if (playLottery) {
            playSound(GetComponent<AudioSource>(), 0, true, true);
        }
    }

    public void playSound(AudioSource audioSource, int clipIndex, bool isPlay, bool isLoop) {
        if (audioSource) {
            if (isPlay) {
                audioSource.clip = audioClips[clipIndex];
                audioSource.loop = isLoop;
                audioSource.Play();
            }else {
                // Passing isPlay false stops playback and clears the clip.
                audioSource.Stop();
                audioSource.clip = null;
            }
        }
    }

    public void finishAnimation() {
        isPause = false;
        // The reward is resolved again the same way as in setDayCount, so the sound matches what
        // the animation landed on.
        int[] rewardData = LevelData.getDailyGiftData(dayIndex, weekCount);
        rewardData = getRewardData(rewardData);
        // Kinds 1 and below (cash, coins) play clip 1; equipment plays clip 2.
        playSound(GetComponent<AudioSource>(), (rewardData[0] <= 1 ? 1 : 2), true, false);
        
        uiButton.setEnabled(true);
    }

    public void updateCash() {
        TopUIHandler.instance.updateCash();
    }

    public void updateCoin() {
        TopUIHandler.instance.updateCoin();
    }

    public void OnButtonAwardReceived(GameObject gameObject) {

        if (isPause) return;
        if (hasReceieved) return;
        hasReceieved = true;

        ConstInstance.PlaySound((int)SoundIdx.Button2);
        if (Debug.isDebugBuild) Debug.Log("DailyGidtHandler OnButtonAwardReceived()");


        int[] rewardData = LevelData.getDailyGiftData(dayIndex, weekCount);
        rewardData = getRewardData(rewardData);

        // Reward kinds 2, 3 and 4 map to equipment slots 0, 1 and 2.
        int kindIndex = 0;
        if (rewardData[0] == 2) {
            kindIndex = 0;
        }else if (rewardData[0] == 3) {
            kindIndex = 1;
        }else if (rewardData[0] == 4) {
            kindIndex = 2;
        }

        if (rewardData[0] > 1) {            
            // The rewarded row is the one whose column 0 holds the reward id, as getHasWeapon finds it.
            int row = System.Array.FindIndex(ConstInstance.StoreItemData[kindIndex], item => item[0] == rewardData[1]);
            ConstInstance.StoreItemData[kindIndex][row][1] = 2;
            int preEquip = ConstInstance.playerInfo.EquipmentIndex[kindIndex];

            if (Debug.isDebugBuild) Debug.Log("OnButtonAwardReceived preEquip Index =" + preEquip);

            // An item already equipped drops to state 1; the new item takes the slot, empty or not.
            if(preEquip != -1) {
                ConstInstance.StoreItemData[kindIndex][preEquip][1] = 1;
            }
            ConstInstance.playerInfo.EquipmentIndex[kindIndex] = row;
                 
            ConstInstance.storeData(StoreDataType.Equipments, true);
            ConstInstance.storeData(StoreDataType.PlayerInfo, true);
            TopUIHandler.instance.updateProperty();
        } else if(rewardData[0] == 0) {
            ConstInstance.updatePlayerCash(rewardData[1]);
            updateCash();
        } else {
            ConstInstance.updatePlayerCoin(rewardData[1]);
            updateCoin();
        }


        // The claim is recorded before writing, so one write saves both it and the reward.
        ConstInstance.receivedDailyGift();

        ConstInstance.writeFile(true);

        showPage(false);
    }

    /// <summary>
    /// Entries longer than three values carry a fallback kind and value at indexes 3 and 4, used
    /// when the equipment is already owned. For example, {2, 5, x, 1, 100} gives {1, 100} if weapon
    /// 5 is owned, or else {2, 5}.
    /// </summary>
    public int[] getRewardData(int[] _data) {
        int[] rewardData = new int[2];

        if(_data.Length > 3) {
            bool hasWeaponed = false;

            int kindIndex = 0;
            if (_data[0] == 2) {
                kindIndex = 0;
            } else if (_data[0] == 3) {
                kindIndex = 1;
            } else if (_data[0] == 4) {
                kindIndex = 2;
            }

            hasWeaponed = getHasWeapon(kindIndex, _data[1]);

            if (hasWeaponed == false) {
                rewardData[0] = _data[0];
                rewardData[1] = _data[1];
            }else {
                rewardData[0] = _data[3];
                rewardData[1] = _data[4];
            }
        }else {
            rewardData[0] = _data[0];
            rewardData[1] = _data[1];
        }

        return rewardData;
    }

    /// <summary>
    /// An item counts as owned when the row whose column 0 equals _idx has a state above 0.
    /// </summary>
    public bool getHasWeapon(int _kind, int _idx) {
        bool result = false;
        for (int i = 0; i < ConstInstance.StoreItemData[_kind].Length; i++) {
            if(ConstInstance.StoreItemData[_kind][i][0] == _idx) {
                if (ConstInstance.StoreItemData[_kind][i][1] > 0) {
                    result = true;
                    break;
                }
            }
        }

        return result;
    }
}
