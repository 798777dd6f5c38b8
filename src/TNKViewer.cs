using UnityEngine;

/// <summary>
/// The TNK offer wall's native side (com.paladin.TNK.TNKViewer), one object for the game: getBalance asks the
/// wall for the player's points and consume spends them; the wall answers through TNKAndroidEventListener.
/// </summary>
public class TNKViewer
{
	private static TNKViewer instance;
	private AndroidJavaObject obj_TNKViewer;

	public static TNKViewer Instance
	{
		get
		{
			if (instance == null)
				instance = new TNKViewer();
			return instance;
		}
	}

	private TNKViewer()
	{
		obj_TNKViewer = new AndroidJavaObject("com.paladin.TNK.TNKViewer");
	}

	public void getBalance(bool showDebug)
	{
		obj_TNKViewer.Call("getBalance", showDebug);
	}

	public void consume(int point, bool showDebug)
	{
		obj_TNKViewer.Call("consume", point, showDebug);
	}
}
