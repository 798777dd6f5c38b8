/*
 * Spawns a clone of obj every outTime seconds of real time and pushes it with a random force and a
 * fixed spin; obj must carry a Rigidbody.
 */
using UnityEngine; 

[System.Serializable]
public class objectInstantiate : MonoBehaviour
{
	public GameObject obj;
	public float outTime;
	float nextSpawnTime;
	
	public objectInstantiate()
	{
		outTime = 0.5f;
	}
	
	public new void Start()
	{
		// realtimeSinceStartup keeps spawning on schedule even when timeScale is changed or zero.
		nextSpawnTime = outTime + Time.realtimeSinceStartup;
	}
	
	public new void Update()
	{
		if( Time.realtimeSinceStartup >= nextSpawnTime )
		{
			nextSpawnTime = outTime + Time.realtimeSinceStartup;
			
			GameObject tmpobj = (GameObject)Instantiate(obj);
			
			Rigidbody tmpobjbody = (Rigidbody)tmpobj.GetComponent(typeof(Rigidbody));
			// The integer Range overload gives each axis a value from -100 to 99.
			Vector3 random = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), Random.Range(-100, 100));
			tmpobjbody.AddRelativeForce(random);
			tmpobjbody.AddRelativeTorque(0, 100, 0);
		}
	}
	
	public new void Main(){}
}
