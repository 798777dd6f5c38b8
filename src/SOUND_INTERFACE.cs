/// <summary>
/// Interface sounds of the menus; ConstInstance.PlaySound maps each to its SoundIdx.
/// </summary>
[System.Serializable]
public enum SOUND_INTERFACE
{
	Click_NoOption,
	Click_PropSelect,
	Click_Error,
	Click_Cancel,
}
