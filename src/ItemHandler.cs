using UnityEngine;

/// <summary>
/// A dropped item that the player shoots or a blast hits to take it: what it is and the money it
/// holds. The level acts on it (GameControlBase.hitItem) the first time only.
/// </summary>
[System.Serializable]
public class ItemHandler : MonoBehaviour
{
	public DropItem itemType;

	private int money;
	private bool isHit;

	public virtual void SetMoney(int _money) { money = _money; }
	public virtual int GetMoney() { return money; }

	/// <summary>
	/// The item's type on the first hit; later hits answer (DropItem)(-1), which the level ignores.
	/// </summary>
	public virtual DropItem setHit()
	{
		if (isHit)
			return (DropItem)(-1);
		isHit = true;
		return itemType;
	}
}
