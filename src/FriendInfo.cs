using System.Collections;
using UnityEngine;

/// <summary>
/// One row of the Google+ friend list: the friend's name and photo. The photo is downloaded from the friend's
/// avatar URL; until then, and when the download fails, the row shows defaultTexture.
/// </summary>
[System.Serializable]
public class FriendInfo : MonoBehaviour
{
	public UILabel friendName;
	public UITexture friendPhoto;
	public Texture2D defaultTexture;

	public virtual void setInfo(GooglePlusFriendInfo info)
	{
		friendName.text = info.name;
		friendPhoto.mainTexture = defaultTexture;
		if (!string.IsNullOrEmpty(info.avatarUrl))
			StartCoroutine(LoadPicture(info.avatarUrl));
	}

	public virtual IEnumerator LoadPicture(string path)
	{
		WWW www = new WWW(path);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			if (Debug.isDebugBuild)
				Debug.Log(www.error);
		}
		else if (www.texture != null)
			friendPhoto.mainTexture = www.texture;
	}
}
