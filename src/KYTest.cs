/*
 * Maps keys to Animator parameters for testing: pressing a listed key sets its Bool parameter true
 * or its Float to 1, and releasing resets it; with testUseModelAnimator, Bool presses instead call
 * ModelAnimator.Play and Bool releases do nothing.
 */
using UnityEngine;

[System.Serializable]
public class AnimatorName
{
	public string parameterName;
	public KeyCode nameKey;
	public PKind kind;
	
	public AnimatorName()
	{
		kind = PKind.Bool;
	}
	
	public AnimatorName( string _name, KeyCode _key, PKind _kind )
	{
		parameterName = _name;
		nameKey = _key;
		kind = _kind;
	}
}

[System.Serializable]
public class KYTest : MonoBehaviour {
	
	/// <summary>
	/// Space and C both drive Shot, so releasing either one clears it even while the other is still
	/// held.
	/// </summary>
	public AnimatorName[] myAnimator =
	{ 
		new AnimatorName("Shot",KeyCode.Space,PKind.Bool),
		new AnimatorName("Shot",KeyCode.C,PKind.Bool),
		new AnimatorName("Run",KeyCode.UpArrow,PKind.Bool),
		new AnimatorName("Run Left",KeyCode.LeftArrow,PKind.Bool),
		new AnimatorName("Run Right",KeyCode.RightArrow,PKind.Bool),
		
		new AnimatorName("Change",KeyCode.E,PKind.Bool),
		new AnimatorName("Reload",KeyCode.R,PKind.Bool),
		new AnimatorName("Load",KeyCode.X,PKind.Bool),
		
	};
	
	
	
	protected Animator animator;
	public bool testUseModelAnimator;
	public ModelAnimator modelAnimator;
	// Use this for initialization
	public new void Start () 
	{
		animator = GetComponent<Animator>();
		
		// Sets every layer to full weight so all layers contribute to the pose.
		for(int i=0; i<animator.layerCount; i++)
			animator.SetLayerWeight(i, 1f);
	}
	
	public new void Update()
	{
		if( animator )
		{
			for( int i=0; i<myAnimator.Length; i++)
			{
				if( Input.GetKeyDown(myAnimator[i].nameKey))
				{
					// Kinds other than Float and Bool are ignored on both press and release.
					if( myAnimator[i].kind == PKind.Float )
						animator.SetFloat( myAnimator[i].parameterName, 1);
					else if( myAnimator[i].kind == PKind.Bool )
						if( testUseModelAnimator )
							modelAnimator.Play(  myAnimator[i].parameterName );
						else
							animator.SetBool( myAnimator[i].parameterName, true );
				}
				else if( Input.GetKeyUp(myAnimator[i].nameKey))
				{
					if( myAnimator[i].kind == PKind.Float )
						animator.SetFloat( myAnimator[i].parameterName, 0);
					else if( ! testUseModelAnimator )
						animator.SetBool( myAnimator[i].parameterName, false );
				}
			}
		}
	}

    public new void Main() { }
}
