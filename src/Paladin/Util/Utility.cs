using UnityEngine;

namespace Paladin.Util
{
	/// <summary>
	/// Platform key checks and small array helpers shared by the screens.
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// True in the frame the platform back key (Escape; Android's back button) is pressed, once per press.
		/// </summary>
		public static bool onBack_check()
		{
			return Input.GetKeyDown(KeyCode.Escape);
		}

		/// <summary>
		/// The exit request is the same platform key as back.
		/// </summary>
		public static bool onExit_check()
		{
			return onBack_check();
		}

		/// <summary>
		/// Shuffles the array in place (Fisher-Yates) and returns it.
		/// </summary>
		public static int[] Shuffle(int[] array)
		{
			for(int i = array.Length - 1; i > 0; i--)
			{
				int j = Random.Range(0, i + 1);
				int tmp = array[i];
				array[i] = array[j];
				array[j] = tmp;
			}
			return array;
		}
	}
}
