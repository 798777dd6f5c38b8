/*
 * Declares a component with no members beyond those inherited from MonoBehaviourGUI.
 */
using UnityEngine;
using Prime31;
using Prime31.WinPhoneAdMob;


public class WinPhoneAdMobDemoUI : MonoBehaviourGUI
{
}
