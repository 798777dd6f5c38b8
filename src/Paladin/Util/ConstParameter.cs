/*
 * Holds shared constants: resource path strings under a few top-level folders, three integer
 * handler codes, translucent GUI tint colors, and font and font-material paths for four screen
 * classes and four text sizes. CUSTOM_FONT gathers ten of those paths into a two-row table whose
 * columns pair each font with its matching material, so one column index selects both.
 */
using UnityEngine;

namespace Paladin.Util
{
public  class  ConstParameter
{
	/// <summary>
	/// These folder prefixes are the first segment of most paths below; the paths ending in '_' or
	/// '/' are incomplete and take a suffix appended directly.
	/// </summary>
	public const string RESOURCE_GUI_PREFIX  =  "GUI/";
	public const string RESOURCE_FONT_PREFIX  =  "Font/";
	public const string RESOURCE_PREFAB_PREFIX  =  "Prefab/";
	public const string OPENFEINT_ICON_PREFIX="OpenFeint/";
	public const string RESOURCE_EMPTY  =  "000";
	public const string EQUIPMENT_PREFIX  =  "GUI/guiiceq_";
	public const string SKILL_PREFIX  =  "GUI/guiicsk_";
	public const string STYLE_PREFIX  =  "GUI/guiicmd_";
	public const string PROFESSION_PREFIX  =  "GUI/guicric_";
	public const string TEAM_MAINMENU_PREFIX  =  "GUI/guiplropt_";
	public const string TEAM_SUBMENU_PREFIX  =  "GUI/guiplrcmd_";
	public const string TEAM_MAINMENU_PREFAB  =  "Prefab/TeamMainMenu";
	public const string TEAM_SUBMENU_PREFAB  =  "Prefab/TeamSubMenu";
	public const string TEAM_TROOPGROUP_PREFAB  =  "Prefab/TeamTroopGroup";
	public const string GAME_MAIN_LEVELGROUP_PREFAB  =  "Prefab/MainLevelGroup";
	public const string GAME_SUB_LEVELGROUP_PREFAB  =  "Prefab/SubLevelGroup";
	public const string GAME_MAIN_LEVELGROUP_PRIFIX  =  "GUI/btn_stage_";
	public const string GAME_SUB_LEVELGROUP_PRIFIX  =  "GUI/frm_level";
	public const string STORE_ITEM_PREFAB  =  "Prefab/StoreItemGroup";
	/// <summary>
	/// STORE_ITEM_PRIFIX and STORE_ACTION_PRIFIX equal RESOURCE_GUI_PREFIX, and the three
	/// DIALOG_BUTTON_ paths below are DIALOG_BUTTON_PREFIX followed by 1, 2 and 3.
	/// </summary>
	public const string STORE_ITEM_PRIFIX  =  "GUI/";
	public const string STORE_ACTION_PRIFIX  =  "GUI/";
	public const string DIALOG_BUTTON_PREFIX  =  "GUI/guick_";
	public const string DIALOG_BUTTON_OK  =  "GUI/guick_1";
	public const string DIALOG_BUTTON_CANCEL  =  "GUI/guick_2";
	public const string DIALOG_BUTTON_RETURN  =  "GUI/guick_3";
	public const string ENEMY_MODEL_PREFAB  =  "Prefab/ENEMY_TYPE_";
	public const string DROP_ITEM_PREFAB  =  "Prefab/Item/Item_";
	public const string WEAPON_SOUND_PRIFIX   =  "Sounds/WeaponsSound/";
	public const string WEAPON_PARTICLE_PREFAB   =  "Prefab/particles/";
	public const string WEAPON_AIM_PREFIX  =  "GUI/Aim/";
	public const string IAP_GAMEOBJECT_PREFAB  =  "Prefab/IAPPage";
	public const string TEACHING_GAMEOBJECT_PREFAB  =  "Prefab/TeachingPage";
	/// <summary>
	/// Three distinct codes, 0 to 2; as const ints their values are copied into referencing code at
	/// compile time.
	/// </summary>
	public const int INFO_HANDLER_NONE  =  0;
	public const int INFO_HANDLER_PLAYER_CURRENT  =  1;
	public const int INFO_HANDLER_PLAYER_PACK  =  2;
/// <summary>
/// Color is a struct, so these cannot be const; they are mutable static fields that any code can
/// reassign. All have alpha 0.5 and equal red, green and blue, so they differ only in gray level,
/// from 0.1 for COLOR_HIGH_CLICKED up to 0.8 for COLOR_HIGH_FOCUSED.
/// </summary>
public static Color COLOR_NORMAL = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public static Color COLOR_CLICKED = new Color(0.3f, 0.3f, 0.3f, 0.5f);
	public static Color COLOR_HIGH_CLICKED = new Color(0.1f, 0.1f, 0.1f, 0.5f);
	public static Color COLOR_FOCUSED = new Color(0.7f, 0.7f, 0.7f, 0.5f);
	public static Color COLOR_HIGH_FOCUSED = new Color(0.8f, 0.8f, 0.8f, 0.5f);
	public static Color COLOR_DISABLED = new Color(0.2f, 0.2f, 0.2f, 0.5f);
	
	/// <summary>
	/// Sizes fall by screen class: xlarge 106/86/64/48, large 53/43/32/24, middle 43/32/24/19 and
	/// small 32/24/19/16. A class's larger sizes repeat the next class's smaller ones, e.g. 43 is
	/// both large-screen large and middle-screen xlarge.
	/// </summary>
	public const string FONT_XLARGE_SCREEN_XLARGE_SIZE =  "Font/Conundrum_106";
	public const string FONT_XLARGE_SCREEN_LARGE_SIZE =  "Font/Conundrum_86";
	public const string FONT_XLARGE_SCREEN_MIDDLE_SIZE =  "Font/Conundrum_64";
	public const string FONT_XLARGE_SCREEN_SMALL_SIZE =  "Font/Conundrum_48";

