// Stand-in for Prime31's demo-screen base class and the WinPhoneAdMob plugin's alignment enums.
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}
}

namespace Prime31.WinPhoneAdMob
{
	public enum AdHorizontalAlignment { Left, Center, Right }
	public enum AdVerticalAlignment { Top, Center, Bottom }
}
