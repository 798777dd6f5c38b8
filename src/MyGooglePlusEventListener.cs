/*
 * Turns a friend-list JSON reply into a stored paging token and a UI table with one cloned item
 * per friend. Update can push the built-in sample reply through the same handler once, so real and
 * sample data take one path: parse, clear the table, clone and fill the template, then lay out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;

[Serializable]
public class MyGooglePlusEventListener : GooglePlusEventListener{
	public UITable friendTable;
	public GameObject friendItem;
	public bool doTest = false;
	string testInfo = "{ \"nextPageToken\":\"123456ABC\",\"friendInfo\":[{\"avatarUrl\":\"https://avatars.example/player1.jpg?sz=50\",\"name\":\"Test Player One\",\"playerId\":\"100000000000000000001\"},{\"avatarUrl\":\"https://avatars.example/player2.jpg?sz=50\",\"name\":\"Test Player Two\",\"playerId\":\"100000000000000000002\"},{\"avatarUrl\":\"https://avatars.example/player3.jpg?sz=50\",\"name\":\"Test Player Three\",\"playerId\":\"100000000000000000003\"},{\"avatarUrl\":\"https://avatars.example/player4.jpg?sz=50\",\"name\":\"Test Player Four\",\"playerId\":\"100000000000000000004\"},{\"avatarUrl\":\"https://avatars.example/player5.jpg?sz=50\",\"name\":\"Test Player Five\",\"playerId\":\"100000000000000000005\"}]}";
	string testInfo2 = "{\"key\":0,\"data\":\"1416338185|33000|375|26|31|8\"}";
	string Key_NextPageToken = "nextPageToken";
	string Key_FriendInfo = "friendInfo";
	string nextPageToken;

	public MyGooglePlusEventListener(){
	}
	
	public override void Update (){
		if(doTest){
			// Reset on the first Update that sees it, so each switch-on injects the sample exactly
			// once.
			doTest = false;
			LoadPeopleSuccessEvent(testInfo);
		}
	}
	public override void LoadPeopleSuccessEvent (string json){
		base.LoadPeopleSuccessEvent (json);

		var dict = json.dictionaryFromJson();
		if(dict != null && dict.ContainsKey(Key_NextPageToken)){
			// If a reply lacks the key, the previous token is kept.
			nextPageToken = dict[Key_NextPageToken].ToString();
			Debug.Log("nextPageToken: " + nextPageToken);
		}

		if(dict != null && dict.ContainsKey(Key_FriendInfo)){
			List<GooglePlusFriendInfo> infos = GooglePlusManager.getFriendInfoFromJson(dict[Key_FriendInfo].ToString());
			Debug.Log("friendInfo: " + infos);

			// The table is cleared only when friendInfo is present, so a reply without it leaves
			// the current rows in place.
			destroyChildren(friendTable.transform);

			GameObject newItem = null;
			FriendInfo newInfo = null;

			int addCount = 0;
			
			foreach(GooglePlusFriendInfo friendInfo in infos){
				// Entries without a playerId are skipped and don't advance addCount, so names stay
				// consecutive: five valid friends give Friend_000 to Friend_004.
				if(friendInfo.playerId != null){
					newItem = Instantiate(friendItem.gameObject) as GameObject;
					newItem.SetActive(true);
					
					newItem.name = "Friend_" + string.Format("{0:000}", addCount);
					
					newItem.transform.parent = friendTable.transform;
					// Assigning parent keeps the world scale, so the local scale is reset to fit
					// the table's space.
					newItem.transform.localScale = Vector3.one;
					
					newInfo = newItem.GetComponent(typeof(FriendInfo)) as FriendInfo;
					newInfo.setInfo(friendInfo);

					addCount++;
				}
			}
			
			// Called once after all items are added, so the table lays out the full set.
			friendTable.Reposition ();
		}
	}
	public override void LoadPeopleFailEvent (string error){
		base.LoadPeopleFailEvent (error);
	}

	public override void destroyChildren(Transform transform){
		// Unity's Destroy takes effect at the end of the frame, so each child is first taken off the
		// table (from the last, as the indexes shift): the rows added this frame are laid out alone.
		for(int i=transform.childCount-1;i>=0;i--){
			Transform child = transform.GetChild(i);
			child.parent = null;
			Destroy(child.gameObject); 
		} 
	}
}
