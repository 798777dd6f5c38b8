using UnityEngine;

[System.Serializable]
public class DailyItem : MonoBehaviour {

    public UILabel day;
    public UISprite icon;
    string[] SpriteName = new string[] { "gift_cash", "gift_diamond", "gift_lottery" };

    public UILabel amount;


    /// <summary>
    /// Expects {day number, reward type, amount}.
    /// </summary>
    public void setProperty(int[] dailyItem) {
        day.text = LevelData.getDailyGiftDayString(dailyItem[0]);
        // Type 9 is the lottery and hides its amount.
        if (dailyItem[1] == 9) {
            icon.spriteName = SpriteName[2];
            amount.text = "? ? ?";
        }
        else {
            // Types 0 and 1 index straight into SpriteName, so only 0, 1 and 9 are valid here.
            icon.spriteName = SpriteName[dailyItem[1]];
            amount.text = "" + dailyItem[2];
        }
       
    }
}
