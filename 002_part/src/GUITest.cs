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
		float height = 5f;
		float top = 5f;
		
		
		//-------------------------------------------------------------------
		// 攻撃テスト(MenuTest)
		//-------------------------------------------------------------------
	    float Toph_Element00 = (Screen.width >= 960 || Screen.height >= 960) ? 160f : 80f; 
	    float Height_Element00 = (Screen.width >= 960 || Screen.height >= 960) ? 60f : 30f;
	    // Step between buttons is the button height plus a 5 pixel gap, e.g. 65 on large screens.
	    float correction00 = Height_Element00  + 5f;
		top = 5f;
		height = 20f;
		
		// The top value is passed as the x position and height as the y, so buttons stack down a
		// left column.
		if (GUI.Button(new Rect(top, height, Toph_Element00, Height_Element00), "Weapon Add Bullet"))
			bodyScript.weaponAddBullet();
		
		height += correction00;
		if (GUI.Button(new Rect(top, height, Toph_Element00, Height_Element00), "Weapon Set Target"))
			bodyScript.weaponSetTarget( target );
		
		height += correction00;
		if (GUI.Button(new Rect(top, height, Toph_Element00, Height_Element00), "Weapon Fire L"))
			bodyScript.weaponFireL();
		
		height += correction00;
		if (GUI.Button(new Rect(top, height, Toph_Element00, Height_Element00), "Weapon Fire R"))
			bodyScript.weaponFireR();
		
		height += correction00;
		if (GUI.Button(new Rect(top, height, Toph_Element00, Height_Element00), "Weapon Fire All"))
			bodyScript.weaponFire();
		height += correction00;
	}

    public new void Main() { }
}
