using UnityEngine;

/// <summary>
/// The game's static state: build settings, feature switches and the player's progress.
/// </summary>
public class ConstInstance : MonoBehaviour
{
	/// <summary>
	/// Set for builds whose data ships in an expansion (OBB) file that Google Play serves.
	/// </summary>
	public static bool useSplitApplicationBinary = false;
	public static string Google_Public_Key = "YOUR_GOOGLE_PUBLIC_KEY";
}
