/*
 * Configures a character for animator testing: Awake sets model, texture and animator indices, the
 * player flag and weapon names on saveCharacterObj's ModelBodyAnimator, turns on the ModelAnimator
 * debug GUI and can attach GUITest; Start then points the ModelAnimator's look-at at target. The
 * LoadModelPrefab overloads instead instantiate a prefab from Resources and configure it the same
 * way, returning null when the resource is missing.
 */
using System;
using UnityEngine; 

[System.Serializable]
public class TestLoadCharacterAnimator : MonoBehaviour 
{
	/// <summary>
	/// Each row holds a prefab name under Prefab/npc/ followed by three ints passed to
	/// SetModelIndex; rows line up with the ATESTMODEL values, and the values must stay boxed ints
	/// for the casts in LoadModelPrefab.
	/// </summary>
	[System.NonSerialized]
	public static object[][] ATESTMODELLIST =
	{
		new object[] { "character_01_assault", ((int)0), ((int)0), ((int)0) }, // 0 : normal
		new object[] { "character_01_snipe", ((int)0), ((int)0), ((int)2) }, // 1 : normal snipe
		new object[] { "character_01_assault", ((int)1), ((int)0), ((int)0) }, // 2 : hand up
		new object[] { "character_01_pistol", ((int)1), ((int)0), ((int)0) }, // 3 : surprise
		new object[] { "character_01_assault", ((int)2), ((int)0), ((int)0) }, // 4 : argue
		new object[] { "character_01_assault", ((int)2), ((int)1), ((int)0) }, // 5 : unconscious
		new object[] { "character_01_assault", ((int)3), ((int)0), ((int)0) }, // 6 : startle
		new object[] { "character_01_grenade", ((int)3), ((int)0), ((int)0) }, // 7 : startle grenade
	};

	public GameObject saveCharacterObj = null;
	public int modexIdx = 0;
	public int textureIdx = 0;
	public int animatorIdx = 0;
	
	public Transform target;
	
	/// <summary>
	/// Index into WeaponNameIdxList, or -1 for no weapon, which sends an empty name.
	/// </summary>
	public int weaponNameIdxRight = -1;
	public int weaponNameIdxLeft = -1;
	
	public bool isPlayer = false;
    public bool isUseGUITest;

	/// <summary>
	/// The first and last entries name the same weapon.
	/// </summary>
	public string[] WeaponNameIdxList =
	{
		"weapon_m4a1",
		"weapon_remington700",
		"weapon_ak47",
		"weapon_m67",
		"weapon_shield",
		"weapon_Walther_p38",
		"weapon_m4a1",
	};
	
	public string[] AnimatorIdxLIST =
	{
            "Assault",                       // 0. PlayerAssault
            "Hostage",						// 1. 通常応答？
            "Snipe",							// 2. PlayerSnipe 
            "Animal",						// 3. AnimalControllerAssault
            "Pistol",						// 4. 驚いた
            "Machine",						// 5. PlayerMachinegun
            "Shotgun",						// 6. PlayerShotgun
            "Grenade",						// 7. PlayerGrenade
            "Mgl",							// 8. PlayerMgl
            "Kidnapper",						// 9. 犯人(拘束時)
            "HostageKidnapped",				// 10. 被害者 指出し
            "Shield",					    // 11. 盾
            "M134",					        // 12. 重火器
	};
	
	
	public TestLoadCharacterAnimator(){}
	
	public new void Awake()
	{
		// Nothing is configured without saveCharacterObj.
		if( saveCharacterObj != null)
		{
			ModelBodyAnimator ModelScript = saveCharacterObj.GetComponent<ModelBodyAnimator>();
			ModelScript.SetModelIndex( modexIdx, textureIdx, animatorIdx );
			ModelScript.isPlayer = isPlayer;
			
			ModelAnimator modelAni = saveCharacterObj.GetComponent<ModelAnimator>();
			if( modelAni )
				modelAni.onGUIDebug = true;
			// For example right index 2 and left -1 pass weapon_ak47 and an empty string.
			ModelScript.SetWeaponName("prefab/weapons/", weaponNameIdxRight == -1 ? "":WeaponNameIdxList[weaponNameIdxRight], weaponNameIdxLeft == -1 ? "":WeaponNameIdxList[weaponNameIdxLeft]);
			
			
			if( isUseGUITest )
			{
				GUITest GUITestScript = saveCharacterObj.AddComponent<GUITest>();
				GUITestScript.bodyScript = ModelScript;
				// Without a target, GUITest aims weapons at this loader's transform.
				if( target == null )
					GUITestScript.target = transform;
				else
					GUITestScript.target = target;
			}
		}
	}

	public new void Start()
	{
		if( target != null )
		{
			ModelAnimator tmpModelAni = saveCharacterObj.GetComponent<ModelAnimator>();
			
			// Fills the Animator reference first so the look-at setup has one to use.
			if( tmpModelAni && ! tmpModelAni.animator )
				tmpModelAni.animator = tmpModelAni.GetComponent<Animator>();
			
			if( tmpModelAni )
			{
				tmpModelAni.SetLookAtTarget(target);
                // Sets the target first, then switches look-at on.
                tmpModelAni.SetLookAtTarget( true );
			}
		}
	}
	
	public new void Update()
	{
		
	}

    public new GameObject LoadModelPrefab(string file_name, int model_idx, int texture_idx, string equip_path, string equip_name, string dynamic_animation)
    {
        //string file_name로 파일 로드하고 prefab 리턴
        UnityEngine.Object resource = Resources.Load(file_name);
        GameObject tmpmodel = resource != null ? (GameObject)Instantiate(resource) : null;

        if (tmpmodel != null)
        {
            ModelBodyAnimator NPCbodyScript = tmpmodel.GetComponent<ModelBodyAnimator>();

            // This overload always uses animator index 2 and sets a single weapon name.
            NPCbodyScript.SetModelIndex(model_idx, texture_idx, 2);
            NPCbodyScript.SetWeaponName(equip_path, equip_name);
        }
        else
        {
            if (Debug.isDebugBuild)
                Debug.LogError("LoadModelPrefab : " + file_name + "  is Empty!");
        }

        return tmpmodel;
    }

    public new GameObject LoadModelPrefab(object[] obj, string equip_name)
    {
        //object[] obj로 파일 로드하고 prefab 리턴
        UnityEngine.Object resource = Resources.Load("Prefab/npc/" + obj[0]);
        GameObject tmpmodel = resource != null ? (GameObject)Instantiate(resource) : null;

        if (tmpmodel != null)
        {
            ModelBodyAnimator NPCbodyScript = tmpmodel.GetComponent<ModelBodyAnimator>();

            // obj is expected to be an ATESTMODELLIST row; row 1, for example, loads
            // Prefab/npc/character_01_snipe and calls SetModelIndex(0, 0, 2).
            NPCbodyScript.SetModelIndex(((int)obj[1]), ((int)obj[2]), ((int)obj[3]));
            NPCbodyScript.SetWeaponName("Prefab/weapons/", equip_name);
            ModelAnimator modelAni = tmpmodel.GetComponent<ModelAnimator>();
            modelAni.onGUIDebug = true;
        }
        else
        {
            if (Debug.isDebugBuild)
                Debug.LogError("LoadModelPrefab : " + "Prefab/npc/" + obj[0] + "  is Empty!");
        }

        // Null when the prefab was not found, so callers must check.
        return tmpmodel;
    }

    public new void Main() { }
}
