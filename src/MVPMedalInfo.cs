/*
 * Fills one row of the medal ranking with a player's rank, name, platform logo, three medal counts
 * and photo. setInfo sets the labels and sprites. For Android players with a photo URL, it also
 * shows the spinner, starts the timer and starts LoadPicture. Update hides the spinner after
 * loadingTimeOut seconds, and LoadPicture hides it when the download ends; both do this through
 * resetLoading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using Prime31;

[Serializable]
public class MVPMedalInfo : MonoBehaviour {

	public bool changeRankBoard = true;
	public UISprite InfoBG;
	public UISprite platform;

	public bool changeRankColor = true;
	public UILabel playerRank;
	public Color playerRankColorTop = Color.black;
	public Color playerRankColor = Color.white;
	public UITexture playerPhoto;
	public UISprite photoLoading;
	public UILabel playerName;
	public Color playerNameColorTop = Color.black;
	public Color playerNameColor = Color.white;
	public UILabel[] medalCount = new UILabel[3];
	public UILabel[] medalX = new UILabel[3];
	public Color playerScoreColorTop = Color.black;
	public Color playerScoreColor = Color.white;
	public Texture2D defaultTexture;

	/// <summary>
	/// Entries 0–2 are for ranks 1–3, and the last entry is for every other rank.
	/// </summary>
	private String[] BGName = new String[] {"frame_rank1","frame_rank2","frame_rank3","frame_rank4"};
	private bool isLoading = false;
	/// <summary>
	/// Seconds the spinner may stay visible; the download coroutine keeps running after the
	/// timeout.
	/// </summary>
	private float loadingTimeOut = 5.0f;
	private float loadingTimePass = 0.0f;

	[HideInInspector]
	public String playerID;
	[HideInInspector]
	public int platformKind = 0;

	public virtual void Start()
	{
		resetLoading();
	}

	public virtual void OnDestroy()
	{

	}
	
	public virtual void Update()
	{
		if(isLoading)
		{
			loadingTimePass += Time.deltaTime;
			
			if(loadingTimePass >= loadingTimeOut)
				resetLoading();
		}
	}

	public virtual void profileImageLoadedAtPathEvent( String path )
	{
		if( path != null )
			StartCoroutine(LoadPicture( playerPhoto,path));
	}

	public virtual void setInfo(ParseMVPMedalInfo info)
	{
		int rank = info.rank;
		String name = info.name;
		String photoUrl = info.avatarUrl;
		int[] medals = info.medals;

		{
			// A missing URL puts in the default texture, while a non-null URL keeps the old
			// texture until a download replaces it.
			if( photoUrl == null || photoUrl == System.String.Empty)
				playerPhoto.mainTexture = defaultTexture;
		}


		if(changeRankBoard)
		{
			InfoBG.spriteName = rank >= 1 && rank < 4?BGName[rank-1]:BGName[3];
		}

		if(info.platform == (int)PlayerPlatform.AmazonIAP)
		{
			platform.spriteName = "amazon_logo";
		}
		else if(info.platform == (int)PlayerPlatform.AppleiOS)
		{
			platform.spriteName = "apple_logo";
		}
		else
		{
			platform.spriteName = "android_logo";
		}

        // Rank -1 and ranks above 999 both display as 999.
        playerRank.text = rank != -1 && rank <= 999 ? (string.Empty + rank) : "999";
		playerRank.fontSize = rank==1 ? 36 : 24;
		
		// Ranks 1 to 3 get the top colours, as they get the top backgrounds; with changeRankColor
		// off, the label colours are left unchanged.
		if(changeRankColor)
			playerRank.color = rank >= 1 && rank < 4 ? playerRankColorTop : playerRankColor;
		
		playerName.text = name;
		
		if(changeRankColor)
			playerName.color = rank >= 1 && rank < 4 ? playerNameColorTop : playerNameColor;
		
		// medals must hold at least medalCount.Length entries, and medalX is indexed alongside
		// medalCount.
		for(int i=0; i<medalCount.Length; i++)
		{
				medalCount[i].text = (string.Empty + medals[i]);
			
			if(changeRankColor)
			{
					medalCount[i].color = rank >= 1 && rank < 4 ? playerScoreColorTop : playerScoreColor;
					medalX[i].color = rank >= 1 && rank < 4 ? playerScoreColorTop : playerScoreColor;
			}
		}

		playerID = info.playerId;
		platformKind = info.platform;
		if(photoUrl != null && photoUrl != System.String.Empty)
		{
			// Only Android players get a downloaded photo; other platforms keep the current
			// texture.
			if(platformKind == (int)PlayerPlatform.Android)
			{
					if(photoLoading != null)
						photoLoading.gameObject.SetActive(true);
					loadingTimePass = 0.0f;
					isLoading = true;
					profileImageLoadedAtPathEvent(photoUrl.Replace("s96","s48"));
			}
		}
	}
	
	public virtual void resetLoading()
	{
		loadingTimePass = 0.0f;
		isLoading = false;
		if(photoLoading != null)
			photoLoading.gameObject.SetActive(false);
	}
	
	public virtual IEnumerator LoadPicture(UITexture uiTexture, String path){
		if( PlayGameServices.debugLog )
			Debug.Log("LoadPicture path:"+path);
		WWW www = new WWW(path);
		Texture2D texture = null;
		yield return www;
		// An error leaves the texture unchanged, and a response without a texture falls back to
		// defaultTexture.
		if ( !String.IsNullOrEmpty( www.error ) )
		{
			if( PlayGameServices.debugLog )
				Debug.Log(www.error);
		}
		else if( (texture = www.texture) != null )
		{
			uiTexture.mainTexture = texture;
		}else
			uiTexture.mainTexture = defaultTexture;

		// Runs on every outcome, so the spinner and timer are cleared even after an error.
		resetLoading();
	}
}
