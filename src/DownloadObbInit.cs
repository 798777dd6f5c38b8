/*
 * Starts the Play expansion-file downloader on wake when split binaries are enabled, otherwise
 * destroys its own object.
 */
using UnityEngine;

[System.Serializable]
public class DownloadObbInit : MonoBehaviour {
	public virtual void Awake() {
		if (ConstInstance.useSplitApplicationBinary)
			GooglePlayDownloader.Init (ConstInstance.Google_Public_Key);
		else
			Destroy (gameObject);
	}
}
