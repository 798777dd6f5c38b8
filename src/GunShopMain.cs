/*
 * On scene start, refreshes the new-gun reminder data and sets the back button to GameLevelSelect.
 * On destroy, it stores equipment, player info and gun-reminder data, then writes the save file.
 */
using UnityEngine;

[System.Serializable]
public class GunShopMain : MonoBehaviour
{
    public GunShopMain()
    {
    }
    public virtual void Start()
    {
        ConstInstance.setAllNewGunRemindData();
        TopUIHandler.instance.setBackLevel("GameLevelSelect");
    }

    public virtual void OnDestroy()
    {
        if (Debug.isDebugBuild) Debug.Log("GunShopMain OnDestroy ()");
        ConstInstance.setAllNewGunRemindData(true);
        ConstInstance.storeData(StoreDataType.Equipments, true);
        ConstInstance.storeData(StoreDataType.PlayerInfo, true);
        ConstInstance.storeData(StoreDataType.GunRemind, true);
        ConstInstance.writeFile(true);
    }

    public virtual void Main()
    {
    }
}
