/*
 * Fills one day slot of the gift strip from {day number, reward kind, amount}, where kind 9 shows
 * the lottery icon with the amount hidden.
 */
using UnityEngine;

[System.Serializable]
public class DailyItem : MonoBehaviour
{
    public UILabel day;
    public UISprite icon;
    public UILabel amount;

    private string[] SpriteName = new string[] { "gift_cash", "gift_diamond", "gift_lottery" };

    public void setProperty(int[] dailyItem) {     
        day.text = LevelData.getDailyGiftDayString(dailyItem[0]);        
        if (dailyItem[1] == 9) {            
            icon.spriteName = SpriteName[2];            
            amount.text = "? ? ?";
        } else {
            // Any kind other than 9 picks its sprite by index, so only kinds 0 to 2 are valid
            // here.
            icon.spriteName = SpriteName[dailyItem[1]];            
            amount.text = string.Empty + dailyItem[2];
        }         
    }
}
