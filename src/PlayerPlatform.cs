/// <summary>
/// The store platform a player's online record was made on.
/// </summary>
[System.Serializable]
public enum PlayerPlatform
{
	Android,
	AppleiOS,
	AmazonIAP,
}
