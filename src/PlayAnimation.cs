/*
 * Two serializable holders each pair an animation name with either name strings or clips.
 */
using UnityEngine;

[System.Serializable]
public class PlayAnimation
{
    public string aniName;

    public string[] aniList;

    public PlayAnimation(string ani_Name, string[] ani_List)
    {
        aniName = ani_Name;
        aniList = ani_List;
    }
 
}

[System.Serializable]
public class GroupAnimation  
{
	public string aniName;
	/// <summary>
	/// A new group starts with one empty clip slot.
	/// </summary>
	public AnimationClip[] anis = new AnimationClip[1];
}
