using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen out, loads a level, and fades back in when asked. alpha is the cover's opacity:
/// 0 clear, 1 covered.
/// </summary>
public class LevelLoadFade : MonoBehaviour
{
	public float fadeTime = 0.5f;
	public float alpha;
	private bool isFading;

	public virtual void FadeAndLoadLevel(string levelName)
	{
		FadeAndLoadLevel(levelName, false);
	}

	public virtual void FadeAndLoadLevel(string levelName, bool fadeIn)
	{
		if (!isFading)
			StartCoroutine(fadeAndLoad(levelName, fadeIn));
	}

	private IEnumerator fadeAndLoad(string levelName, bool fadeIn)
	{
		isFading = true;
		while (alpha < 1f)
		{
			alpha = Mathf.Min(1f, alpha + Time.deltaTime / fadeTime);
			yield return null;
		}
		Application.LoadLevel(levelName);
		yield return null;
		while (fadeIn && alpha > 0f)
		{
			alpha = Mathf.Max(0f, alpha - Time.deltaTime / fadeTime);
			yield return null;
		}
		alpha = 0f;
		isFading = false;
	}
}
