[System.Serializable]
public class MyModels {
    public MyModel[] obj;
    public UnityEngine.GameObject bodyRender;
    public UnityEngine.Material[] bodyMaterials;
    public UnityEngine.Material[] headMaterials;
    public UnityEngine.Material[] equipMaterials;
    public MyModels() {
        obj = new MyModel[1];
        bodyMaterials = new UnityEngine.Material[1];
        headMaterials = new UnityEngine.Material[1];
        equipMaterials = new UnityEngine.Material[1];
    }
}
