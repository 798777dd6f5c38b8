/*
 * Turns a living character into a physics corpse. createDeadBody clones the character and strips
 * the components that animate, move, play sound and take hits. It attaches a ModelDead and, unless
 * the source is on the "Machine" layer, builds a ragdoll on the clone's named Biped bones.
 * addRagdoll picks one of three builders from the model name; each walks the clone's transforms
 * once and gives up to eleven bones a box collider and a Rigidbody, plus a CharacterJoint for
 * every bone but the pelvis. AddBoxCollider, AddRigidbody and AddCharacterJoint reuse a component
 * already present and only overwrite its settings. The Rigidbodies come back in traversal order
 * and are stored on the ModelDead.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ModelRagdoll : MonoBehaviour
{
	[System.NonSerialized]
	public static LayerMask ragdollLayer = LayerMask.NameToLayer("DeadObject");
	
	/// <summary>
	/// Returns a new corpse object built from go, which is only cloned and not otherwise touched.
	/// _name selects the ragdoll variant through addRagdoll. The clone must carry ModelBodyAnimator
	/// and ModelHP, because their fields are read before those components are destroyed.
	/// </summary>
	public static GameObject createDeadBody(GameObject go, string _name)
	{
		int i;
		// Instantiate copies the whole hierarchy and redirects references between its components
		// to the copy, so mba's collider and object fields below point into dead, not into go.
		GameObject dead = (GameObject)Instantiate(go);
		Animator anim1 = dead.GetComponent<Animator>() ;
		// Removing both animation systems keeps them from driving the bones once physics takes
		// them over.
		if(anim1) Destroy(anim1);
		Animation anim2 = dead.GetComponent<Animation>() as Animation;
		if(anim2) Destroy(anim2);
		CharacterController controller = dead.GetComponent<CharacterController>() as CharacterController;		
		Destroy(controller);
		AudioDynamicObject audioDO = dead.GetComponent<AudioDynamicObject>() as AudioDynamicObject;
		if(audioDO) Destroy(audioDO);
		
		// This ModelDead is filled step by step below: the head renderer, the assign object with
		// its delay, and the ragdoll Rigidbody list.
		ModelDead md = dead.AddComponent<ModelDead>() as ModelDead;
		
		ModelBodyAnimator mba = dead.GetComponent<ModelBodyAnimator>() as ModelBodyAnimator;
		// Weapon objects listed by getWeaponGO are destroyed together with the head collider,
		// hitCollider and the whole npcCollider object. headObj itself and its renderer stay.
		GameObject[] objs = mba.getWeaponGO();
		for(i=0; i<objs.Length; i++) Destroy(objs[i]);
		if(mba.headObj) Destroy(mba.headObj.collider);
		Destroy(mba.hitCollider);
		if(mba.npcCollider) Destroy(mba.npcCollider.gameObject);
		if(mba.headObj) md.headRender = mba.headObj.renderer;
		
		ModelAnimationBase anim = dead.GetComponent<ModelAnimationBase>();
		if(anim) Destroy(anim);
		
		// Destroy is deferred to the end of the frame, so fields of components already passed to
		// Destroy can still be read. mba is read that way right up to the end of this method.
		ModelHP mhp = dead.GetComponent<ModelHP>() as ModelHP;
		md.assignObj = mhp.ragdollAssignObj;
		md.timeToDestoryAssignObj = mhp.timeToDestoryRagdollAssignObj;
		Destroy(mhp);
		
		// Only the root gets the layer here; each ragdoll bone gets it inside the builders, and
		// other children keep their own layer.
		dead.layer = (int)ragdollLayer;
		
		// wrongAdd stays true when no ragdoll is built, which leaves md.ragdollRigidbody
		// unassigned and makes the loop below destroy every hitOtherCollider.
		bool wrongAdd = true;
		if(go.layer != LayerMask.NameToLayer("Machine"))
		{
			wrongAdd = false;
			//增加布娃娃功能
			Array rbs = addRagdoll(dead, _name);
			// addRagdoll returns a UnityScript Array whose items are cast back to Rigidbody to
			// fill ModelDead's typed array; a common model with all eleven bones gives length 11.
			md.ragdollRigidbody = new Rigidbody[rbs.length];
			for(i=0; i<rbs.length; i++)
			{
				Rigidbody rb = (Rigidbody)rbs[i];
				md.ragdollRigidbody[i] = rb;
			}
		}
		
		// Keeps a hitOtherCollider only if it sits on a bone that received a ragdoll Rigidbody;
		// null entries are skipped. The inner loop breaks on a match, leaving j below the length,
		// so j equal to the length means no match. Example: with 11 bodies, a collider on the head
		// bone breaks at the head's index and survives, while one on any other bone runs j to 11
		// and is destroyed.
		for(i=0; i<mba.hitOtherCollider.Length; i++)
		if(mba.hitOtherCollider[i])
		{
			int j=0;
			if(!wrongAdd)
			{
				for(j=0; j<md.ragdollRigidbody.Length; j++)
				if(mba.hitOtherCollider[i].transform == md.ragdollRigidbody[j].transform) break;
			}
			// When wrongAdd is true the first operand short-circuits, so md.ragdollRigidbody,
			// never assigned in that case, is not read.
			if(wrongAdd || (!wrongAdd && j == md.ragdollRigidbody.Length)) 
				Destroy(mba.hitOtherCollider[i]);
		}
		ModelBoss boss = dead.GetComponent<ModelBoss>() as ModelBoss;
		if(boss) Destroy(boss);
		// mba is destroyed last because its fields were read throughout this method.
		Destroy(mba);
		return dead;
	}
	
	/// <summary>
	/// Picks the builder by substring of _name. "character_09" is tested first, so a name
	/// containing both substrings gets the bear layout. Every other name, including an empty one,
	/// gets the common layout.
	/// </summary>
	public static Array addRagdoll(GameObject _go, string _name)
	{
		if(_name.Contains("character_09"))
			return addRagdollBear(_go);
		else if(_name.Contains("character_10"))
			return addRagdollAndroid(_go);
		else 
			return addRagdollCommon(_go);
	}
	
	/// <summary>
	/// Builds the common ragdoll on bones found by exact name among go and its active descendants.
	/// Each joint links to the Rigidbody of its parent bone, found through GetTF. That Rigidbody
	/// must already exist when the child is reached, which holds when parent bones come before
	/// children in ts. Bones whose names are absent get nothing, so the returned Array holds
	/// between zero and eleven bodies.
	/// </summary>
	public static Array addRagdollCommon(GameObject go)
	{
		Array ars = new Array();
		Transform[] ts = go.GetComponentsInChildren<Transform>() as Transform[];
		BoxCollider boxcol = null;
		CharacterJoint cj = null;
		Rigidbody rb = null;
		for(int i=0; i<ts.Length; i++)
		{
			Transform tf = ts[i];
			// The pelvis is the root body: it gets a collider and Rigidbody but no joint. This
			// test stands apart from the else-if chain below, which is harmless because the names
			// differ.
			if(tf.name == "Bip001 Pelvis")
			{
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.1f, 0, 0), new Vector3(0.1f, 0.22f, 0.35f));
				// Masses are scaled by 0.125: 75 gives 9.375, 45 gives 5.625 and 27 gives 3.375,
				// so a full set of eleven bones weighs 58.125.
				rb = AddRigidbody(tf.gameObject, 75 * 0.125f);
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			if(tf.name == "Bip001 L Thigh")
			{
				// Each limit array is read as limit, bounciness, spring and damper. For the thigh
				// the twist runs from -20 to 70 degrees and swing1 allows 30, with no bounce,
				// spring or damping. A joint requires a Rigidbody, so Unity adds one together with
				// the joint, and the AddRigidbody call that follows only reconfigures that
				// existing body.
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Pelvis", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-20, 0, 0, 0}, new float[] {70, 0, 0 ,0}, 
						new float[] {30, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.08f, 0, 0), new Vector3(0.15f, 0.2f, 0.2f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 L Calf")
			{
				// The calf bends only one way: low twist -80 and every other limit 0.
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 L Thigh", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-80, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.15f, 0, 0), new Vector3(0.1f, 0.2f, 0.2f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R Thigh")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Pelvis", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-20, 0, 0, 0}, new float[] {70, 0, 0 ,0}, 
						new float[] {30, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.08f, 0, 0), new Vector3(0.15f, 0.2f, 0.2f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R Calf")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 R Thigh", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-80, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.15f, 0, 0), new Vector3(0.1f, 0.2f, 0.2f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 Spine1")
			{
				// Spine1 twists around the negated z axis within -20 to 20 degrees with a swing of
				// 10, a narrower range than the thighs.
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Pelvis", ts), 
						Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, 1, 0), 
						new float[] {-20, 0, 0, 0}, new float[] {20, 0, 0 ,0}, 
						new float[] {10, 0, 0, 0}, new float[] {0, 0, 0, 0});;
				rb = AddRigidbody(tf.gameObject, 75 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.1f, 0, 0), new Vector3(0.16f, 0.25f, 0.4f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 Head")
			{
				// The head hangs from Spine1, so Spine1 must already have its Rigidbody when this
				// joint is made, or connectedBody reads null.
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Spine1", ts), 
						Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, 1, 0), 
						new float[] {-40, 0, 0, 0}, new float[] {25, 0, 0 ,0}, 
						new float[] {25, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.25f, 0.02f, 0), new Vector3(0.5f, 0.4f, 0.4f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 L UpperArm")
			{
				// The upper arms mirror each other through the sign of the axis z component, 1 on
				// the left and -1 on the right, and both swing around negative y.
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Spine1", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, -1, 0), 
						new float[] {-70, 0, 0, 0}, new float[] {10, 0, 0 ,0}, 
						new float[] {50, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.15f, 0, 0), new Vector3(0.15f, 0.15f, 0.15f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 L Forearm")
			{
				// The forearm twists around negative y and swings around z (negative z on the
				// right side), with a single -90 degree low twist and every other limit 0.
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 L UpperArm", ts), 
						Vector3.zero, new Vector3(0, -1, 0), new Vector3(0, 0, 1), 
						new float[] {-90, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.18f, 0, 0), new Vector3(0.2f, 0.15f, 0.15f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R UpperArm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Spine1", ts), 
						Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, -1, 0), 
						new float[] {-70, 0, 0, 0}, new float[] {10, 0, 0 ,0}, 
						new float[] {50, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.15f, 0, 0), new Vector3(0.15f, 0.15f, 0.15f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R Forearm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 R UpperArm", ts), 
						Vector3.zero, new Vector3(0, -1, 0), new Vector3(0, 0, -1), 
						new float[] {-90, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.18f, 0, 0), new Vector3(0.2f, 0.15f, 0.15f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
		}
		
		return ars;
	}
	
	/// <summary>
	/// Builds the same bones, parents, joint limits and masses as addRagdollCommon; only the box
	/// collider centers and sizes differ, with larger pelvis, torso and head boxes.
	/// </summary>
	public static Array addRagdollBear(GameObject go)
	{
		Array ars = new Array();
		Transform[] ts = go.GetComponentsInChildren<Transform>() as Transform[];
		BoxCollider boxcol = null;
		CharacterJoint cj = null;
		Rigidbody rb = null;
		for(int i=0; i<ts.Length; i++)
		{
			Transform tf = ts[i];
			if(tf.name == "Bip001 Pelvis")
			{
				// The pelvis box here is 0.45 by 0.55 across and shifted up by 0.03, against 0.22
				// by 0.35 in the common layout.
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.12f, 0.03f, 0), new Vector3(0.1f, 0.45f, 0.55f));
				rb = AddRigidbody(tf.gameObject, 75 * 0.125f);
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			if(tf.name == "Bip001 L Thigh")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Pelvis", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-20, 0, 0, 0}, new float[] {70, 0, 0 ,0}, 
						new float[] {30, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.08f, 0, 0), new Vector3(0.15f, 0.2f, 0.2f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 L Calf")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 L Thigh", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-80, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.14f, 0.05f, 0), new Vector3(0.1f, 0.25f, 0.2f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R Thigh")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Pelvis", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-20, 0, 0, 0}, new float[] {70, 0, 0 ,0}, 
						new float[] {30, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.08f, 0, 0), new Vector3(0.15f, 0.2f, 0.25f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R Calf")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 R Thigh", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-80, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.14f, 0.05f, 0), new Vector3(0.1f, 0.25f, 0.2f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 Spine1")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Pelvis", ts), 
						Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, 1, 0), 
						new float[] {-20, 0, 0, 0}, new float[] {20, 0, 0 ,0}, 
						new float[] {10, 0, 0, 0}, new float[] {0, 0, 0, 0});;
				rb = AddRigidbody(tf.gameObject, 75 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.15f, 0, 0), new Vector3(0.2f, 0.4f, 0.4f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 Head")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Spine1", ts), 
						Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, 1, 0), 
						new float[] {-40, 0, 0, 0}, new float[] {25, 0, 0 ,0}, 
						new float[] {25, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				// The head box is 0.5 by 0.64 by 0.65, larger than the common 0.5 by 0.4 by 0.4,
				// and sits further back at -0.3.
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.3f, 0.07f, 0), new Vector3(0.5f, 0.64f, 0.65f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 L UpperArm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Spine1", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, -1, 0), 
						new float[] {-70, 0, 0, 0}, new float[] {10, 0, 0 ,0}, 
						new float[] {50, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.15f, 0, 0), new Vector3(0.15f, 0.2f, 0.12f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 L Forearm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 L UpperArm", ts), 
						Vector3.zero, new Vector3(0, -1, 0), new Vector3(0, 0, 1), 
						new float[] {-90, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.25f, 0.01f, -0.01f), new Vector3(0.23f, 0.2f, 0.12f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R UpperArm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Spine1", ts), 
						Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, -1, 0), 
						new float[] {-70, 0, 0, 0}, new float[] {10, 0, 0 ,0}, 
						new float[] {50, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.15f, 0, 0), new Vector3(0.15f, 0.2f, 0.12f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R Forearm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 R UpperArm", ts), 
						Vector3.zero, new Vector3(0, -1, 0), new Vector3(0, 0, -1), 
						new float[] {-90, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.25f, 0.01f, 0.01f), new Vector3(0.23f, 0.2f, 0.12f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
		}
		return ars;
	}
	
	/// <summary>
	/// Uses the same joints and masses as the other two builders, with boxes sized for this rig: a
	/// pelvis box of 0.12 by 0.6 by 0.6 and limb boxes between 0.06 and 0.26 across.
	/// </summary>
	public static Array addRagdollAndroid(GameObject go)
	{
		Array ars = new Array();
		Transform[] ts = go.GetComponentsInChildren<Transform>() as Transform[];
		BoxCollider boxcol = null;
		CharacterJoint cj = null;
		Rigidbody rb = null;
		for(int i=0; i<ts.Length; i++)
		{
			Transform tf = ts[i];
			if(tf.name == "Bip001 Pelvis")
			{
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.12f, 0, 0), new Vector3(0.12f, 0.6f, 0.6f));
				rb = AddRigidbody(tf.gameObject, 75 * 0.125f);
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			if(tf.name == "Bip001 L Thigh")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Pelvis", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-20, 0, 0, 0}, new float[] {70, 0, 0 ,0}, 
						new float[] {30, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.05f, 0, 0.006f), new Vector3(0.06f, 0.13f, 0.15f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 L Calf")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 L Thigh", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-80, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.09f, 0, 0.006f), new Vector3(0.06f, 0.13f, 0.15f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R Thigh")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Pelvis", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-20, 0, 0, 0}, new float[] {70, 0, 0 ,0}, 
						new float[] {30, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.05f, 0, 0), new Vector3(0.06f, 0.13f, 0.15f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R Calf")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 R Thigh", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, 1, 0), 
						new float[] {-80, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 45 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.09f, 0, 0), new Vector3(0.06f, 0.13f, 0.15f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 Spine1")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Pelvis", ts), 
						Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, 1, 0), 
						new float[] {-20, 0, 0, 0}, new float[] {20, 0, 0 ,0}, 
						new float[] {10, 0, 0, 0}, new float[] {0, 0, 0, 0});;
				rb = AddRigidbody(tf.gameObject, 75 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.22f, 0, 0), new Vector3(0.16f, 0.6f, 0.5f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 Head")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Spine1", ts), 
						Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, 1, 0), 
						new float[] {-40, 0, 0, 0}, new float[] {25, 0, 0 ,0}, 
						new float[] {25, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				// The head box is 0.23 by 0.55 by 0.55 and centered closer to the bone, at -0.11.
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.11f, 0, 0), new Vector3(0.23f, 0.55f, 0.55f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 L UpperArm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Spine1", ts), 
						Vector3.zero, new Vector3(0, 0, 1), new Vector3(0, -1, 0), 
						new float[] {-70, 0, 0, 0}, new float[] {10, 0, 0 ,0}, 
						new float[] {50, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.12f, 0, 0), new Vector3(0.2f, 0.13f, 0.13f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 L Forearm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 L UpperArm", ts), 
						Vector3.zero, new Vector3(0, -1, 0), new Vector3(0, 0, 1), 
						new float[] {-90, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.22f, -0.015f, -0.01f), new Vector3(0.26f, 0.13f, 0.13f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R UpperArm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 Spine1", ts), 
						Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, -1, 0), 
						new float[] {-70, 0, 0, 0}, new float[] {10, 0, 0 ,0}, 
						new float[] {50, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.12f, 0, -0.01f), new Vector3(0.2f, 0.13f, 0.13f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
			else if(tf.name == "Bip001 R Forearm")
			{
				cj = AddCharacterJoint(tf.gameObject, GetTF("Bip001 R UpperArm", ts), 
						Vector3.zero, new Vector3(0, -1, 0), new Vector3(0, 0, -1), 
						new float[] {-90, 0, 0, 0}, new float[] {0, 0, 0, 0}, 
						new float[] {0, 0, 0, 0}, new float[] {0, 0, 0, 0});
				rb = AddRigidbody(tf.gameObject, 27 * 0.125f);
				boxcol = AddBoxCollider(tf.gameObject, new Vector3(-0.22f, -0.015f, 0.005f), new Vector3(0.26f, 0.13f, 0.13f));
				ars.Add(rb);
				tf.gameObject.layer = (int)ragdollLayer;
			}
		}
		return ars;
	}
	
	/// <summary>
	/// Reuses the BoxCollider already on _go if there is one, otherwise adds one. Either way center
	/// and size are set in the bone's local space and the collider is enabled, so a collider that
	/// was disabled becomes active.
	/// </summary>
	public static BoxCollider AddBoxCollider(GameObject _go, Vector3 _center, Vector3 _size)
	{
		BoxCollider bc = _go.GetComponent<BoxCollider>() as BoxCollider;
		if(bc != null)
		{
			bc.center = _center;
			bc.size = _size;
			bc.enabled = true;
		}
		else
		{
			bc = _go.AddComponent<BoxCollider>();
			bc.center = _center;
			bc.size = _size;
			bc.enabled = true;
		}
		return bc;
	}
	
	/// <summary>
	/// Follows the same reuse pattern, so a Rigidbody already present, such as one added along with
	/// a CharacterJoint, is kept and reconfigured. Turning isKinematic off and useGravity on hands
	/// the bone to the physics engine.
	/// </summary>
	public static Rigidbody AddRigidbody(GameObject _go, float _mass)
	{
		Rigidbody rb = _go.GetComponent<Rigidbody>() as Rigidbody;
		if(rb != null)
		{
			rb.mass = _mass;
			rb.useGravity = true;
			rb.isKinematic = false;
		}
		else
		{
			rb = _go.AddComponent<Rigidbody>();
			rb.mass = _mass;
			rb.useGravity = true;
			rb.isKinematic = false;
		}
		return rb;
	}
	
	/// <summary>
	/// Each limit array must hold at least four values, read in order as limit, bounciness, spring
	/// and damper; a shorter array throws. _connectedBody must not be null, since its rigidbody
	/// property is read, so a parent bone that GetTF cannot find throws here. If the parent has no
	/// Rigidbody, connectedBody becomes null and the joint anchors to the world.
	/// </summary>
	public static CharacterJoint AddCharacterJoint(GameObject _go, Transform _connectedBody, 
		Vector3 _anchor, Vector3 _axis,
		Vector3 _swingAxis, float[] _lowTwistLimit, float[] _highTwistLimit, 
		float[] _swing1Limit, float[] _swing2Limit)
	{
		CharacterJoint cj = _go.GetComponent<CharacterJoint>() as CharacterJoint;
		
		// SoftJointLimit is a struct, so each assignment to a joint property copies it. Reusing
		// sjl for the next limit therefore leaves the limits already set unchanged.
		SoftJointLimit sjl = new SoftJointLimit();
		if(cj != null)
		{
			cj.connectedBody = _connectedBody.rigidbody;
			cj.anchor = _anchor;
			cj.axis = _axis;
			cj.swingAxis = _swingAxis;
			sjl.limit = _lowTwistLimit[0];
			sjl.bounciness = _lowTwistLimit[1];
			sjl.spring = _lowTwistLimit[2];
			sjl.damper = _lowTwistLimit[3];
			cj.lowTwistLimit = sjl;
			sjl.limit = _highTwistLimit[0];
			sjl.bounciness = _highTwistLimit[1];
			sjl.spring = _highTwistLimit[2];
			sjl.damper = _highTwistLimit[3];
			cj.highTwistLimit = sjl;
			sjl.limit = _swing1Limit[0];
			sjl.bounciness = _swing1Limit[1];
			sjl.spring = _swing1Limit[2];
			sjl.damper = _swing1Limit[3];
			cj.swing1Limit = sjl;
			sjl.limit = _swing2Limit[0];
			sjl.bounciness = _swing2Limit[1];
			sjl.spring = _swing2Limit[2];
			sjl.damper = _swing2Limit[3];
			cj.swing2Limit = sjl;
		}
		else
		{
			cj = _go.AddComponent<CharacterJoint>();
			cj.connectedBody = _connectedBody.rigidbody;
			cj.anchor = _anchor;
			cj.axis = _axis;
			cj.swingAxis = _swingAxis;
			sjl.limit = _lowTwistLimit[0];
			sjl.bounciness = _lowTwistLimit[1];
			sjl.spring = _lowTwistLimit[2];
			sjl.damper = _lowTwistLimit[3];
			cj.lowTwistLimit = sjl;
			sjl.limit = _highTwistLimit[0];
			sjl.bounciness = _highTwistLimit[1];
			sjl.spring = _highTwistLimit[2];
			sjl.damper = _highTwistLimit[3];
			cj.highTwistLimit = sjl;
			sjl.limit = _swing1Limit[0];
			sjl.bounciness = _swing1Limit[1];
			sjl.spring = _swing1Limit[2];
			sjl.damper = _swing1Limit[3];
			cj.swing1Limit = sjl;
			sjl.limit = _swing2Limit[0];
			sjl.bounciness = _swing2Limit[1];
			sjl.spring = _swing2Limit[2];
			sjl.damper = _swing2Limit[3];
			cj.swing2Limit = sjl;
		}
		return cj;
	}
	
	/// <summary>
	/// Linear search that returns the first transform named exactly _name, or null if none. The
	/// builders call it once per joint, so a full build scans ts ten more times.
	/// </summary>
	public static Transform GetTF(string _name, Transform[] _tfs)
	{
		Transform tf = null;
		for(int i=0; i<_tfs.Length; i++)
		{
			Transform tfTemp = _tfs[i];
			if(tfTemp.name == _name)
			{
				tf = tfTemp;
				break;
			}
		}
		return tf;
	}
	
}
