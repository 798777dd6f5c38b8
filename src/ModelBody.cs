/*
 * Builds a character model at Start from the chosen model set and texture index. It clones each
 * part prefab onto its dummy transform, picks the head part by name, and applies head, equipment
 * and body materials chosen by textutrIndex. SetModelIndex and SetWeaponName only store values, so
 * they must run before Start for the build and the weapon load to use them. LoadWeapons loads a
 * weapon prefab from Resources and clones it onto the hand dummy.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ModelBody : MonoBehaviour
{
    public int kind;
    public int index;
    public int textutrIndex;
    [HideInInspector]
    public GameObject headObj;
    public MyModels[] modelObj;
    public MyHandWeapon rHandObj;
    public MyHandWeapon lHandObj;
    [HideInInspector]
    public bool useWeapon;
    /// <summary>
    /// Private and set only in the constructor to Right, so LoadWeapons takes the right-hand
    /// branch.
    /// </summary>
    private HandKind handKind;
    [HideInInspector]
    public string gunResPath;
    [HideInInspector]
    public string gunResName;
    [HideInInspector]
    public ModelAnimation animationScript;

    public ModelBody()
    {
        // The defaults give one model slot and a weapon resource path of
        // prefab/weapons/weapon_m4a1.
        modelObj = new MyModels[1];
        handKind = HandKind.Right;
        gunResPath = "prefab/weapons/";
        gunResName = "weapon_m4a1";
    }

    public virtual void Awake()
    {
        if (animationScript == null)
            animationScript = GetComponent(typeof(ModelAnimation)) as ModelAnimation;
    }

    public virtual void Start()
    {
        // An out-of-range index skips the whole part build, but the weapon can still be loaded
        // below.
        if (index < modelObj.Length)
        {
            MyModels myModels = modelObj[index];
            // Only the bodyMaterials length is checked, yet the same index also picks from
            // headMaterials and equipMaterials. An out-of-range value is logged in debug builds
            // and reset to 0.
            if (textutrIndex >= myModels.bodyMaterials.Length)
            {
                if (Debug.isDebugBuild)
                    Debug.LogError(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" textutrIndex : ", textutrIndex), " is over of size"));
                textutrIndex = 0;
            }
            for (int i = 0; i < myModels.obj.Length; ++i)
            {
                GameObject gameObject = Instantiate(myModels.obj[i].go) as GameObject;
                gameObject.transform.parent = myModels.obj[i].dummy;
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.transform.localRotation = Quaternion.identity;
                // Instantiate names the clone after its prefab plus "(Clone)", so a prefab named
                // Head_01 gives the first segment Head. Any first segment containing Head marks
                // the head part.
                string[] nameParts = gameObject.name.ToString().Split("_"[0]);
                if (nameParts.Length > 0 && nameParts[0].Contains("Head"))
                {
                    headObj = gameObject;
                    if (headObj.renderer.material != myModels.headMaterials[textutrIndex])
                        headObj.renderer.material = myModels.headMaterials[textutrIndex];
                }
                else if (myModels.equipMaterials.Length > 0 && gameObject.renderer.material != myModels.equipMaterials[textutrIndex])
                    gameObject.renderer.material = myModels.equipMaterials[textutrIndex];
            }
            if (myModels.bodyRender.renderer.material != myModels.bodyMaterials[textutrIndex])
                myModels.bodyRender.renderer.material = myModels.bodyMaterials[textutrIndex];
        }
        // useWeapon is set by SetWeaponName.
        if (!useWeapon)
            return;
        LoadWeapons(gunResPath, gunResName);
    }

    public virtual void Update()
    {
    }

    public virtual void SetWeaponName(string _path, string _weaponname, string _dynamicAniName)
    {
        gunResPath = _path;
        gunResName = _weaponname;
        useWeapon = true;
    }

    public virtual void LoadWeapons(string _path, string _weaponname)
    {
        // Path and name are joined with no separator, so the path must end with a slash.
        string resPath = RuntimeServices.op_Addition(_path, _weaponname);
        GameObject gameObject = Resources.Load(resPath, typeof(GameObject)) as GameObject;
        if (handKind == HandKind.Right || handKind == HandKind.TwoHand)
        {
            // The loaded prefab is stored as the hand's weapon source; a clone is then parented to
            // the hand dummy and kept as dynamicWeaponObj.
            rHandObj.weaponObj.go = gameObject;
            gameObject = Instantiate(rHandObj.weaponObj.go) as GameObject;
            gameObject.transform.parent = rHandObj.weaponObj.dummy;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localRotation = Quaternion.identity;
            rHandObj.dynamicWeaponObj = gameObject;
        }
        if (handKind != HandKind.Left && handKind != HandKind.TwoHand)
            return;
        lHandObj.weaponObj.go = gameObject;
        gameObject = Instantiate(lHandObj.weaponObj.go) as GameObject;
        gameObject.transform.parent = lHandObj.weaponObj.dummy;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localRotation = Quaternion.identity;
        lHandObj.dynamicWeaponObj = gameObject;
    }

    /// <summary>
    /// Only stores the indices; Start reads them once, so calls after Start do not rebuild the
    /// model.
    /// </summary>
    public virtual void SetModelIndex(int model_idx, int texture_idx)
    {
        index = model_idx;
        textutrIndex = texture_idx;
    }
}
