/*
 * Fills one help entry from item_id: the name and description come from LevelData's table for the
 * build's locale, with the name wrapped in underline markup, and the icon comes from a fixed list
 * of six sprite names.
 */
using UnityEngine;

[System.Serializable]
public class HelpItemHandler : MonoBehaviour {
	/// <summary>
	/// Must lie in 0 to 5 for the sprite lookup.
	/// </summary>
	public int item_id;
	
	public UISprite item_icon;
	
	public UILabel item_name;
	public UILabel item_description;

	private string[] Icon_Sprite_Name = new string[]{
		"help_items_Sniper_Scope", "help_items_Energy_Drink", "help_items_Medical_Box",
		"help_items_Sand_Clock", "help_items_Helmet", "help_items_Military_Comms"
	};

	public virtual void Start() {
		// Change item name, description and icon
		item_name.text="[u]"+LevelData.Help_Item_String[(int)ConstInstance.buildLocal][item_id][0]+"[/u]";
		item_description.text=LevelData.Help_Item_String[(int)ConstInstance.buildLocal][item_id][1];
		
		item_icon.spriteName=Icon_Sprite_Name[item_id];
	}
}
