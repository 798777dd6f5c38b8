[System.Serializable]
public class MyModel {
    public UnityEngine.Transform dummy;
    public UnityEngine.GameObject go;

    public MyModel() { }
}
