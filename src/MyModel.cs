/// <summary>
/// Serializable data holders for models: a transform and object pair, a set of such pairs with a
/// body renderer and material arrays, and a hand-weapon slot.
/// </summary>
[System.Serializable]
public class MyModel {
    public UnityEngine.Transform dummy;
    public UnityEngine.GameObject go;

    public MyModel() { }
}

[System.Serializable]
public class MyModels {
    public MyModel[] obj;
    public UnityEngine.GameObject bodyRender;
    public UnityEngine.Material[] bodyMaterials;
    public UnityEngine.Material[] headMaterials;
    public UnityEngine.Material[] equipMaterials;
    public MyModels() {
        // Each array starts with one null element instead of being empty.
        obj = new MyModel[1];
        bodyMaterials = new UnityEngine.Material[1];
        headMaterials = new UnityEngine.Material[1];
        equipMaterials = new UnityEngine.Material[1];
    }
}

[System.Serializable]
public class MyHandWeapon {
    /// <summary>
    /// Hidden from the Inspector and not set here.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.GameObject dynamicWeaponObj;
    public MyModel weaponObj;
    /// <summary>
    /// weaponObj is never null after construction, but its fields start null.
    /// </summary>
    public MyHandWeapon() { weaponObj = new MyModel(); }
}
