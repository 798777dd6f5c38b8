/*
 * Wraps the ModelAnimationBase and ModelBodyAnimator found on the same GameObject, giving AI code
 * one place to play clips and drive weapon, hand, boss and eat-object effects. A subclass such as
 * AIAnimation_Zombie_Jump fills stateName with clip names stored in pairs and registers action
 * indices that point at the first entry of a pair. getState then adds 0 or 1, taken from the
 * current yaw, to pick the facing-specific name. Awake must run before any forwarding call,
 * because it is where both components are looked up. The weapon, hand and boss methods pass
 * straight through to modelBody.
 */
using UnityEngine;
using System;

[Serializable]
public class AIAnimation_Base : MonoBehaviour {

	public					float	minimumRunSpeed		=	1.0f;
	/// <summary>
	/// Clip names in pairs: an action index names the first entry, and getState,
	/// getCurrentActionName, playHurt, playDeath and CrossFadeDeath add 0 or 1 to it.
	/// </summary>
	protected				UnityScript.Lang.Array stateName	=	new UnityScript.Lang.Array();

	/// <summary>
	/// Static, so every instance reads the same crossfade times; CrossFadeDeath's parameter of the
	/// same name hides this field inside that method.
	/// </summary>
	static public			float	crossFadeTime		=	0.3f;
	static public			float	shortCrossFadeTime	=	0.15f;
	static public			float	animationSpeed		=	1.0f;	// 전체 Animation재생속도

	protected				int		animationDirection;
	protected				bool	isFixDirection;

	protected				int[]	onceStates;
	protected				int[]	loopStates;

	protected				int		moveAction;
	protected				int		idleAction;
	protected				int		deadAction;
	protected				int		hurtAction;

	protected				int		flashedAction;
	protected				int		flashResumeAction;

	protected				int		eatenAction;
	protected				int		eatResumeAction;

	protected				int		currentAction;

	public					ModelAnimationBase modelAnimation;
	public					bool	hasModelAnimation;

	public					ModelBodyAnimator modelBody;
	public					bool	hasModelBody;

	/// <summary>
	/// A missing component is only reported in debug builds, and then only as a log message; its
	/// has flag keeps its default of false.
	/// </summary>
	public	virtual void Awake()
	{
		modelAnimation		= GetComponent<ModelAnimationBase>();
		if (Debug.isDebugBuild && modelAnimation == null) Debug.LogWarning(" modelAnimation is Empty! ");
		if( modelAnimation != null ) 
		{
			hasModelAnimation = true;
		}

		modelBody = GetComponent<ModelBodyAnimator>();
		if (Debug.isDebugBuild && modelBody==null) Debug.LogError(" modelBody is Empty! ");
		if( modelBody != null )
		{
			hasModelBody = true;
		}
	}

	public virtual void Start () {
	}

	/// <summary>
	/// Returns 1 when the yaw is below 180 degrees and 0 otherwise, so yaw 90 gives 1 and yaw 270
	/// gives 0; Unity reports eulerAngles.y in 0..360, so the &gt;= 0 test always holds. While the
	/// direction is fixed, the last computed value is returned unchanged.
	/// </summary>
	public	virtual int getDirection()
	{
		if ( !isFixDirection )
			animationDirection	=	transform.eulerAngles.y >= 0 && transform.eulerAngles.y < 180 ? 1 : 0;

		return animationDirection;
	}

	public virtual void fixDirection( bool @fixed )
	{
		isFixDirection	=	@fixed;
	}

	/// <summary>
	/// Records index as currentAction as a side effect; for example, with index 2 and yaw 90 it
	/// returns stateName[3].
	/// </summary>
	public virtual string getState( int index )
	{
		currentAction	=	index;

		return (string)stateName[ index + getDirection() ];
	}

	/// <summary>
	/// The index is ignored: the result is modelAnimation.playLength divided by the shared
	/// animationSpeed, so a speed of 2 halves the reported length.
	/// </summary>
	public	virtual float getLength( int index )
	{
		return modelAnimation.playLength / animationSpeed;
	}

	public virtual void setMoveAction( int action )	{	moveAction    = action;}
	public virtual void setIdleAction( int action )	{	idleAction    = action;}
	public virtual int getIdleAction()			   	{	return idleAction; }

	public virtual void setDeadAction( int action )	{	deadAction    = action;}

	public virtual void setHurtAction( int action )	{	hurtAction    = action;}

	public virtual void setFlashedAction( int action ) { flashedAction = action; }
	public virtual int getFlashedAction() { return flashedAction; }

	public virtual void setFlashResumeAction( int action ) { flashResumeAction = action; }
	public virtual int getFlashResumeAction() { return flashResumeAction; }

	public virtual void setEatenAction( int action ) { eatenAction	 = action; }
	public virtual int getEatenAction() { return eatenAction;}

	public virtual void setEatResumeAction( int action ) { eatResumeAction = action; }
	public virtual int getEatResumeAction() { return eatResumeAction; }

	public virtual int getCurrentAction() {	return currentAction; }
	/// <summary>
	/// Direction is re-read at call time, so this can name the other entry of the pair if the
	/// object has turned since getState.
	/// </summary>
	public virtual string getCurrentActionName() { return (string)stateName[ currentAction + getDirection() ]; }

