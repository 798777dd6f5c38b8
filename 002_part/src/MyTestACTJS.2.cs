[System.Serializable]
public class MyTestACTJS : UnityEngine.MonoBehaviour
{
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt ti;

	public virtual void Start()
	{
		ti = 10;
		// ObscuredInt converts implicitly to and from int, so ti can be assigned and read as a
		// plain number; 10 plus 10 logs 20.
		UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(" ToString : ", ti.ToString()));
		ti = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)(ti.GetValue() + 10);
		UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(" ToString : ", (object)ti));
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
