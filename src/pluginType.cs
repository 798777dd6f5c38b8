/// <summary>
/// The service whose objects a CheckPlugin keeps: each kind is kept only while its ConstInstance switch is on.
/// </summary>
[System.Serializable]
public enum pluginType
{
	AdMob,
	GoogleIAB,
	FenriRelOfferBanner,
	GCM,
	LGIAP,
	KTIAP,
	TStoreIAP,
	TapJoy,
	TNKOfferWall,
	YijifenOfferWall,
	GoogleGamePlay,
	AmazonIAP,
	VELNENO_CMIAP,
	VELNENO_MMIAP,
	VELNENO_CTIAP,
	VELNENO_CUIAP,
	VELNENO_UnionIAP,
	Parse,
}
