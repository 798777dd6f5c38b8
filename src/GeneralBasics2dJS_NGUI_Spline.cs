/*
 * Lays prefabCount coloured avatars along a spline built from the trans transforms. Start sizes
 * LeanTween's pool, computes each avatar's stopping time and builds the spline. AvatarAroundWheel
 * creates the avatars, Update walks each one along the spline until its stopping time, and
 * ScaleAroundWheel keeps a scale wave running. Update skips an avatar until AvatarAroundWheel has
 * stored it in avatarGO.
 */
using Boo.Lang.Runtime;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;


[Serializable]
public class GeneralBasics2dJS_NGUI_Spline : MonoBehaviour
{
	public UIPanel panel;
	public GameObject prefabAvatar;
	public int prefabCount;
	public int roundCount;
	public float playTime;
	public float intervalTime;
	public float prefabStartY;
	public float prefabOffset;
	public Transform[] trans;
	LTSpline cr;
	Vector3[] v3;
	GameObject[] avatarGO;
	float[] iter;
	float[] splinePOS;
	
	public GeneralBasics2dJS_NGUI_Spline()
	{
		prefabCount = 80;
		roundCount = 30;
		playTime = 3f;
		prefabStartY = 300f;
		prefabOffset = 2.31f;
	}
	
	public virtual void  Start()
	{
		LeanTween.init(prefabCount * 8);
		
		intervalTime = playTime / prefabCount;
		avatarGO = new GameObject[prefabCount];
		iter = new float[prefabCount];
		splinePOS = new float[prefabCount];
		float x;
		for (int i = 0; i < prefabCount; i++)
		{
			// With the defaults, splinePOS[i] = 3 × (80 - i) / 80, so i = 0 gets 3 s (the whole
			// spline) and i = 79 gets 0.0375 s.
			x = (prefabCount - i) * 1f / prefabCount;
			splinePOS[i] = Mathf.Lerp(0, playTime, x);
			UnityEngine.Debug.Log(("splinePOS[i]:" + splinePOS[i]));
		}
		
		if (trans != null)
		{
			// The spline is built once from the transforms' world positions at Start, so moving
			// them later does not reshape it.
			v3 = new Vector3 [trans.Length];
			for (int i = 0; i < trans.Length; i++)
			v3[i] = trans[i].position;
			cr = new LTSpline(v3);
		}
		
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
			
			float tVal = LeanTween.tau / prefabCount * i;
			float r = (Mathf.Sin(tVal + LeanTween.tau * 0 / 3) * 0.5f) + 0.5f;
			float g = (Mathf.Sin(tVal + LeanTween.tau * 1f / 3) * 0.5f) + 0.5f;
			float b = (Mathf.Sin(tVal + LeanTween.tau * 2f / 3) * 0.5f) + 0.5f;
			// The colour is set outright here rather than tweened.
			Color gc = new Color(r, g, b);
			dude.GetComponent<UIWidget>().color = gc;
		}
	}
	
	public virtual void  ScaleAroundWheel()
	{
		// Pulses every avatar to 0.75 and back, at once and then every 7 s, starting with the
		// last-created avatar.
		LeanTween.delayedCall(gameObject, (playTime * 2) + 1, delegate()
															  {
																	
																	for (int i = 0; i < prefabCount; i++)
																	LeanTween.scale(avatarGO[i], new Vector3(0.75f, 0.75f, 0.75f), intervalTime).setDelay(((prefabCount - 1) - i) * intervalTime).setLoopPingPong(1).setEase(LeanTweenType.easeOutBack);
																}).setOnCompleteOnStart(true).setRepeat(- 1);
	}
	
	public virtual void  Update()
	{
		for (int i = 0; i < prefabCount; i++)
		if (cr != null)
		if (avatarGO[i] != null)
		if (iter[i] < splinePOS[i])
		{
			// iter[i] counts seconds travelled and is clamped at splinePOS[i]. Avatar i therefore
			// halts at fraction splinePOS[i] / playTime of the spline, for example 1.0 for i = 0
			// and 0.0125 for i = 79.
			iter[i] = iter[i] + Time.deltaTime;
			if (iter[i] > splinePOS[i])
				iter[i] = splinePOS[i];
			cr.place2d(avatarGO[i].transform, iter[i] / playTime);
		}
	}
	
	public virtual void  OnDrawGizmos()
	{
		// Draws the spline as a gizmo once it exists.
		if (cr != null)
			cr.gizmoDraw(1);
	}
}
