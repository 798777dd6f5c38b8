/*
 * Builds a pipe-separated profile string (time, cash, coin, character count, gun count, version),
 * splits it back into fields, and shows such values on UI labels; the one-argument builder reads
 * current values from ConstInstance.
 */
using System;
using UnityEngine;

[Serializable]
public class CloudProfile : MonoBehaviour
{
	public UILabel label;

	public UILabel time;

	public UILabel cash;

	public UILabel coin;

	public UILabel character;

	public UILabel gun;

	[NonSerialized]
	private static string DATA_SEPERATOR = "|";

	public virtual void setData(string _label, string _time, int _cash, int _coin, int _character, int _gun, int _version)
	{
		// Label "Slot" with version 3 shows "Slot (v3)".
		label.text = _label + " (v" + _version + ")";
		time.text = _time;
		cash.text = string.Empty + _cash;
		coin.text = string.Empty + _coin;
		character.text = string.Empty + _character;
		gun.text = string.Empty + _gun;
	}

	public static string toProfileString(string _time)
	{
		return toProfileString(_time, (int)ConstInstance.playerInfo.cash, (int)ConstInstance.playerInfo.coin, ConstInstance.getWeaponCount(WEAPON_TYPE.CHARACTER), ConstInstance.getWeaponCount(WEAPON_TYPE.GUN), ConstInstance.recordVersion);
	}

	public static string toProfileString(string _time, int _cash, int _coin, int _character, int _gun, int _version)
	{
		// For example time "t", cash 5, coin 3, counts 2 and 1, version 7 gives "t|5|3|2|1|7".
		return _time + DATA_SEPERATOR + _cash + DATA_SEPERATOR + _coin + DATA_SEPERATOR + _character + DATA_SEPERATOR + _gun + DATA_SEPERATOR + _version;
	}

	public static string[] parseProfileString(string profile)
	{
		// Null input yields null instead of an array.
		return (profile != null) ? profile.Split(DATA_SEPERATOR[0]) : null;
	}

	public virtual void Main()
	{
	}
}
