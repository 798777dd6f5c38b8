using UnityEngine;

//show current fps: below 10 red, below 30 yellow, otherwise green

public class TestHUD : MonoBehaviour {
	
	public Color textColor = Color.red;
	public float updateInterval = 0.5f;//stable fps value time interval
	public bool showFPS = true;
	
	public UILabel		Text_FPS;
	public UILabel		Text_SYSTEM_MEMORY;
	public UILabel		Text_GRAPHIC_MEMORY;
	
	public bool 		showSYSTEM_MEMORY;
	public bool 		showGRAPHIC_MEMORY;
	
	
	private float 		accum = 0.0f;
	private int 		frames = 0; // frames counted in the interval
	private float 		timeleft; // s,time left
	
	void Awake () 
	{
		//screen ratio auto fit ,so not use default ratio.
		useGUILayout = false;
	}
    
	void  Start ()
	{
		// A label whose flag is off is blanked here once and never written again.
		if (showFPS)
		{
			Text_FPS.color = textColor;
		}
		else
		{
			Text_FPS.text = string.Empty;
		}
		
		if (showSYSTEM_MEMORY)
		{
			Text_SYSTEM_MEMORY.color = textColor;
		}
		else
		{
			Text_SYSTEM_MEMORY.text = string.Empty;
		}
		
		if (showGRAPHIC_MEMORY)
		{
			Text_GRAPHIC_MEMORY.color = textColor;
		}
		else
		{
			Text_GRAPHIC_MEMORY.text = string.Empty;
		}
		
	
		timeleft = updateInterval;
	}
	
	void  Update ()
	{
		// Update interval
		timeleft -= Time.deltaTime;
		// Sums each frame's instantaneous rate, scaled by timeScale; a paused frame (delta 0) adds 0.
		// Example: 30 frames at 60 fps add 1800, and 1800 / 30 = 60.00.
		accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0f;
		++frames;
        
		// Interval ended - update stats values.
		if (timeleft <= 0.0)
		{
			if (showFPS)
			{
				float fAccum = accum / frames;
				string fps = string.Format("{0:F2} FPS",fAccum);
				
				Text_FPS.text = fps;
				
				if (fAccum < 10)
                {
					Text_FPS.color = Color.red;
				}
				else if (fAccum < 30)
                {
					Text_FPS.color = Color.yellow;
				}
				else
                {
					Text_FPS.color =  Color.green;
				}
			}
			
			// Reset only after the average is read, so each reading covers one whole interval.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
	
			if (showSYSTEM_MEMORY)
			{
				Text_SYSTEM_MEMORY.text = "SM:" + SystemInfo.systemMemorySize + "M";
			}
			if (showGRAPHIC_MEMORY)
			{
				Text_GRAPHIC_MEMORY.text = "GM:" + SystemInfo.graphicsMemorySize + "M";
			}
		}
	}
}
