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

    public int testDay = 14;

    private int dayCount = 0;
    private int weekCount = 0;
    private int dayIndex = 0;
    private bool hasReceieved = false;
    private bool playLottery = false;
    private bool isPause = false;


    // Use this for initialization
    void Start () {
        title.text = LevelData.DailyGiftString[(int)ConstInstance.buildLocal][1];

        updateCash();
        updateCoin();
    }

    void Update () {
        // While the lottery animation runs, the back key cannot claim the reward.
        if (isPause) return;
        if (Paladin.Util.Utility.onBack_check()) 
            OnButtonAwardReceived(this.gameObject);
    }

    public void showPage(bool isShow) {
        NGUITools.SetActive(dailyGiftPanel, isShow);
        // Only the popup camera takes input while the page is shown, so the screens behind it get
        // no touches.
        uiCamera_Main.enabled = !isShow;
        uiCamera_Tab.enabled = !isShow;
        uiCamera_PopUp.enabled = isShow;
        TopUIHandler.instance.setPause(isShow);
    }

    [ContextMenu("setTestDayCount")]
    public void setTestDayCount() {
        hasReceieved = false;
        isPause = false;
        showPage(false);
        showPage(true);
        setDayCount(testDay);
    }
    public void setDayCount(int _dayCount) {
        // Converts the 1-based day to 0-based, e.g. day 14 gives dayCount 13, dayIndex 6, week 1.
        dayCount = (_dayCount - 1); //0부터 시작하도록
        dayIndex = dayCount % 7;
        int _weekCount = dayCount / 7;
        // Weeks past the last table entry keep reusing the final week's gifts, but the day labels
        // keep counting from the real week.
        weekCount = Mathf.Min(_weekCount, LevelData.DailyGiftData.Length - 1);
        
        int[] dailyItem;
        AnimatedUISpriteList dailyAnim;

        for (int i = 0; i < dailyItems.Length; i++)
            dailyItems[i].setProperty(new int[] { _weekCount * 7 + i + 1,
                                                    LevelData.DailyGiftData[weekCount][i][0],
                                                    LevelData.DailyGiftData[weekCount][i][1]});

        Vector3 focusPosition = itemFocus.transform.position;
        focusPosition.x = dailyItems[dayIndex].transform.position.x;
        itemFocus.transform.position = focusPosition;
       
        // The seventh slot is the lottery: its result is picked now and saved before the animation
        // starts.
        if (dayIndex == 6) {
            dailyItem = LevelData.getDailyGiftData(dayIndex, weekCount);
            dailyItem = getRewardData(dailyItem);

            //만약 복권일 경우 A,B 정해서 바로 저장 하자
            ConstInstance.storeData(StoreDataType.DailyGift, true);
            // Saving first means closing the app mid-animation does not give a second draw.
            ConstInstance.writeFile(true);

            dailyAnim = dailyItems[6].GetComponent< AnimatedUISpriteList>();
           
            if (dailyAnim) {
                dailyAnim.setRewardData(dailyItem[0], dailyItem[1], finishAnimation);
                dailyAnim.animateLoop();
            }
            playLottery = true;
            // Claiming stays blocked until finishAnimation clears isPause.
            isPause = true;
            uiButton.setEnabled(false);
        }
	}

    public void playLotterySound() {
        if (playLottery)
            playSound(audio, 0, true, true);
    }

    public void playSound(AudioSource audioSource, int clipIndex, bool isPlay, bool isLoop)
    {

        if (audioSource) {
            if (isPlay) {
                audioSource.clip = audioClips[clipIndex];
                audioSource.loop = isLoop;
                audioSource.Play();
            }
            else {
                audioSource.Stop();
                audioSource.clip = null;
            }
        }
    }

    public void finishAnimation() {
        isPause = false;
        int[] dailyItem = LevelData.getDailyGiftData(dayIndex, weekCount);
        dailyItem = getRewardData(dailyItem);

        // Type 0 or 1 (cash or coin) plays clip 1; equipment plays clip 2.
        playSound(audio, dailyItem[0] <= 1 ? 1: 2, true, false);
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
        // Guards against granting the reward twice, from both the back key and the button.
        if (hasReceieved) return;
        hasReceieved = true;
        ConstInstance.PlaySound(6);
        if (Debug.isDebugBuild) Debug.Log("DailyGidtHandler OnButtonAwardReceived()");


        int[] dailyItem = LevelData.getDailyGiftData(dayIndex, weekCount);
        dailyItem = getRewardData(dailyItem);


        int weaponType = 0;
        if (dailyItem[0] == 2) weaponType = 0;
        else if (dailyItem[0] == 3) weaponType = 1;
        else if (dailyItem[0] == 4) weaponType = 2;

        // Types 2, 3 and 4 are equipment, mapped to weapon slots 0, 1 and 2.
        if (dailyItem[0] > 1)   //if(item is equipment)
        {
            //1. Change Store State
            ConstInstance.StoreItemData[weaponType][dailyItem[1]][1] = 2;
            
            //2. Change Equipment Index
            int preEquip = ConstInstance.playerInfo.EquipmentIndex[weaponType];
            if (Debug.isDebugBuild) Debug.Log("OnButtonAwardReceived preEquip Index =" + preEquip);

            // A value of -1 means nothing was equipped in this slot.
            if (preEquip != -1)
                ConstInstance.StoreItemData[weaponType][preEquip][1] = 1;
            ConstInstance.playerInfo.EquipmentIndex[weaponType] = dailyItem[1];

            //3. SavePlayerData
            ConstInstance.storeData(StoreDataType.Equipments, true);
            ConstInstance.storeData(StoreDataType.PlayerInfo, true);

            TopUIHandler.instance.updateProperty();

        }
        else if (dailyItem[0] == 0) { //Cash
            ConstInstance.updatePlayerCash(dailyItem[1]);
            updateCash();
        }
        else { //Coin
            ConstInstance.updatePlayerCoin(dailyItem[1]);
            updateCoin();
        }

        // The claim is recorded and written together with the reward so both persist at once.
        ConstInstance.receivedDailyGift();
        ConstInstance.writeFile(true);

        showPage(false);
    }

    /// <summary>
    /// Entries longer than three values hold a fallback: if the first weapon is already owned, the
    /// reward at positions 3 and 4 is given instead.
    /// </summary>
    public int[] getRewardData(int[] _data) {
        int[] result = new int[2];

        if (_data.Length > 3) {
            bool hasWeapon = false;

            int weaponType = 0;
            if (_data[0] == 2) weaponType = 0;
            else if (_data[0] == 3) weaponType = 1;
            else if (_data[0] == 4) weaponType = 2;

            hasWeapon = getHasWeapon(weaponType, _data[1]);
            //보유하고 있지 않으면 첫번째꺼에 것 사용 , 보유하고있으면 두번째 것 사용
            if (!hasWeapon) {
                result[0] = _data[0];
                result[1] = _data[1];
            }
            else {
                result[0] = _data[3];
                result[1] = _data[4];
            }
        }
        else {
            result[0] = _data[0];
            result[1] = _data[1];
        }

        return result;
    }
    /// <summary>
    /// Any state above 0 (owned or equipped) counts as having the weapon.
    /// </summary>
    public bool getHasWeapon(int _kind, int _idx) {
        bool result = false;
        for (int i = 0; i < ConstInstance.StoreItemData[_kind].Length; i++) {
            if (ConstInstance.StoreItemData[_kind][i][0] == _idx) {
                if (ConstInstance.StoreItemData[_kind][i][1] > 0) {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }
}
