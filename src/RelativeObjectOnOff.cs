/// <summary>
/// Ties the active state of the listed objects to this component's enable state, inverted when
/// OnOff is false, and can tween all of their colours at once.
/// </summary>
[System.Serializable]
public class RelativeObjectOnOff : UnityEngine.MonoBehaviour
{
	public bool OnOff;

	public UnityEngine.GameObject[] retiveObjects;

	public RelativeObjectOnOff()
	{
		OnOff = true;
	}

	public virtual void OnEnable()
	{
		OnOffRelativeObjects(true);
	}

	public virtual void OnDisable()
	{
		OnOffRelativeObjects(false);
	}

	public virtual void OnOffRelativeObjects(bool isOn)
	{
		if (retiveObjects != null)
		{
			for (int i = 0; i < UnityScript.Lang.Extensions.get_length((System.Array)retiveObjects); i++)
			{
				if ((bool)retiveObjects[i])
				{
					// OnOff false inverts the link, so enabling this component deactivates the
					// objects. Null entries are skipped.
					retiveObjects[i].SetActive((!OnOff) ? (!isOn) : isOn);
				}
			}
		}
	}

	public virtual void TweenColorRelativeObjects(UnityEngine.Color _color, float tweenTime)
	{
		if (retiveObjects != null)
		{
			for (int i = 0; i < UnityScript.Lang.Extensions.get_length((System.Array)retiveObjects); i++)
			{
				if ((bool)retiveObjects[i])
				{
					TweenColor.Begin(retiveObjects[i], tweenTime, _color);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
