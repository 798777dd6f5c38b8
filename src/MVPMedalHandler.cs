/*
 * Opens the weekly MVP medal page. showPage activates the panel and, only on the first call, runs
 * setMVPMedalRank, which shows a loading message, waits for the medal query coroutine and builds
 * one list item per returned entry. Update runs a timeout on the same isLoading flag, and
 * setMedalList clears that flag once the list is built.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MVPMedalHandler : MonoBehaviour {
	public GameObject MVPMedalPanel;
	public UIGrid gridTable;

	public GameObject MVPMedalItem;
	public UILabel loadFailText = null;

	bool isInit = false;
	bool isLoadData = false;

	bool isLoading = false;
	/// <summary>
	/// Seconds allowed while isLoading before the message switches to the failure text, measured
	/// against loadDataTimePass.
	/// </summary>
	float loadDataTimeout;
	float loadDataTimePass;
	
	public MVPMedalHandler() { //-- Constructor
		loadDataTimeout = 30f;
	} //-- MVPMedalHandler() --

	// Use this for initialization
	public virtual void Start() {
	}//-- Start() --
	
	public virtual IEnumerator showPage( bool isShow ) {
		MVPMedalPanel.SetActive(isShow);

		if(isShow) yield return StartCoroutine(setMVPMedalRank());
	} //-- showPage() --

	public virtual IEnumerator setMVPMedalRank() {
		// isInit is set before the query starts, so later calls only show the existing list and
		// never reload it, even after a timeout or an empty result.
		if(!isInit){
			isInit = true;

			isLoading = true;
			loadDataTimePass = 0;
			loadFailText.gameObject.SetActive(true);
			loadFailText.text = LevelData.getString(96);  //-- 讀取中 --
			
			//-- 向Parse上抓取目前MVP所有勳章資料 --
			yield return StartCoroutine(MyParseHandler.getInstance().queryMVPMedal(false));
			
			setMedalList( ParseWeeklyMVP.getMedalHashTable() );			
		} //-- if(!isInit) --
	} //-- setMVPMedalRank() --

	public virtual void resetLoading() {
		isLoading = false;
	} //-- resetLoading() --


	public virtual void Update() {
		if(isLoading){
			loadDataTimePass += Time.deltaTime;
			// Only the message changes here. The query coroutine keeps running, and if it returns,
			// setMedalList still builds the list and resets the message.
			if(loadDataTimePass >= loadDataTimeout){
				resetLoading();
				loadFailText.text = LevelData.getString(108);  //-- 無法取得資料 --
			} //-- if(loadDataTimePass >= loadDataTimeout ) --
		} //-- if(isLoading) --
	} //-- Update() --
	
	public virtual void setMedalList( Hashtable ht ) {
		//-- 清掉舊資料 --
		destroyChildren(gridTable.transform);
		
		GameObject row = null;
		MVPMedalInfo mvpMedalInfo = null;
		int loadCount = 0;
		
		foreach( string uid in ht.Keys ){
			var parseInfo = (ht[uid] as ParseMVPMedalInfo);

			//-- log排名 --
			if(Debug.isDebugBuild) Debug.Log("Rank="+parseInfo.rank
				+",uid="+uid
				+", platform="+parseInfo.platform
				+", MVP1="+parseInfo.medals[0]
				+", MVP2="+parseInfo.medals[1]
				+", MVP3="+parseInfo.medals[2]);
			
			//-- 放置勳章資訊Panel --
			row = Instantiate(MVPMedalItem.gameObject) as GameObject;
			row.SetActive(true);
			// The rank is zero-padded to two digits, so rank 3 gives "Rank03".
			row.name = "Rank"+string.Format("{0:00}", parseInfo.rank);//-- 不整理節省效能 --
			row.transform.parent = gridTable.transform;
			row.transform.localScale = Vector3.one;

			mvpMedalInfo = row.GetComponent(typeof(MVPMedalInfo)) as MVPMedalInfo;
			mvpMedalInfo.setInfo(parseInfo);

			loadCount ++;
		} //-- foreach() --


		// The label stays visible only when no entry was added, and it then shows the no-data
		// text.
		loadFailText.gameObject.SetActive(loadCount == 0);
		if(loadCount == 0) loadFailText.text = LevelData.getString(98);  //-- 無資料 --

		gridTable.repositionNow = true;

		isLoadData = true;
		isLoading = false;
	} //-- setMedalList() --

	
	public virtual void destroyChildren( Transform transform ) {
		// Destroy takes effect at the end of the frame, so childCount does not shrink during the
		// loop and every old item is removed.
		for (int i = 0; i < transform.childCount; ++i)
			Destroy (transform.GetChild(i).gameObject);
	} //-- destroyChildren() --
} //-- class MVPMedalHandler --
