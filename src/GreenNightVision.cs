using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Night Vision")]
public class GreenNightVision : MonoBehaviour {

	public Shader shader;		// Required A scailing Shader
	public Color luminence;		// Value of the luminence
	public GameObject[] visibleObjects;
	
	public float noiseFactor = 0.002f;
	
	// 0.5f equals to sound delay; 2.0f equals to the After sound length.
	public float delayStartTime = 0.5f; 
	public float endTime = 2.0f;
	
	private Material mat; 	// Upadate The Material
	
	private bool isPlay = false; // isPlay
	private float timePass = 0;
	
	// Use this for initialization
	void  Start () {
		// Get A shader
		shader = Shader.Find("Image Effects/Night Vision");
		
		// Use the Material to Active the Shader
		mat = new  Material(shader);
		
		// Only the green channel of luminence is used, copied into all four components.
		mat.SetVector("lum", new Vector4(luminence.g, luminence.g, luminence.g, luminence.g));
		
		mat.SetFloat("noiseFactor", noiseFactor);
	}

	// Update is called once per frame
	void  Update () {
		// With the default times the objects are shown from 0.5 s to 2.0 s after enabling, and
		// then the whole effect turns itself off.
		if(isPlay)
		{
		
			timePass += Time.deltaTime;
			
			if(timePass >= endTime)
			{
				SetDisable();
			}
			else if(timePass >= delayStartTime)
			{
				setObjectVisible(true);
			}
			
		}
	}
	
    void OnRenderImage (RenderTexture source, RenderTexture destination) 
	{
		mat.SetFloat("time", Mathf.Sin(Time.time * Time.deltaTime));
		// Set again every frame so that changes to luminence and noiseFactor take effect.
		mat.SetVector("lum", new Vector4(luminence.g, luminence.g, luminence.g, luminence.g));
		
		mat.SetFloat("noiseFactor", noiseFactor);
		
		// Copy From Scource to Destination and applythe Scaning Shader
		Graphics.Blit(source, destination, mat);
	}
	
	/// <summary>
	/// Toggles on the component's enabled state. While it is disabled, neither Update nor
	/// OnRenderImage runs.
	/// </summary>
	public void OnClick()
	{
		if(!enabled)
		{
			SetEnable();
		}
		else
		{
			SetDisable();
		}
	}
	
	/// <summary>
	///	============================================
	///	Function : Set Exile Scope Enable
	///	Date : 20130419  
	/// <summary>
	private void SetEnable() 
	{
		enabled = true;
		isPlay = true;
		timePass = 0;
	}

	/// <summary>
	///	============================================
	///	Function : Set Exile Scope Disable
	///	Date : 20130419  
	/// <summary>
	private void SetDisable()
	{
		isPlay = false;
		setObjectVisible(false);
		
		enabled = false;
	}
	
	private void setObjectVisible(bool _visible)
	{
		// Tolerates a null array and null entries.
		if(visibleObjects != null)
		{
			for(int i = 0; i < visibleObjects.Length; i++)
			{
				if(visibleObjects[i] != null)
				{
					visibleObjects[i].SetActive(_visible);
				}
			}
		}
	}
}
