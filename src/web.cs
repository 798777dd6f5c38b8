/// <summary>
/// Index into ConstInstance.webURL.
/// </summary>
[System.Serializable]
public enum web
{
	kefu,	// customer service
}
