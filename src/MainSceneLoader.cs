/*
 * On start, either begins the Google Play expansion-file download and shows its object, or, when
 * the binary is not split, loads the logo scene additively.
 */
using UnityEngine;

[System.Serializable]
public class MainSceneLoader : MonoBehaviour 
{
	public GameObject downloadOBB;
	// Use this for initialization
	public virtual void Start () {
		if (ConstInstance.useSplitApplicationBinary) {
			GooglePlayDownloader.Init(ConstInstance.Google_Public_Key);
			downloadOBB.SetActive(true);

		} else {
			Application.LoadLevelAdditive("MainLogo");
		}
	}

	public virtual void Main () {
	
	}

}
