/*
 * Test driver for aiming and firing that moves the crosshair to the mouse every frame. While Fire1
 * is held and the fire-rate gate has passed, it either kills tagged blood objects (mouse in the
 * screen corner) or picks a new aim deviation, raycasts through the deviated aim point and applies
 * aim kick. Holding Fire2 throws a weapon along the deviated aim ray. The three script references
 * must be assigned before Start; Awake only logs missing ones in debug builds.
 */
using UnityEngine;

[System.Serializable]
public class TestAimCtl : MonoBehaviour
{
	public AimControl		aimCtrScript;
	public AccuracyControl		accuracyCtrScript;
	public WeaponsManager		weaponMgrScript;
	
	public LayerMask		layerMask;
	public float			timeToFire = 0.05f;
	public float			timeCnt;

	public virtual void Awake()
	{
		if( aimCtrScript == null && Debug.isDebugBuild )
			Debug.Log( "aimCtrScript is Empty!" );

		if( accuracyCtrScript == null && Debug.isDebugBuild )
			Debug.Log( "accuracyCtrScript is Empty!" );

		if( weaponMgrScript == null && Debug.isDebugBuild )
			Debug.Log( "weaponMgrScript is Empty!" );
	}

	public virtual void Start()
	{

		accuracyCtrScript.SetAimData( true, 
					    0, 		// attackSpeed,
					    0, 100, 	// minStability, maxStability,
					    0, 2,  	// minPunchRange, maxPunchRange,
					    120, 	// wide,

					    0.1f );	// radius

		aimCtrScript.showAim( true );
	}

	public virtual void Update()
	{
		aimCtrScript.setPosition( Input.mousePosition );

		timeCnt += Time.deltaTime;
		
		int i = 0;
		
		if( Input.GetButton("Fire1") )
		{
			// Fire rate gate: with timeToFire 0.05, holding Fire1 fires at most about once per
			// 0.05 s; the counter resets only when a shot goes off. A gated frame still sets the
			// crosshair's offset.
			if( timeCnt <= timeToFire )
			{
				if( accuracyCtrScript )
				aimCtrScript.setOffsetPos( accuracyCtrScript.deviationAimPos );
				return;
			}
			

			timeCnt = 0;
			
			// Mouse positions are in pixels from the bottom-left corner, so a shot inside that
			// 50x50 square kills targets instead of aiming.
			if( new Rect(0,0,50,50).Contains( Input.mousePosition ) )
			{
				GameObject[] _targets = null;
				_targets = GameObject.FindGameObjectsWithTag("Tag_Blood");
				
				for( i = 0; i < _targets.Length; i++ )
				{
					GameObject _g = _targets[i];
					
					// The layer and name test use the parent when there is one, but the damage
					// goes to the ModelHP on the tagged object itself.
					if( _targets[i].transform.parent != null )
					_g = _targets[i].transform.parent.gameObject;
					
					// Only instantiated copies not on the DeadObject layer qualify; each takes
					// 1000 Gun damage.
					if( _g.layer != LayerMask.NameToLayer("DeadObject") && _g.name.Contains("Clone") )
					{
						ModelHP _model;
						_model 			=  _targets[i].GetComponent(typeof(ModelHP)) as ModelHP;
						_model.applyDamage( 1000, false, HurtKind.Gun  );
					}
				}
			}
			else
			{
				
				// Refreshes deviationAimPos, so the ray built below uses this shot's deviation.
				if( accuracyCtrScript )
				accuracyCtrScript.GetAimDeviationPos();
				
				
				if( weaponMgrScript )
				{
					Ray _shotRay;
					RaycastHit[] _hits;
					
					_shotRay = new Ray();
					_hits = null;
					
					Vector3 _aimPos = new Vector3( aimCtrScript.aimPos.x, aimCtrScript.aimPos.y, 0f );
					
					if( accuracyCtrScript )
					{
						_aimPos.x += accuracyCtrScript.deviationAimPos.x;
						_aimPos.y += accuracyCtrScript.deviationAimPos.y;	
					}
					
					_shotRay = Camera.main.ScreenPointToRay( _aimPos );
					// Reaches at most 100 units and hits only layers in layerMask; RaycastAll
					// gives no guaranteed order.
					_hits = Physics.RaycastAll( _shotRay, 100, layerMask.value );
					
					for (i = 0 ; i < _hits.Length ; i++)
					{
						int[] _arrIdx = new int[3];
					}
					
				}
				

				// 조준점 반발력 적용
				aimCtrScript.setAimStability( aimCtrScript.stabilityRange );
			}
			
		}
		else if( Input.GetButton("Fire2") )
		{
			Vector3 _aimPos = aimCtrScript.aimPos;
			if( accuracyCtrScript )
			{
				_aimPos.x += accuracyCtrScript.deviationAimPos.x;
				_aimPos.y += accuracyCtrScript.deviationAimPos.y;	
			}

			
			Debug.Log( " Camera.main : " + Camera.main );
			Debug.Log( " _aimpos : " + _aimPos );
			
			Ray _shotRay = Camera.main.ScreenPointToRay( _aimPos );
			
			// The target is the point 60 units down the ray, and the start point is half a unit
			// out from the camera.
			weaponMgrScript.ThrowWeapon(_shotRay.GetPoint(60), 100000, _shotRay.GetPoint( 0.5f ), false);
		}
		
		
		
		// Runs on every frame that isn't gated, so the drawn crosshair keeps up with the current
		// deviation.
		if( accuracyCtrScript )
		aimCtrScript.setOffsetPos( accuracyCtrScript.deviationAimPos );
	}

	public virtual void Main()
	{
		
	}
}