	public const string FONT_LARGE_SCREEN_XLARGE_SIZE =  "Font/Conundrum_53";
	public const string FONT_LARGE_SCREEN_LARGE_SIZE =  "Font/Conundrum_43";
	public const string FONT_LARGE_SCREEN_MIDDLE_SIZE =  "Font/Conundrum_32";
	public const string FONT_LARGE_SCREEN_SMALL_SIZE =  "Font/Conundrum_24";

	public const string FONT_MIDDLE_SCREEN_XLARGE_SIZE =  "Font/Conundrum_43";
	public const string FONT_MIDDLE_SCREEN_LARGE_SIZE =  "Font/Conundrum_32";
	public const string FONT_MIDDLE_SCREEN_MIDDLE_SIZE =  "Font/Conundrum_24";
	public const string FONT_MIDDLE_SCREEN_SAMLL_SIZE =  "Font/Conundrum_19";
	
	public const string FONT_SMALL_SCREEN_XLARGE_SIZE =  "Font/Conundrum_32";
	public const string FONT_SMALL_SCREEN_LARGE_SIZE  =  "Font/Conundrum_24";
	public const string FONT_SMALL_SCREEN_MIDDLE_SIZE  =  "Font/Conundrum_19";
	public const string FONT_SMALL_SCREEN_SMALL_SIZE  =  "Font/Conundrum_16";

	/// <summary>
	/// Each MATERIAL_ constant is its FONT_ counterpart with "Material_" inserted after "Font/", so
	/// both sit in the same folder.
	/// </summary>
	public const string MATERIAL_XLARGE_SCREEN_XLARGE_SIZE =  "Font/Material_Conundrum_106";
	public const string MATERIAL_XLARGE_SCREEN_LARGE_SIZE =  "Font/Material_Conundrum_86";
	public const string MATERIAL_XLARGE_SCREEN_MIDDLE_SIZE =  "Font/Material_Conundrum_64";
	public const string MATERIAL_XLARGE_SCREEN_SMALL_SIZE =  "Font/Material_Conundrum_48";

	public const string MATERIAL_LARGE_SCREEN_XLARGE_SIZE =  "Font/Material_Conundrum_53";
	public const string MATERIAL_LARGE_SCREEN_LARGE_SIZE =  "Font/Material_Conundrum_43";
	public const string MATERIAL_LARGE_SCREEN_MIDDLE_SIZE =  "Font/Material_Conundrum_32";
	public const string MATERIAL_LARGE_SCREEN_SMALL_SIZE =  "Font/Material_Conundrum_24";

	public const string MATERIAL_MIDDLE_SCREEN_XLARGE_SIZE =  "Font/Material_Conundrum_43";
	public const string MATERIAL_MIDDLE_SCREEN_LARGE_SIZE =  "Font/Material_Conundrum_32";
	public const string MATERIAL_MIDDLE_SCREEN_MIDDLE_SIZE =  "Font/Material_Conundrum_24";
	public const string MATERIAL_MIDDLE_SCREEN_SAMLL_SIZE =  "Font/Material_Conundrum_19";

	public const string MATERIAL_SMALL_SCREEN_XLARGE_SIZE =  "Font/Material_Conundrum_32";
	public const string MATERIAL_SMALL_SCREEN_LARGE_SIZE  =  "Font/Material_Conundrum_24";
	public const string MATERIAL_SMALL_SCREEN_MIDDLE_SIZE  =  "Font/Material_Conundrum_19";
	public const string MATERIAL_SMALL_SCREEN_SMALL_SIZE  =  "Font/Material_Conundrum_16";


	/// <summary>
	/// Row 0 holds font paths and row 1 the material of the same size in the same column; the ten
	/// columns hold sizes 53, 43, 32, 24, 19, 16, 106, 86, 64 and 48. The indices
	/// ScreenParameter.setCustomFontSize stores (0, 1, 2, 6) all fall within this range; index 6,
	/// for example, gives Conundrum_106 and Material_Conundrum_106. Row 1 writes the material paths
	/// as literals rather than using the MATERIAL_ constants, and the array is not readonly, so its
	/// cells can be overwritten.
	/// </summary>
	public static string[,] CUSTOM_FONT =  new string[,]{
		{FONT_LARGE_SCREEN_XLARGE_SIZE,FONT_LARGE_SCREEN_LARGE_SIZE,FONT_LARGE_SCREEN_MIDDLE_SIZE,FONT_LARGE_SCREEN_SMALL_SIZE,FONT_MIDDLE_SCREEN_SAMLL_SIZE,FONT_SMALL_SCREEN_SMALL_SIZE,FONT_XLARGE_SCREEN_XLARGE_SIZE,FONT_XLARGE_SCREEN_LARGE_SIZE,FONT_XLARGE_SCREEN_MIDDLE_SIZE,FONT_XLARGE_SCREEN_SMALL_SIZE},
		{"Font/Material_Conundrum_53","Font/Material_Conundrum_43","Font/Material_Conundrum_32","Font/Material_Conundrum_24","Font/Material_Conundrum_19","Font/Material_Conundrum_16","Font/Material_Conundrum_106","Font/Material_Conundrum_86","Font/Material_Conundrum_64","Font/Material_Conundrum_48"}
	};
}
}
