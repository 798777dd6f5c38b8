/*
 * Spawns avatar sprites on an NGUI panel and animates them with LeanTween. Start builds three
 * avatars through createNGUISpriteDude and gives them an orbit, a bouncing scale, two moves and a
 * ping-pong shrink. After 0.2 s it hands off to advancedExamples, which reruns createHaloRotators
 * every 14 s. Each run adds ten rotator objects, each parenting one avatar, and schedules how each
 * avatar grows, recolours, orbits, bobs and fades, so every batch removes itself before the next
 * one arrives.
 */
using Boo.Lang.Runtime;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;


[Serializable]
public class GeneralBasics2dJS_NGUI : MonoBehaviour
{
	public Texture2D dudeTexture;
	public GameObject prefabParticles;
	public UIPanel panel;
	public GameObject prefabAvatar;
	public Vector3 rotatePoint;
	
	public GeneralBasics2dJS_NGUI()
	{
		rotatePoint = new Vector3(0, 100, 0);
	}
	
	public virtual void  Start()
	{
		GameObject icon = createNGUISpriteDude("avatarRotate", new Vector3(- 250, 200, 0), true);
		GameObject icon2 = createNGUISpriteDude("avatarScale", new Vector3(250, 200, 0), true);
		GameObject icon3 = createNGUISpriteDude("avatarMove", new Vector3(- 312, - 100, 0), true); //left
		
		GameObject go2 = NGUITools.AddChild(panel.gameObject);
		go2.name = "avatarRotate";
		go2.transform.localPosition = new Vector3(- 250, 150, 0);
		// Parenting keeps the icon where it is, so it sits 50 units above go2's pivot and the
		// rotation below swings it round that point.
		icon.transform.parent = go2.transform;
		
		LeanTween.rotateAround(go2, Vector3.forward, -360f, 5);
		LeanTween.scale(icon2, new Vector3(1.7f, 1.7f, 1.7f), 5).setEase(LeanTweenType.easeOutBounce);
		LeanTween.moveLocalX(icon2, icon2.transform.localPosition.x + 100, 5).setEase(LeanTweenType.easeOutBounce);
		LeanTween.moveLocal(icon3, icon3.transform.localPosition + new Vector3(170, 0, 0), 2).setEase(LeanTweenType.easeInQuad);
		// Both targets are computed now from the start position, so after the 3 s delay icon3
		// heads for (-212, -200) rather than moving on from where the first move left it.
		LeanTween.moveLocal(icon3, icon3.transform.localPosition + new Vector3(100, - 100, 0), 2).setDelay(3);
		// Starts once the 7 s entry tweens are over and shrinks to 0.2 and back, with the repeat
		// count of 5 bounding the cycles.
		LeanTween.scale(icon2, new Vector3(0.2f, 0.2f, 0.2f), 1).setDelay(7).setEase(LeanTweenType.easeInOutCirc).setRepeat(5).setLoopPingPong();
		
		LeanTween.delayedCall(gameObject, 0.2f, advancedExamples);
	}
	
	public virtual GameObject createNGUISpriteDude(string name, Vector3 pos, bool hasParticles)
	{
		
		//Create our dude, which is simply a NGUI Sprite:
		GameObject dude = NGUITools.AddChild(panel.gameObject, prefabAvatar);
		dude.name = name;
		dude.transform.localPosition = pos;
		
		UISprite sp = (UISprite) dude.GetComponent(typeof(UISprite));
		
		sp.color = new Color(0f, 0.70980394f, 1f);
		
		if (hasParticles)
		{
			//create our particles and add them to the dude:
			GameObject particles = UnityEngine.Object.Instantiate(prefabParticles, Vector3.zero, prefabParticles.transform.rotation) as GameObject;
			particles.transform.parent = dude.transform;
			
			particles.transform.localPosition = Vector3.zero;
			particles.transform.localScale = Vector3.one;
		}
		
		return dude;
	}
	
