/*
 * Test harness for rendering load: it raises the frame-rate target, writes frames per second and
 * vertices per second into a GUIText each LateUpdate, and its OnGUI buttons add clones of GO in a
 * row, delete the newest clone, and toggle the Animator on GO and every clone together.
 */
using UnityEngine;

[System.Serializable]
public class ShowFps : MonoBehaviour 
{
	Mesh mesh;
	public bool showFps;
	public bool showVps;
	public GameObject GO;
	public bool isEnabled;
	public bool isGOEnabled;
	/// <summary>
	/// Holds the spawned clones in creation order; its length also sets the next clone's x offset.
	/// </summary>
	public UnityScript.Lang.Array goArray = new UnityScript.Lang.Array();
	
	public ShowFps()
	{
		isEnabled = true;
		isGOEnabled = true;
	}
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	public new void Awake()
	{
		if( Debug.isDebugBuild )
			Debug.Log(" ShowFps - Application.targetFrameRate= " + Application.targetFrameRate );
		Application.targetFrameRate = 300;
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	public new void Start () 
	{
		if( Debug.isDebugBuild )
			Debug.Log(" ShowFps - Awake " );
		
		// Only the one Mesh found is measured, and the Vps text is skipped if none is found.
		mesh = (Mesh)FindObjectOfType(typeof(Mesh));
		
		if (!guiText)
			transform.gameObject.AddComponent(typeof(GUIText));
		
		guiText.material.color = Color.red;
		guiText.transform.position = new Vector3(0.5f, 0.14f, 0);
	}

    /// <summary>
    /// Show_up this instance.
    /// </summary>
    public new void LateUpdate()
    {
        string guitextstr = string.Empty;
        float deltaTime = Time.smoothDeltaTime;

        // A zero smoothed delta would divide by zero, so one second is used instead.
        if (deltaTime == 0)
            deltaTime = 1f;

        if (mesh && showVps)
        {
            // Find mesh triangles.
            int vps = (int)(mesh.vertexCount / deltaTime);
            guitextstr += "Vps:" + vps;
        }

        if (showFps)
        {
            // For example a smoothed delta of 0.02 seconds gives 50; a 1000-vertex mesh at that
            // delta shows Vps 50000, and both values are joined with no separator.
            int fps = (int)(1f / deltaTime);
            guitextstr += "Fps:" + fps;
        }

        guiText.text = guitextstr;
    }

	public new void OnGUI()
	{
		int col = 0;
		float y = 5f;
		float x = 5f;
		float buttonWidth = (Screen.width >= 960 || Screen.height >= 960) ? 160f : 80f; 
	    float buttonHeight = (Screen.width >= 960 || Screen.height >= 960) ? 60f : 30f;
	    float rowStep = buttonHeight  + 5f;
		x = 5f;
		y = 20f;
		
		if( GUI.Button( new Rect(x, y, buttonWidth, buttonHeight), "Add(" + goArray.length + ")" ) )
		{
			GameObject tmpGO = (GameObject)Instantiate(GO);
			tmpGO.transform.localPosition = GO.transform.localPosition;
			// Clones step 0.8 units along x from GO, so with two existing clones the third sits at
			// GO's x plus 2.4.
			float posX = GO.transform.localPosition.x + goArray.length*0.8f+0.8f;
			Vector3 position = tmpGO.transform.localPosition;
			position.x = posX;
			tmpGO.transform.localPosition = position;
			
			tmpGO.transform.localRotation = GO.transform.localRotation;
			goArray.Add(tmpGO);
		}
		y += rowStep;
		
		// DEL
		if( goArray.length > 0 )
		{
			if( GUI.Button( new Rect(x, y, buttonWidth, buttonHeight), "Del"  ) )
			{
				// Removes the newest clone, so the next addition reuses its x slot.
				col = goArray.length -1;
				GameObject tmpGO = (GameObject)goArray[col];
				Destroy(tmpGO);
				goArray.RemoveAt(col);
			}
		}
		y += rowStep;
		
		// Enable Animation Check
		if( GUI.Button( new Rect(x, y, buttonWidth, buttonHeight), "animation:"+(isEnabled) ) )
		{
			isEnabled = !isEnabled;
			// Every clone, like GO, is expected to carry an Animator.
			for( col=0; col<goArray.length; col++)
			{
				GameObject tmpGO = (GameObject)goArray[col];
				Animator tmpAnimation = tmpGO.GetComponent<Animator>();
				tmpAnimation.enabled = isEnabled;
			}
			
			Animator modelAnimation = GO.GetComponent<Animator>();
			modelAnimation.enabled = isEnabled;
		}
	}

    public new void Main() { }
}
