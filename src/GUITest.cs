/*
 * Draws a column of debug buttons that call weapon methods on a ModelBodyAnimator;
 * TestLoadCharacterAnimator.Awake adds this component and fills bodyScript and target when
 * isUseGUITest is set.
 */
using UnityEngine; 


public class GUITest : MonoBehaviour {
	
	public ModelBodyAnimator bodyScript;
	public Transform target;
	
	// Use this for initialization
	public new void Start () {
		
	}
	
	// Update is called once per frame
	public new void Update () {
	
	}
	
	public new void OnGUI()
	{
		float y = 5f;
		float x = 5f;
		
		
		//-------------------------------------------------------------------
		// 攻撃テスト(MenuTest)
		//-------------------------------------------------------------------
	    float buttonWidth = (Screen.width >= 960 || Screen.height >= 960) ? 160f : 80f; 
	    // If either screen side is 960 pixels or more, buttons are 160 by 60, otherwise 80 by 30,
	    // so each row steps down 65 or 35 pixels.
	    float buttonHeight = (Screen.width >= 960 || Screen.height >= 960) ? 60f : 30f;
	    float rowStep = buttonHeight  + 5f;
		x = 5f;
		y = 20f;
		
		// The buttons stack down a left column.
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "Weapon Add Bullet"))
			bodyScript.weaponAddBullet();
		
		y += rowStep;
		// Passes the assigned target, which the loader sets to its own transform when it has no
		// target.
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "Weapon Set Target"))
			bodyScript.weaponSetTarget( target );
		
		y += rowStep;
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "Weapon Fire L"))
			bodyScript.weaponFireL();
		
		y += rowStep;
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "Weapon Fire R"))
			bodyScript.weaponFireR();
		
		y += rowStep;
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "Weapon Fire All"))
			bodyScript.weaponFire();
		y += rowStep;
	}

    public new void Main() { }
}
