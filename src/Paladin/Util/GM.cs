/*
 * Generic shortcuts for Unity's Type-based FindObjectsOfType, GetComponent and AddComponent,
 * converting each result with as rather than a cast.
 */
using System;
using UnityEngine;

namespace Paladin.Util
{
	public class GM
	{
		public static T[] FindObjectsOfType<T>()
		{
			return UnityEngine.Object.FindObjectsOfType(typeof(T)) as T[];
		}
		
		public static T GetComponent<T>(Component caller) where T : Component
		{
			return caller.GetComponent(typeof(T)) as T;
		}
		
		public static T AddComponent<T>(GameObject parent) where T : Component
		{
			return parent.AddComponent(typeof(T)) as T;
		}
	}	
}
