/*
 * Spins prefabCount avatars into a spiral on an NGUI panel. Start sizes LeanTween's pool.
 * AvatarAroundWheel then creates each avatar on its own rotator and staggers its colour, orbit and
 * inward-move tweens so that all of them finish together. ScaleAroundWheel later keeps a scale
 * wave running over the avatars stored in avatarGO.
 */
using Boo.Lang.Runtime;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;


[Serializable]
public class GeneralBasics2dJS_NGUI_Spiral : MonoBehaviour
{
	public UIPanel panel;
	public GameObject prefabAvatar;
	public int prefabCount;
	public int roundCount;
	public float playTime;
	public float intervalTime;
	public float prefabStartY;
	public float prefabOffset;
	GameObject[] avatarGO;
	
	public GeneralBasics2dJS_NGUI_Spiral()
	{
		prefabCount = 80;
		roundCount = 30;
		playTime = 3f;
		prefabStartY = 300f;
		prefabOffset = 2.31f;
	}
	
	public virtual void  Start()
	{
		// Reserves room for 80 × 8 = 640 tweens, since each avatar runs several tweens at once.
		LeanTween.init(prefabCount * 8);
		
		// With the defaults this is 3 / 80 = 0.0375 s between avatars.
		intervalTime = playTime / prefabCount;
		avatarGO = new GameObject[prefabCount];
		
		LeanTween.delayedCall(gameObject, intervalTime, AvatarAroundWheel);
		LeanTween.delayedCall(gameObject, playTime * 2, ScaleAroundWheel);
	}
	
	public virtual GameObject createNGUISpriteDude(string name, Vector3 pos)
	{
		
		//Create our dude, which is simply a NGUI Sprite:
		GameObject dude = NGUITools.AddChild(panel.gameObject, prefabAvatar);
		dude.name = name;
		dude.transform.localPosition = pos;
		
		UISprite sp = (UISprite) dude.GetComponent(typeof(UISprite));
		
		sp.color = new Color(0f, 0.70980394f, 1f);
		return dude;
	}
	
	public virtual void  AvatarAroundWheel()
	{
		//create the rotators with customized settings
		for (int i = 0; i < prefabCount; i++)
		{
			//rotator that is used to orbit the dude:
			GameObject go = NGUITools.AddChild(panel.gameObject);
			go.name = ("rotator" + i);
			go.transform.localPosition = new Vector3(0, 0, 0);
			
			GameObject dude = createNGUISpriteDude(("dude" + i), new Vector3(0, prefabStartY, 0));
			avatarGO[i] = dude;
			dude.transform.parent = go.transform;
			dude.transform.localPosition = new Vector3(0, prefabStartY, 0);
			dude.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			dude.GetComponent<UIWidget>().depth = i;
			
			float phase = LeanTween.tau / prefabCount * i;
			float r = (Mathf.Sin(phase + LeanTween.tau * 0 / 3) * 0.5f) + 0.5f;
			float g = (Mathf.Sin(phase + LeanTween.tau * 1f / 3) * 0.5f) + 0.5f;
			float b = (Mathf.Sin(phase + LeanTween.tau * 2f / 3) * 0.5f) + 0.5f;
			Vector3 toColor = new Vector3(r, g, b);
			
			Color startColor = ((UISprite) dude.GetComponent(typeof(UISprite))).color;
			Vector3 fromColor = new Vector3(startColor.r, startColor.g, startColor.b);
			
			LeanTween.value(dude, fromColor, toColor, intervalTime).setOnUpdate((Vector3 val, object obj) => ((UISprite) (obj as GameObject).GetComponent(typeof(UISprite))).color = new Color(val.x, val.y, val.z), dude).setOnUpdateParam(dude).setDelay((0.1f + (i * intervalTime)));
			// Avatar i turns (79 - i) × 12° clockwise over (79 - i) × 0.0375 s, so i = 0 turns
			// 948° in about 2.96 s. Delay plus duration is the same for every i, so all the spins
			// end at about 3.06 s.
			LeanTween.rotateAround(go, Vector3.forward, ((prefabCount - 1) - i) * (- 360f / roundCount), ((prefabCount - 1) - i) * intervalTime).setDelay((0.1f + (i * intervalTime)));
			// Pulls avatar i inward by (79 - i) × 2.31, so i = 0 ends at y ≈ 117.5 while i = 79
			// stays at 300, which forms the spiral.
			LeanTween.moveLocalY(dude, prefabStartY - (((prefabCount - 1) - i) * prefabOffset), ((prefabCount - 1) - i) * intervalTime).setDelay((0.1f + (i * intervalTime)));
		}
	}
	
	public virtual void  ScaleAroundWheel()
	{
		// Runs the wave at once and then every 7 s. Delays fall as i rises, so the last-created
		// avatar pulses first.
		LeanTween.delayedCall(gameObject, (playTime * 2) + 1, delegate()
															  {
																	
																	for (int i = 0; i < prefabCount; i++)
																	LeanTween.scale(avatarGO[i], new Vector3(0.75f, 0.75f, 0.75f), intervalTime).setDelay(((prefabCount - 1) - i) * intervalTime).setLoopPingPong(1).setEase(LeanTweenType.easeOutBack);
																}).setOnCompleteOnStart(true).setRepeat(- 1);
	}
}