	/// <summary>
	/// The int overload of Random.Range excludes its maximum, so this picks entry 0 or 1 of the
	/// pair at random; -1 switches the clip off, and the Count test skips play before any names are
	/// set.
	/// </summary>
	public virtual void playHurt() {
		if ( hurtAction != -1 && stateName.Count > 0 )
			modelAnimation.Play( (string)stateName[ hurtAction + UnityEngine.Random.Range(0,2) ] );
	}
	public virtual void playDeath(){
		if ( deadAction != -1 && stateName.Count > 0 )
			modelAnimation.Play( (string)stateName[ deadAction + UnityEngine.Random.Range(0,2) ] );
	}
	public virtual void CrossFadeDeath( float crossFadeTime ) { modelAnimation.Play( (string)stateName[ deadAction + UnityEngine.Random.Range(0,2) ], crossFadeTime ); }

	public virtual bool isPlaying() { return modelAnimation.getPlaying(); }
	public virtual bool isHurt() { return modelAnimation.isHurt; }
	/// <summary>
	/// True while the current playTime is still below extendTime.
	/// </summary>
	public virtual bool isPlaying( float extendTime )	{	return modelAnimation.playTime < extendTime;	}

	/// <summary>
	/// The comparison is strict: with minimumRunSpeed 1.0, a speed of 1.0 plays the idle action and
	/// 1.01 plays the move action.
	/// </summary>
	public virtual void SetSpeed( float speed )
	{
		if ( speed > minimumRunSpeed )
			Play( getState(moveAction) );
		else
			Play( getState(idleAction) );
	}

	/// <summary>
	/// Writes from index 0 upward; entries beyond names.Length that were set by an earlier call are
	/// left as they were.
	/// </summary>
	public virtual void SetStateName( string[] names )
	{
		for(int i=0; i<names.Length;i++)
		{
			stateName[ i ]	=	names[i];
		}
	}

	public	virtual void BestPlay(string name) {	modelAnimation.animatorBestPlay( name );	}

	public	virtual void Play ( string name ) {	modelAnimation.Play( name ); }
	public	virtual void Play ( string name, bool OnOff )	{	modelAnimation.Play( name, OnOff );	}
	public	virtual void Play ( string name, float blendWeight, bool immediately )	{	modelAnimation.Play( name, blendWeight, immediately );	}
	public	virtual float GetActionTime() { return modelAnimation.playTime; }

	public virtual void SetLookAtTarget( Transform _lookAtTarget ) { modelAnimation.SetLookAtTarget( _lookAtTarget ); }
	public virtual void SetLookAtTarget( Transform _lookAtTarget, float _weight ) {	modelAnimation.SetLookAtTarget( _lookAtTarget, _weight ); }
	public virtual void SetLookAtTarget( bool is_enable ) { modelAnimation.SetLookAtTarget( is_enable ); }
	public virtual void setAnimatorCullingModeAlways() { modelAnimation.setCullingModeAlways(); }

	/// <summary>
	/// These and the methods below forward to modelBody, so they need the ModelBodyAnimator that
	/// Awake looked up.
	/// </summary>
	public virtual void fireLight()
	{
		modelBody.weaponFire();
	}

	public virtual void fireLightL() {		modelBody.weaponFireL();	}
	public virtual void fireLightR() {		modelBody.weaponFireR();	}

	public virtual void outShell() {		modelBody.weaponOutShell();	}

	public virtual void readyFire()
	{
		modelBody.weaponReadyFire();
	}
	public virtual void addBullet()
	{
		modelBody.weaponAddBullet();
	}
	public virtual void setTarget( Transform _target )
	{
		modelBody.weaponSetTarget( _target );
	}

	public virtual void setAnimatePhysics( bool OnOff )
	{
	}

	public virtual void setObjectToLeftHand( Transform _tf, bool _enabled, bool is_init )
	{
		modelBody.setObjectToLeftHandDummy( _tf, _enabled, is_init );
	}
	public virtual void setObjectToRightHand( Transform _tf, bool _enabled, bool is_init )
	{
		modelBody.setObjectToRightHandDummy( _tf, _enabled, is_init );
	}

	public virtual void setBreakAttack( int _break_hp, int _path_no )
	{
		modelBody.setBreakAttack( _break_hp, _path_no );
	}
	public virtual bool breakAttack()
	{
		return modelBody.weaponBreakAttack();
	}

	public virtual void setBossStepEquip( int _idx )
	{
		modelBody.setBossStepEquip( _idx );
	}

	public virtual void setBossOutShow()
	{
		modelBody.setBossOutShow();
	}

	public virtual void setBossOutShow( Vector3 _pos )
	{
		modelBody.setBossOutShow( _pos );
	}

	public virtual void outWeapon()
	{
		modelBody.weaponOutDown();
	}

	public virtual void boxShow()
	{
		modelBody.boxScript.play();
	}
	public virtual void setWeaponHP( float _hp, System.Action _dead_event )
	{
		modelBody.setWeaponHP( _hp, _dead_event );
	}
	public virtual void setShowEatObject( bool y_n )
	{
		modelBody.setShowEatObject( y_n );
	}
	public virtual void setShowEatObjectR( bool y_n )
	{
		modelBody.setShowEatObjectR( y_n );
	}
	public virtual void setShowEatObjectL( bool y_n )
	{
		modelBody.setShowEatObjectL( y_n );
	}
}
