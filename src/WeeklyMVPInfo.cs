using UnityEngine;

/// <summary>
/// One row of a week's block on the MVP board (WeeklyMVPGroup puts it by game mode and rank): the player's
/// name, the week's score and the logo of the platform the player plays on.
/// </summary>
[System.Serializable]
public class WeeklyMVPInfo : MonoBehaviour
{
	public UISprite platform;
	public UILabel playerName;
	public UILabel playerScore;

	public virtual void setInfo(ParseMVPUserInfo info)
	{
		if (info.platform == (int)PlayerPlatform.AmazonIAP)
			platform.spriteName = "amazon_logo";
		else if (info.platform == (int)PlayerPlatform.AppleiOS)
			platform.spriteName = "apple_logo";
		else
			platform.spriteName = "android_logo";

		playerName.text = info.name;
		playerScore.text = string.Empty + info.mvpScore;
	}
}
