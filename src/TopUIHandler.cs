using UnityEngine;

/// <summary>
/// The menus' top bar: the player's cash and coins, the icons of the equipped items, and a back button
/// that loads the level the screen named with setBackLevel. While a popup is shown (setPause) the back
/// button does nothing.
/// </summary>
public class TopUIHandler : MonoBehaviour
{
	public static TopUIHandler instance;

	public UILabel cashText;
	public UILabel coinText;
	public GameObject backButton;
	/// <summary>
	/// One icon per equipment slot (primary gun, secondary gun, equipment).
	/// </summary>
	public UISprite[] equipIcons = new UISprite[0];

	private int shownCash = -1;
	private int shownCoin = -1;
	private string backLevel;
	private bool isPause;

	public virtual void Awake()
	{
		instance = this;
		UIEventListener.Get(backButton).onClick = OnButtonBack;
	}

	public virtual void Start()
	{
		updateProperty();
	}

	/// <summary>
	/// Shows the player's cash; true when the shown value changed.
	/// </summary>
	public virtual bool updateCash()
	{
		if (shownCash == ConstInstance.getPlayerCash())
			return false;
		shownCash = ConstInstance.getPlayerCash();
		cashText.text = "" + shownCash;
		return true;
	}

	public virtual bool updateCoin()
	{
		if (shownCoin == ConstInstance.getPlayerCoin())
			return false;
		shownCoin = ConstInstance.getPlayerCoin();
		coinText.text = "" + shownCoin;
		return true;
	}

	/// <summary>
	/// Shows the money and the equipped items again; an empty slot hides its icon.
	/// </summary>
	public virtual void updateProperty()
	{
		updateCash();
		updateCoin();
		for (int i = 0; i < equipIcons.Length; i++)
		{
			int id = ConstInstance.getLevelDataEquipmentID(i);
			if (id != -1)
				equipIcons[i].spriteName = LevelData.ItemFullData[i][id][LevelData.ITEM_LARGE_TEXTURE];
			equipIcons[i].gameObject.SetActive(id != -1);
		}
	}

	public virtual void setPause(bool pause)
	{
		isPause = pause;
	}

	public virtual void setBackLevel(string levelName)
	{
		backLevel = levelName;
	}

	public virtual void OnButtonBack(GameObject go)
	{
		if (isPause)
			return;
		ConstInstance.PlaySound((int)SoundIdx.Back);
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel(backLevel);
	}
}
