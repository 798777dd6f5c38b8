/*
 * Screen controller whose only work is returning to the main menu when Utility.onBack_check
 * reports a back request.
 */
using UnityEngine; 
using System;
using Paladin.Util;

[System.Serializable] 
public class WeeklyBattleFieldMain : MonoBehaviour
{
    public WeeklyBattleFieldMain()
    {
	}

	public new void Awake()
	{
	}

	public new void Start()
	{
	}

	public new void Update()
	{
		// Checked every frame, so each back request plays the sound and starts the fade.
		if( Utility.onBack_check() )
            openMainMenu();
	}

	public void openMainMenu()
	{
	    ConstInstance.PlaySound((int)SoundIdx.Back);
	    if( Debug.isDebugBuild )
		    Debug.Log( "WeeklyBattleField onButtonBack()");
	    ConstInstance.instance.levelLoadFade.FadeAndLoadLevel("MainMenu",true);
	}

    public void Main(){}
}
