/*
 * Drives Unity's legacy Animation component from per-clip settings, behind a virtual base class
 * whose defaults do nothing. initAnimationData stores the MyAnimation array and copies each
 * entry's wrap mode, blend mode, layer, weight and mixing transforms into the matching
 * AnimationState. Play splits a comma-separated list of clip names, skips clips that are already
 * running, records the speed and fade values, and queues the rest. Update then hands one queued
 * name every 0.1 s of real time to playMyAnimation, which cross-fades it in. Once the queue is
 * empty, Update watches the clips of the last Play call and clears isPlay and isHurt when all of
 * them count as finished.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


#region class
[Serializable]
public class MyAnimation
{
	/// <summary>
	/// Name of the clip this entry configures. syncName, when non-empty and present on the
	/// Animation, names a clip whose current time this clip starts from in playMyAnimation, and
	/// which StopAniLayer moves to this clip's time.
	/// </summary>
	public string clipName = "",syncName="";
	public WrapMode wrapMode = WrapMode.Once;
	public AnimationBlendMode blendMode = AnimationBlendMode.Blend;
	/// <summary>
	/// Copied onto AnimationState.layer by initAnimationData and playMyAnimation; StopAniLayer also
	/// restores it after disabling a state.
	/// </summary>
	public int layer = -1;
	public float weight = 1f;
	public bool addMixing = false;
	/// <summary>
	/// Indices into ModelAnimation.mixTFS, read only when addMixing is true; indices at or past
	/// mixTFS.Length are skipped.
	/// </summary>
	public int[] tfsIndex = null;
	/// <summary>
	/// Cross-fade length that playMyAnimation uses unless a pending fade from Play applies.
	/// </summary>
	public float fadeTime = 0.0f;

    /// <summary>
    /// Copies each argument into its field; tfs_Index is kept as the same array reference, not
    /// copied.
    /// </summary>
    public MyAnimation(string clip_Name,WrapMode wrap_mode,AnimationBlendMode blend_mode,int _layer,float _weight, string sync_Name,bool add_Mixing,int[] tfs_Index,float fade_Time)
    {
        this.clipName = clip_Name;
        this.wrapMode = wrap_mode;
        this.blendMode = blend_mode;
        this.layer = _layer;
        this.weight = _weight;
        this.syncName = sync_Name;
        this.addMixing = add_Mixing;
        this.tfsIndex = tfs_Index;
        this.fadeTime = fade_Time;
    }
}

[Serializable]
public class CloseAnimation
{
	public string name = "";
	public float time = 0.0f;
	public CloseAnimation(string _name,float _time)
	{
		name = _name;
		time = _time;
	}
}
#endregion

[Serializable]
public class ModelAnimation: ModelAnimationBase
{
    #region var var
	/// <summary>
	/// Bones that initAnimationData may attach as mixing transforms, chosen through each entry's
	/// tfsIndex.
	/// </summary>
	public Transform[] mixTFS = null;

	public MyAnimation[] myAnimation = null;
	/// <summary>
	/// First-in, first-out queue of clip names waiting to start; Play appends to it, and Update
	/// removes the front entry and plays it.
	/// </summary>
	private List<string> savePlayAniArray = new List<string>();
    /// <summary>
    /// Real-time moment after which Update may take the next name. Starting at 0 makes the first
    /// dequeue immediate.
    /// </summary>
    private float times = 0.0f;

    /// <summary>
    /// Names from the most recent Play call: aniName is the raw comma-separated string and aniList
    /// holds the split names. It starts with one empty entry.
    /// </summary>
    public PlayAnimation savePlayAni = new PlayAnimation(string.Empty,new string[]{ string.Empty});
    private AnimationState saveAniState = null;

    /// <summary>
    /// Fade length passed to the last Play, where -1 means none is pending. playMyAnimation uses it
    /// on the first non-looping clip and resets it to -1.
    /// </summary>
    private float saveFadeTime = -1;
    /// <summary>
    /// Non-zero after a Play with add_crossfade_time above 0. Update uses it once to rewind a
    /// playing clip to time 0 when that clip's time reaches saveFadeTime.
    /// </summary>
    private int saveAddCrossFadeTime = 0;
    public float speed = 1.0f; 
    public string playName = "";
    public int animationDataIdx = -1;
	
	private Transform lookAtTarget = null;
	private bool isLookAtTarget = false;
	private float lookAtWeight = 1.0f;
	private List<string> saveCloseAniArray = new List<string>();
    #endregion


    public override void Start ()
    {
        // Animation-wide default; states configured by initAnimationData and playMyAnimation get
        // their own wrap mode.
        this.animation.wrapMode = WrapMode.Loop;
    }

    public override void Update()
    {
        if (isPlay == true)
        {
            // Each Play resets playTime to -0.02, so it measures the time since the last Play
            // call.
            playTime += Time.deltaTime;
        }

        if (savePlayAniArray.Count > 0)
		{
            // Limits the queue to one clip per 0.1 s of real time, whatever Time.timeScale is. For
            // example, Play("Run,Aim") starts Run on this frame and Aim about 0.1 s later.
            if (times < Time.realtimeSinceStartup)
            {
                times = Time.realtimeSinceStartup + 0.1f;
                //播放动画
                playMyAnimation(String.Empty + savePlayAniArray[0]);
                savePlayAniArray[0] = null;
				savePlayAniArray.RemoveAt(0);                
            }
		}
		else if (isPlay == true)
		{
			// Reached only once the queue is empty, so every clip from the last Play has started
			// before any is judged finished.
			int finishedCount = 0;
			for (int i = 0; i < savePlayAni.aniList.Length; i++) 
			{
				AnimationState nowAniState = this.animation[savePlayAni.aniList[i]];
				if(nowAniState != null)
				{
					// Non-looping clips finish when Unity disables the state or, as a fallback,
					// when playTime passes the longest clip length plus one second: with
					// playLength 2.0, above 3.0. Loop, PingPong and ClampForever states count as
					// finished at once.
					if(nowAniState.wrapMode == WrapMode.Clamp || nowAniState.wrapMode == WrapMode.Default || nowAniState.wrapMode == WrapMode.Once)
					{
						if(nowAniState.enabled == false)
						{
							finishedCount ++;
						}
						else 
						{
							if(playTime > playLength + 1.0f)
								finishedCount ++;
							// Applied once: on the first frame the clip's time reaches the stored
							// fade value, the clip restarts from 0 and the flag is cleared.
							if(saveAddCrossFadeTime > 0 && nowAniState.time >= saveFadeTime)
							{
								saveAddCrossFadeTime = 0;
								nowAniState.time = 0;
							}
						}
					}
					else
						finishedCount ++;
				}
			}
			// Once every clip is counted, playback ends and the hurt flag that blocks getCanHurt
			// is released.
			if(finishedCount == savePlayAni.aniList.Length)
			{
				isPlay = false;
				isHurt = false;
			}
		}
    }

    public override void setAnimatorDataIdx(int _idx)
    {
        animationDataIdx = _idx;
    }

    public override void initAnimationData(MyAnimation[] animator_datas)
    {
        myAnimation = animator_datas;
        // Entries whose clip is absent from the Animation are skipped. The others start disabled
        // until playMyAnimation enables them.
        for (int i = 0; i < myAnimation.Length;i++ )
        {
            AnimationState aniState = this.animation[myAnimation[i].clipName];
            if (aniState == null)
            {
                continue;
            }
            aniState.enabled = false;
            aniState.wrapMode = myAnimation[i].wrapMode;
            aniState.blendMode = myAnimation[i].blendMode;
            aniState.layer = myAnimation[i].layer;
            aniState.weight = myAnimation[i].weight;

			// Mixing transforms limit the clip to the given bones and their children. Indices at
			// or beyond mixTFS.Length and null slots are skipped.
			if(myAnimation[i].addMixing == true && mixTFS.Length > 0)
			{
				for(int j = 0; j < myAnimation[i].tfsIndex.Length;j ++)
				{
					if(myAnimation[i].tfsIndex[j] < mixTFS.Length && mixTFS[myAnimation[i].tfsIndex[j]] != null)
						aniState.AddMixingTransform(mixTFS[myAnimation[i].tfsIndex[j]]);
				}
			}
        }
    }

    public override void initAnimationData(MyAnimation[] animator_datas, int _idx)
    {
        initAnimationData(animator_datas);
        // Same setup as the one-argument form, then records which data set was applied.
        animationDataIdx = _idx;
    }

    public virtual void playMyAnimation(string name)
    {
		// Only the first entry with a matching clipName is played; a name with no entry does
		// nothing.
		for (int i = 0;i < myAnimation.Length;i++)
		{
			if(myAnimation[i].clipName == name)
			{
				AnimationState aniState = this.animation[myAnimation[i].clipName];
				aniState.enabled = true;
				aniState.wrapMode = myAnimation[i].wrapMode;
				aniState.blendMode = myAnimation[i].blendMode;
				aniState.layer = myAnimation[i].layer;
				aniState.weight = myAnimation[i].weight;
				//for sync two animation
				if(myAnimation[i].syncName != string.Empty && this.animation[myAnimation[i].syncName] != null)
				{
					// Starts the clip 0.03 s ahead of its sync clip's current time, so the two run
					// in step.
					aniState.time = this.animation[myAnimation[i].syncName].time +.03f;
				}

                // These two clip names mark a hurt reaction. isHurt stays set until Update sees
                // playback finish or Stop is called.
                if (name == "Hurt1" || name == "Hurt2")
                {
                    isHurt = true;
                }

                playName = name;
                // A fade from Play is used only for a non-looping clip and is cleared on use.
                // Looping clips keep their own fadeTime and leave the pending value for a later
                // clip.
                if (saveFadeTime != -1)
                {
                    if(aniState.wrapMode == WrapMode.Clamp || aniState.wrapMode == WrapMode.Once || aniState.wrapMode == WrapMode.Default)
                    {
                        this.animation.CrossFade(myAnimation[i].clipName, saveFadeTime);                        
                        saveFadeTime = -1;
                    }
                    else
                    {
                        this.animation.CrossFade(myAnimation[i].clipName, myAnimation[i].fadeTime);
                    }

                }
                else
                    this.animation.CrossFade(myAnimation[i].clipName, myAnimation[i].fadeTime);
				break;
			}
		}
    }

    public virtual void Stop()
    {
        // Stops every clip on the Animation, not only the configured ones, and clears the hurt
        // flag; isPlay is left unchanged.
        this.animation.Stop();
        isHurt = false;
    }

    public virtual void StopAni()
    {
        // Disables each configured state without touching the queue or isPlay.
        for (int j = 0;j < myAnimation.Length;j++)
        {
            AnimationState aniState = this.animation[myAnimation[j].clipName];
            if (aniState)
                    aniState.enabled = false;
        }
    }

    public virtual void StopAniLayer(int _layer)
    {
        bool isEnableAni = true;
        // Visits only enabled states. Those on the given layer are disabled and their layer is
        // reset to the configured value. For every enabled state with a sync clip, the sync clip
        // moves to this state's time, whether or not the state was on that layer.
        for (int j = 0;j < myAnimation.Length;j++)
        {
			AnimationState aniState = this.animation[myAnimation[j].clipName];
			if(aniState != null && aniState.enabled == isEnableAni)
			{
				if(aniState.layer == _layer)
				{  
					aniState.enabled = false;
					aniState.layer = myAnimation[j].layer;
				}
				if(myAnimation[j].syncName != string.Empty)
                {
                    AnimationState aniStates = this.animation[myAnimation[j].syncName];
                    if (aniStates != null)
					    this.animation[myAnimation[j].syncName].time = aniState.time;
                }
			}
        }
    }

    /// <summary>
    /// Has no effect in this class.
    /// </summary>
    public virtual void StopHighAniLayer(int _layer)
    {
    }

    public override void Play (string _name,object _obj,float _speed,bool _auto_close)
    {      
        // Ignores _obj and _auto_close and plays with no pending fade (-1) and no rewind (0).
        this.Play(_name,-1,0,_speed);
    }

    public override void Play(string name)
    {
        this.Play(name, -1, 0, speed);
    }

    public virtual void Play (string name, float fadetime)
    {
        // The fadetime argument is not forwarded; -1 is passed, so each clip uses its own
        // fadeTime.
        this.Play(name, -1, 0, speed);
    }

	public virtual void Play (string name, float fadetime,int add_crossfade_time)
    {
        this.Play(name, fadetime, add_crossfade_time, speed);
    }

    private bool initAnimation = false;
	public virtual void Play (string name, float fadetime,int add_crossfade_time,float _speed)
    {
        // On the first Play, every configured state is disabled, so nothing left enabled from
        // setup keeps running.
        if (!initAnimation)
        {
            initAnimation = true;
            StopAni();
        }

		if(name == string.Empty)
			return;
        
		saveFadeTime = fadetime;
		saveAddCrossFadeTime = add_crossfade_time;
		speed = _speed;
        // Slightly negative, so the timer reads about zero after the next Update adds its frame
        // time.
        this.playTime = -0.02f;

		// Splits the names into one clip per index; index i is compared with the same index of the
		// previous call.
		string[] playAni = name.Split(","[0]);
        float cntLength = 0;
        int i = 0;
        for (; i < playAni.Length; i++)
        {
			AnimationState aniState = this.animation[playAni[i]];
			if(aniState == null)
				continue;

            // When a clip sits at the same index as last time, looping kinds only take the new
            // speed, and a non-looping clip that is still enabled is left running. In both cases
            // the clip is not queued again.
            if (savePlayAni.aniName != string.Empty && i < savePlayAni.aniList.Length)
            {
                if (savePlayAni.aniList[i] == playAni[i])
                {
                    if (aniState != null)
                    {
                        if (aniState.wrapMode == WrapMode.Loop || aniState.wrapMode == WrapMode.ClampForever || aniState.wrapMode == WrapMode.PingPong)
                        {
                            //播放重复动作
							aniState.speed = speed;
							continue;
                        }
                        else
                        {
                            if (aniState.enabled == true)
                            {
                                //正在播放相同的动作,忽略这次操作
								continue;
                            }
                            else if (saveAniState != null && saveAniState.name == playAni[i] && saveAniState.enabled == true)
                            {
                                //正在播放相同的动作,忽略这次操作
								continue;                            
                            }
                        }
                    }
                    else
                    {
                        if(UnityEngine.Debug.isDebugBuild)
                            Debug.LogError("Animation:"+playAni[i]+"is Empty!");
						continue;					
                    }
                }
                else
                {
					// When a different clip now holds this index and the old one is not enabled,
					// the old clip's first pending queue entry is dropped so it does not start
					// later.
					AnimationState stateInt = this.animation[savePlayAni.aniList[i]];
                    if(stateInt != null && stateInt.enabled == false)
                    {
                        for (int j = 0;j < savePlayAniArray.Count;j++)
                        {
							if(savePlayAniArray[j] == savePlayAni.aniList[i])
                            {
								savePlayAniArray.RemoveAt(j);
                                break;
                            }
                        }
                    }
                }
            }
            // playLength becomes the longest clip queued in this call: lengths 1.2 and 0.8 give
            // 1.2. Skipped clips don't count.
            if (cntLength < aniState.length)
                cntLength = aniState.length;

            aniState.speed = speed;
            savePlayAniArray.Add(playAni[i]);
            isPlay = true;
		}

        playLength = cntLength;

        // When this call has fewer names than the last, the clips at the extra indices are
        // stopped. For example, "A,B,C" followed by "X" stops B and C.
        if (i < savePlayAni.aniList.Length)
        {
            for (; i < savePlayAni.aniList.Length;i++ )
            {
                this.animation.Stop(savePlayAni.aniList[i]);
            }
        }
        // Recorded after the comparisons above, so the next call compares against this one.
        savePlayAni.aniName = name;
        savePlayAni.aniList = new string[playAni.Length];
        for (i = 0;i < playAni.Length;i++)
        {
            savePlayAni.aniList[i] = playAni[i];
        }
    }

	public override bool getPlaying()
	{
		return isPlay;
	}

    public override bool getCanHurt()
    {
        // True unless a hurt clip is playing.
        return !isHurt;
    }

	public override void SetLookAtTarget(Transform _lookAtTarget)
	{
	}

	public override void SetLookAtTarget(Transform _lookAtTarget,float _weight)
	{	
		// Stores the target and weight; the other two overloads do nothing here.
		lookAtTarget = _lookAtTarget;
		isLookAtTarget = true;
		lookAtWeight = _weight;
	}

	public override void SetLookAtTarget(bool is_enable)
	{	
	}

    public override void setSpeed(float _speed)
    {
        speed = _speed;
        // Applies to every configured state that exists, including states not playing. The value
        // is also kept for later Play calls.
        for (int j = 0; j < myAnimation.Length; j++)
        {
            AnimationState aniState = this.animation[myAnimation[j].clipName];
            if (aniState)
            {
                aniState.speed = speed;
            }
        }
    }

    public override void pausePlay()
    {
        // Pausing sets speed 0. Resuming always sets 1, not the speed in effect before the pause.
        setSpeed(0);
    }

    public override void resumePlay()
    {
        setSpeed(1);
    }
}


[Serializable]
public class ModelAnimationBase: MonoBehaviour
{
    #region var var var
    public float playLength = 0.0f;
    public float playLengthCnt = 0.0f;
    /// <summary>
    /// 是否正在播放被打动作,然后不能受伤
    /// </summary>
    public bool isHurt = false;
    /// <summary>
    /// 动画是否正在播放
    /// </summary>
    public bool isPlay = false;

    /// <summary>
    /// Seconds since the last Play in the derived class, advanced each Update while isPlay is set.
    /// </summary>
    public float playTime = 0.0f;

    /// <summary>
    /// 加载的模型速度
    /// </summary>
    public float loadSpeed = 1.0f;

    /// <summary>
    /// 是否需要切换左右手数据
    /// </summary>
    public int gunChangeHand = 0;

    /// <summary>
    /// 是否使用Animator动画系统
    /// </summary> 
    public bool isUseAnimator = false;
	
    #endregion

    public virtual void Awake()
    {
        // A ModelAnimator on the same GameObject turns the flag on; nothing here turns it off.
        ModelAnimator nguiAnimator = this.GetComponent<ModelAnimator>();
        if (nguiAnimator != null)
        {
            isUseAnimator = true;
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Play(string _name)
    {
    }

    public virtual void Play(string _name, object _obj)
    {
    }

    public virtual void Play(string _name, object _obj, bool _auto_close)
    {
    }

    public virtual void Play(string _name, object _obj, float _speed, bool _auto_close)
    {
    }

    public virtual void setSpeed(float _speed)
    {
    }

    public virtual void pausePlay()
    {
    }

    public virtual void resumePlay()
    {
    }

    public virtual bool getPlaying()
    {
        return false;
    }

    public virtual void animatorBestPlay(string name)
    {
    }

    public virtual void SetLookAtTarget(Transform _lookAtTarget)
    {
    }

    public virtual void SetLookAtTarget(Transform _lookAtTarget, float _weight)
    {
    }

    public virtual void SetLookAtTarget(bool is_enable)
    {
    }

    public virtual void setCullingModeAlways()
    {
    }

    public virtual void initAnimatorData(MyAnimatorListSet[] animator_datas)
    { }

    public virtual void initAnimatorData(MyAnimatorListSet[] animator_datas, int _idx)
    { }

    public virtual void initAnimationData(MyAnimation[] animator_datas)
    { }

    public virtual void initAnimationData(MyAnimation[] animator_datas, int _idx)
    { }

    public virtual void setController(RuntimeAnimatorController _controller)
    { }

    public virtual RuntimeAnimatorController getController()
    {
        return null;
    }

    public virtual void setAnimatorEnabled(bool isenabled)
    { }

    public virtual void initGunChangeHandData()
    { }

    public virtual void setAnimatorDataIdx(int _idx)
    { }

    public virtual bool getCanHurt()
    {
        return false;
    }

    public virtual void resetData()
    { }

    // The members below are the Animator's (ModelAnimator); the legacy ModelAnimation has nothing to do
    // for them, except the speed, which it takes through setSpeed.
    public virtual void OnEnable()
    { }

    public virtual void init()
    { }

    public virtual void FixedUpdate()
    { }

    public virtual void OnAnimatorIK(int layerIndex)
    { }

    public virtual void setAnimatorLayerWeight(float _wn)
    { }

    public virtual int getAnimatorDataIdx()
    {
        return 0;
    }

    /// <summary>
    /// Capitalized form that forwards to setSpeed, so any override of setSpeed also changes what
    /// this does.
    /// </summary>
    public virtual void SetSpeed(float _speed)
    {
        setSpeed(_speed);
    }

    public virtual void SetReloadSpeed(float _speed)
    { }

    public virtual void SetLoadSpeed(float _speed)
    { }

    public virtual bool AddStateArray(string _name, bool _auto_close, bool _is_true)
    {
        return false;
    }

    public virtual void setCullingModeBased()
    { }

    public virtual void initAllParameters()
    { }

    public virtual void setGunChangeLeftHand()
    { }

    public virtual void setGunChangeRightHand()
    { }

    public virtual bool getCanFire()
    {
        return true;
    }

    public virtual bool getCanThrowGrenade()
    {
        return true;
    }

    public virtual void Main()
    {
    }

}


#region new
[Serializable]
public class CloseData
{
	public string name = "";
	public int cnt = 0;
	public CloseData(string _name,int _cnt)
	{
		name = _name;
		cnt = _cnt;
	}
}

[Serializable]
public class NeedCloseData
{
	public string name = "";
	public int layer = 0;
	public string[] interName = new string[1];
	public NeedCloseData(string _name,int _layer,string[] _intName)
	{
		name = _name;
		layer = _layer;
		interName = _intName;
	}
}

[Serializable]
public class MyAnimatorState
{
	public string name = "";
	public int layer = -1;
	public float cnt = 0.0f;
	public MyAnimatorState(string _name,int _layer)
	{
		name = _name;
		layer = _layer;
		cnt = 0;
	}
}

[Serializable]
public class MyAnimatorListSet{
	public string name = "";

	public int layer = 0;
	public bool interrupt = false;
    public bool oneTime = false;
    public string[] interParamName = new string[1]; 
	public string[] interName = new string[1];
	public string[] stateName = new string[1];
	public MyAnimatorListSet(string _name,int _layer,bool _interrupt,bool _oneTime,string[] _interParamName,string[] _intName,string[] _stateName )
	{
		name = _name;
		layer = _layer;
		interrupt = _interrupt;
        oneTime = _oneTime;
		interName = _intName;
		stateName = _stateName;
        interParamName = _interParamName;
	}
}

[Serializable]
public class MyAnimatorListSets
{
	public MyAnimatorListSet[] animatorData;
    public MyAnimatorListSets(MyAnimatorListSet[] _data)
	{
		animatorData = _data;
	}
}
#endregion
