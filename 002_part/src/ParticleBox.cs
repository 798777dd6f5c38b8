[System.Serializable]
public class ParticleBox : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject particleObj;
    public UnityEngine.GameObject boxObj;

    public virtual void play() {
        if (particleObj) {
            // The particle spawns at this object's position before the box is hidden.
            var go = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(particleObj);
            if (go != null) {
                go.transform.position = this.transform.position;
                BombEffectAmountManager.Add(go);
            }
        }
        if (boxObj) boxObj.SetActive(false);
    }

    public virtual void Main() { }
}
