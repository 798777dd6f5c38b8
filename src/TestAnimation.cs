/*
 * Drives the legacy Animation component from an inspector list of MyTestAnimation entries: Start
 * stops everything, disables all states and flags a reset, and each Update applies any entry
 * marked isPlay to its clip's AnimationState, adjusts mixing transforms, then cross-fades to it.
 * Entries are marked all at once by the reset flag, singly by the digit keys 0 to 9, and holding
 * the left mouse button re-queues flagged entries.
 */
using UnityEngine; 
using System;



// add animation variable
[System.Serializable] 
public class MyTestAnimation
{
	public bool enabled;
	public WrapMode wrapMode;
	public AnimationBlendMode blendMode;
	public int layer;
	public float weight;
	//
	public float time; // Get or Set the current time for a single animation state.
	public AnimationClip clip;
	public bool addMixing;
	public Transform[] tfs;
	/// <summary>
	/// Records which transforms are currently added as mixing transforms so the next apply can
	/// remove them.
	/// </summary>
	[HideInInspector] public Transform[] tfsSave;
	[HideInInspector] public bool isPlay;
    public bool isPlayQueued;
	public float fadeTime;
	public bool isMouseLeftKey;
	
	public MyTestAnimation()
	{
		enabled = true;
		wrapMode = WrapMode.Once; 
		blendMode = AnimationBlendMode.Blend;
		layer = -1;
		weight = 1;
	}
}

[System.Serializable] 
public class TestAnimation : MonoBehaviour
{
	public bool resetData;
	public Transform target;

	public MyTestAnimation[] testAni;
	
	public TestAnimation()
	{
		
	}
	
	public new void Start()
	{
		Stop();
		animation.wrapMode = WrapMode.Loop;
		foreach( AnimationState anistate in animation )
		{
			anistate.enabled = false; // animation 꺼두기.
		}
		
		// Sets resetData, so the first Update applies every entry.
		ResetAniData();
	}
	
	public new void Update() {
		
		// RESET Animation DATA
		if( resetData == true )
		{
			Stop();
			
			resetData = false;
			foreach( MyTestAnimation ani in testAni )
			{
				ani.isPlay = true;
			}
		}
		
		if( target != null )
		 	transform.LookAt( target );	
		
		foreach( MyTestAnimation setAni in testAni )
		{
			if(setAni.clip == null )
				continue;
			if( setAni.isPlay == true )
			{
				// Cleared before applying so each request applies the entry once.
				setAni.isPlay = false;
				
				// The clip must be present in the Animation component under its name.
				AnimationState _curAni = animation[setAni.clip.name]; 
				_curAni.wrapMode = setAni.wrapMode;
				_curAni.blendMode = setAni.blendMode;
				_curAni.layer = setAni.layer;
				_curAni.weight = setAni.weight;
				_curAni.time = setAni.time; // 현재 애니메이션이 처음부터 재생.
				_curAni.enabled = setAni.enabled;
				
				if( setAni.addMixing == true )
				{
					// With addMixing set but an empty tfs list, earlier mixing transforms stay in
					// place.
					if( setAni.tfs.Length > 0 )
					{
						// 애니메이션 TRANSFORM 세팅을 棄却한다.
						for( int m = 0; m < setAni.tfsSave.Length ; ++m )
						{
							if( setAni.tfsSave[m] != null )
							{
								_curAni.RemoveMixingTransform(setAni.tfsSave[m] );
								setAni.tfsSave[m] = null;
							}
						}
						
						// Slots stay null where tfs has null entries, and those are skipped on the
						// next removal.
						setAni.tfsSave = ( new Transform[setAni.tfs.Length] );
						
						// 애니메이션 TRANSFORM 을 세팅한다.
						for( int n = 0; n < setAni.tfs.Length ; ++n )
						{
							if( setAni.tfs[n] != null )
							{
								_curAni.AddMixingTransform( setAni.tfs[n] );
								setAni.tfsSave[n] = setAni.tfs[n];
							}
						}
					}
				}
				else
				{
					// 애니메이션 TRANSFORM 세팅을 棄却한다.
					for( int o = 0; o < setAni.tfsSave.Length ; ++o )
					{
						if( setAni.tfsSave[o] != null )
						{
							_curAni.RemoveMixingTransform(setAni.tfsSave[o] );
							setAni.tfsSave[o] = null;
						}
					}
				}
				
				if( setAni.enabled == true )
                {
                    if (setAni.isPlayQueued)
                        animation.CrossFadeQueued(setAni.clip.name, setAni.fadeTime, QueueMode.PlayNow);
                    else
					    animation.CrossFade(setAni.clip.name, setAni.fadeTime);
                }
			}
		}
		
		if( Input.anyKey)
		{
			for( int i = 0; i < 10; ++i )
			{
				// Digit key 3, for example, marks testAni[3]; digits past the list length are only
				// logged.
				if( Input.GetKeyDown(string.Empty + i) )
				{
					Debug.Log(string.Empty+i);
					if( i < testAni.Length )
					{
						testAni[i].isPlay = true;
					}
				}
			}
		}
		
		// Runs every frame the button is held, so eligible entries among the first ten are queued
		// again each frame.
		if( Input.anyKey && Input.GetKey(KeyCode.Mouse0) )
		{
			for( int i = 0; i < 10; ++i )
			{
				if( i< testAni.Length )
				{
					MyTestAnimation ani = testAni[i];
					if( ani.enabled == true && ani.isPlayQueued == true && ani.isMouseLeftKey == true )
					{
						Debug.Log(" Mouse Left Key : " + ani.clip.name );
						animation.CrossFadeQueued(ani.clip.name, ani.fadeTime, QueueMode.PlayNow);
					}
				}
			}
		}
	}
	
	public new void Stop()
	{
		animation.Stop();
	}
	
	public new void Play()
	{
	}
	
	// animation Data Reset
	public new void ResetAniData()
	{
		// Only raises the flag; the replay happens in the next Update.
		resetData = true;
	}

    public new void Main() { }
}