	/// <summary>
	/// setOnCompleteOnStart fires createHaloRotators at once, and repeat -1 fires it again every 14
	/// s without end.
	/// </summary>
	public virtual void  advancedExamples()
	{
		//ADVNACED EXAMPLES STUFF:
		LeanTween.delayedCall(gameObject, 14, createHaloRotators).setOnCompleteOnStart(true).setRepeat(- 1);
	}
	
	internal void  createHaloRotators()
	{
		//create 10 sets of halo rotators with customized settings
		for (int i = 0; i < 10; i++)
		{
			//rotator that is used to orbit the dude:
			GameObject go = NGUITools.AddChild(panel.gameObject);
			go.name = ("rotator" + i);
			go.transform.localPosition = new Vector3(271, - 150, 0);
			
			GameObject dude = createNGUISpriteDude(("dude" + i), new Vector3(251, - 150, 0), false);
			dude.transform.parent = go.transform;
			// Each later avatar sits further left and higher on its rotator: i = 0 is at (-100,
			// 100) and i = 9 at (-208, 127).
			dude.transform.localPosition = new Vector3(- 100 - (12 * i), 100 + (3 * i), 0);
			dude.GetComponent<UIWidget>().depth = - i;
			dude.transform.localScale = new Vector3(0, 0, 0);
			
			LeanTween.scale(dude, new Vector3(0.65f, 0.65f, 0.65f), 1).setDelay(i * 0.2f).setEase(LeanTweenType.easeOutBack);
			
			float phase = LeanTween.tau / 10 * i;
			//ROYGBIV
			float r = (Mathf.Sin(phase + LeanTween.tau * 0 / 3) * 0.5f) + 0.5f;
			// phase steps a tenth of a turn per avatar, and the three sines are a third of a turn
			// apart, giving a hue wheel. For i = 0 this gives r = 0.5, g ≈ 0.93 and b ≈ 0.07.
			float g = (Mathf.Sin(phase + LeanTween.tau * 1f / 3) * 0.5f) + 0.5f;
			float b = (Mathf.Sin(phase + LeanTween.tau * 2f / 3) * 0.5f) + 0.5f;
			Vector3 toColor = new Vector3(r, g, b);
			
			Color startColor = ((UISprite) dude.GetComponent(typeof(UISprite))).color;
			Vector3 fromColor = new Vector3(startColor.r, startColor.g, startColor.b);
			
			LeanTween.value(dude, fromColor, toColor, 0.3f).setOnUpdate((Vector3 val, object obj) => ((UISprite) (obj as GameObject).GetComponent(typeof(UISprite))).color = new Color(val.x, val.y, val.z), dude).setOnUpdateParam(dude).setDelay((1.2f + (i * 0.4f))); //OBJ version
			// Once the avatar settles at (0, 60), the completion handler spins its rotator, passed
			// as the parameter, three clockwise turns over 12 s. Delays 0.4 s apart make the
			// avatars join one by one.
			LeanTween.moveLocal(dude, new Vector3(0, 60, 0), 0.3f).setDelay((1.2f + (i * 0.4f))).setEase(LeanTweenType.easeSpring).setOnComplete((object rot) => LeanTween.rotateAround(rot as GameObject, Vector3.forward, -1080f, 12)).setOnCompleteParam(go);
			LeanTween.moveLocalY(dude, 120, 1.2f).setDelay((5f + (i * 0.2f))).setLoopPingPong(1).setEase(LeanTweenType.easeInOutQuad);
			// The fade starts at 9.2 + 0.4i s, so the last avatar (i = 9) ends at 13.4 s. The
			// avatar and its rotator are therefore destroyed before the next 14 s batch.
			LeanTween.alpha(dude, 0, 0.6f).setDelay((9.2f + (i * 0.4f))).setDestroyOnComplete(true).setOnComplete((object rot) => UnityEngine.Object.Destroy(rot as GameObject)).setOnCompleteParam(go);
		}
	}
}
