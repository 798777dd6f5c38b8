[System.Serializable]
public class MyHandWeapon {
    [UnityEngine.HideInInspector]
    public UnityEngine.GameObject dynamicWeaponObj;
    public MyModel weaponObj;
    public MyHandWeapon() { weaponObj = new MyModel(); }
}
