using UnityEngine;

/// <summary>
/// Collider set.
/// </summary>
/// 2016.01.05、2016.01.13 Support hit tag.
[System.Serializable]
public class ColliderSet : MonoBehaviour
{
	/// <summary>
	/// The script’s transform.
	/// </summary>
	public Transform myScriptTF = null;

	/// <summary>
	/// The hit tag transform.
	/// </summary>
	public Transform tagTF = null;
	
	public virtual Transform getMainTransform ()
	{
		return myScriptTF;
	}
	
	/// <summary>
	/// Falls back to the script transform when no separate hit tag transform is assigned.
	/// </summary>
	public virtual Transform getMainTagTransform ()
	{
		if(tagTF==null)
		{
			return myScriptTF;
		}
		else
		{
			return tagTF;
		}
	}
}
