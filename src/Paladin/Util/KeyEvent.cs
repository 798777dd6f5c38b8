/*
 * Keeps global input state in static fields: a key-press latch that checkKey sets while
 * Input.anyKey is true and updateKey clears once Used has marked it consumed, plus button-click,
 * pointer-on-button and pointer-over-GUI flags that callers set.
 */
using System;
using UnityEngine;

namespace Paladin.Util
{
	public class KeyEvent
	{
		private static bool isKeyPressed = false;
		private static bool isKeyUsed = false;
		
		private static bool isButtonClicked = false;
		private static bool isOnButtonFlag = false;
		private static bool isOnGUIFlag = false;
		
		public static bool getButtonClicked()
		{
			return isButtonClicked;
		}
		/// <summary>
		/// Passing true also sets the on-button flag; passing false leaves that flag as it was.
		/// </summary>
		public static void setButtonClicked(bool flag)
		{
			isButtonClicked = flag;		
			if(flag == true)
			{
				setOnButtonFlag(flag);
			}
		}
		public static bool getOnButtonFlag()
		{
			return isOnButtonFlag;
		}
		public static void setOnButtonFlag(bool flag)
		{
			isOnButtonFlag = flag;		
		}
		public static bool getOnGUIFlag()
		{
			return isOnGUIFlag;
		}
		/// <summary>
		/// Reads Event.current.mousePosition, which Unity supplies during GUI event handling; an
		/// empty array leaves the flag false.
		/// </summary>
		public static void setOnGUIFlag(Rect[] rect)
		{
			isOnGUIFlag = false;
			for(int i = 0 ; i < rect.Length ; i++)
			{
				if(rect[i].Contains(Event.current.mousePosition))
				{
					isOnGUIFlag = true;
					break;
				}
			}
		}
		
		
		
		
	 
		public static void checkKey()
		{
			if(Input.anyKey)
			{
				isKeyPressed = true;
				isKeyUsed = false;
			}
		}
		
		public static void updateKey()
		{
			if(isKeyUsed)
			{
				isKeyPressed = false;
				isKeyUsed = false;
			}
		}
		
		public static void Used()
		{
			isKeyUsed = true;
		}
		
		public static bool isAnyKey()
		{
			return isKeyPressed;
		}
	 
		public static bool isUsed()
		{
			return isKeyUsed;
		}
		
		public static void keyReset()
		{
			isKeyPressed = false;
			isKeyUsed = false;
		}
	
	}	
}
