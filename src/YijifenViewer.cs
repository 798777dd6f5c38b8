using UnityEngine;

/// <summary>
/// The Yijifen offer wall's native side (com.paladin.Yijifen.YijifenViewer, static methods): getBalance asks the
/// wall for the player's points and consume spends them; the wall answers through YijifenAndroidEventListener.
/// </summary>
public class YijifenViewer
{
	private const string JAVA_CLASS = "com.paladin.Yijifen.YijifenViewer";

	public static void getBalance(bool showDebug)
	{
		using (AndroidJavaClass jc_YijifenViewer = new AndroidJavaClass(JAVA_CLASS))
		{
			jc_YijifenViewer.CallStatic("getBalance", showDebug);
		}
	}

	public static void consume(int point, bool showDebug)
	{
		using (AndroidJavaClass jc_YijifenViewer = new AndroidJavaClass(JAVA_CLASS))
		{
			jc_YijifenViewer.CallStatic("consume", point, showDebug);
		}
	}
}
