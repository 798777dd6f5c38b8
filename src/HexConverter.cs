/// <summary>
/// Converts between Unity colours and six-digit uppercase hex text with no leading mark; alpha is
/// dropped in one direction and set to 1 in the other.
/// </summary>
[System.Serializable]
public class HexConverter : UnityEngine.MonoBehaviour
{
	public static string GetHex(int @decimal)
	{
		string text = "0123456789ABCDEF";
		// Valid only for 0 to 15; other values fall outside the digit string and the indexer
		// throws.
		return Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, (object)text[@decimal]);
	}

	public static int HexToInt(char hexChar)
	{
		string text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, (object)hexChar);
		// Only 0-9 and uppercase A-F are recognized; lowercase letters and any other character
		// yield 0, the same as '0'.
		return (!(text == "0")) ? ((!(text == "1")) ? ((!(text == "2")) ? ((!(text == "3")) ? ((!(text == "4")) ? ((!(text == "5")) ? ((!(text == "6")) ? ((!(text == "7")) ? ((!(text == "8")) ? ((!(text == "9")) ? ((!(text == "A")) ? ((!(text == "B")) ? ((!(text == "C")) ? ((!(text == "D")) ? ((!(text == "E")) ? ((!(text == "F")) ? 0 : 15) : 14) : 13) : 12) : 11) : 10) : 9) : 8) : 7) : 6) : 5) : 4) : 3) : 2) : 1) : 0;
	}

	public static string RGBToHex(UnityEngine.Color color)
	{
		// Channels must lie in 0..1, or the high digit falls outside 0..15.
		float f = UnityEngine.Mathf.Round(color.r * 255f);
		float f2 = UnityEngine.Mathf.Round(color.g * 255f);
		float f3 = UnityEngine.Mathf.Round(color.b * 255f);
		// Each channel is rounded to 0..255 first: high digit is floor of value/16, low digit the
		// remainder; 200 gives C and 8, "C8".
		string str = GetHex((int)UnityEngine.Mathf.Floor(f / 16f));
		string str2 = GetHex((int)UnityEngine.Mathf.Round(f % 16f));
		string str3 = GetHex((int)UnityEngine.Mathf.Floor(f2 / 16f));
		string str4 = GetHex((int)UnityEngine.Mathf.Round(f2 % 16f));
		string str5 = GetHex((int)UnityEngine.Mathf.Floor(f3 / 16f));
		string str6 = GetHex((int)UnityEngine.Mathf.Round(f3 % 16f));
		return Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(str, str2), str3), str4), str5), str6);
	}

	public static UnityEngine.Color HexToRGB(string color)
	{
		// Reads the first six characters as pairs, high digit times 16 plus low digit; C8 gives
		// 200, and 200/255 is about 0.784. Shorter text throws.
		float r = (float)(HexToInt(color[1]) + (float)HexToInt(color[0]) * 16f) / 255f;
		float g = (float)(HexToInt(color[3]) + (float)HexToInt(color[2]) * 16f) / 255f;
		float b = (float)(HexToInt(color[5]) + (float)HexToInt(color[4]) * 16f) / 255f;
		UnityEngine.Color result = default(UnityEngine.Color);
		result.r = r;
		result.g = g;
		result.b = b;
		result.a = 1f;
		return result;
	}

	public virtual void Main()
	{
	}
}
