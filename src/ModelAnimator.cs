/*
 * Drives a Unity Animator from named commands. Play routes each value by its runtime type, and for
 * true bools AddStateArray looks the name up in myAnimationList, queues the expected state names
 * per layer and schedules the bool to be switched back off. Update counts those scheduled resets
 * down once per frame and writes false when they expire. FixedUpdate compares each layer's current
 * state with the head of its queue, sums the expected play length and decides when a one-shot
 * action on a layer has finished, which feeds isPlay, isHurt, playLength and the getCan queries.
 * init must run before any queue is touched, because every per-layer array is sized from
 * animator.layerCount there; Start and AddStateArray call it when needed.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ModelAnimator : ModelAnimationBase {
	
	public MyAnimatorListSet[] myAnimationList;
	public int animatorDataIdx;

	public float speed;
	public float reloadSpeed;
	
	[HideInInspector]
	public Animator animator;
	
    /// <summary>
    /// Pending resets for bool parameters: each CloseData holds a name and a frame count that
    /// Update decrements, writing false once it reaches zero.
    /// </summary>
    private Array saveCloseStateArray;
    /// <summary>
    /// One queue per layer of MyAnimatorState entries still expected to appear; FixedUpdate only
    /// ever examines index 0.
    /// </summary>
    private Array[] saveNowStateArray;
    /// <summary>
    /// Per layer, whether the last command queued there may be cut short by a new one;
    /// AddStateArray reads it before overwriting it.
    /// </summary>
    private bool[] isInterrupt;
    /// <summary>
    /// Per-layer expected duration of the current one-shot action, summed from the lengths of the
    /// states matched so far.
    /// </summary>
    private float[] saveStateLength;
    /// <summary>
    /// Per-layer time since the action started, scaled by animator.speed and compared with
    /// saveStateLength to end the action.
    /// </summary>
    private float[] saveStateLengthCnt;
    /// <summary>
    /// True while a non-hurt one-shot action runs on the layer; layer 1 drives getCanFire.
    /// </summary>
    private bool[] saveStatePlay;
    private float[] saveStatePlayTime;
    /// <summary>
    /// Set for every one-shot command and cleared near its end; layer 1 drives getCanThrowGrenade.
    /// </summary>
    private bool[] saveStatePlayThrowGrenade;
    /// <summary>
    /// Set only by Hurt1 or Hurt2; layer 2 drives getCanHurt.
    /// </summary>
    private bool[] saveStateHurt;
    /// <summary>
    /// Transition tracking per layer: 0 means none seen, 1 a transition is in progress, and 2 it
    /// has finished, which closes the action.
    /// </summary>
    private int[] getTransitionInfoState;
    public string[] nowAnimatorName;

    /// <summary>
    /// Held commands that are interruptible but not one-shot; they are switched off when a later
    /// command on the same layer matches one of their interName entries.
    /// </summary>
    private Array saveNeedCloseArray;
    /// <summary>
    /// Player-only resets with a long countdown, removed early by FixedUpdate as soon as the
    /// matching state is entered.
    /// </summary>
    private Array completeNeedCloseArray;

	private Transform lookAtTarget;

	private bool isLookAtTarget;
	private float lookAtWeight;

	/// <summary>
	/// The State fields give the ramp direction: 1 toward 1, -1 toward 0, and 0 idle. The Cnt
	/// fields hold the current blend value.
	/// </summary>
	private int giddyState;
	private float giddyCnt;

	private int runState;
	private float runCnt;

	/// <summary>
	/// A value of -1 means no loop is counted; otherwise it is the number of full loopLength
	/// periods since a looping state was matched.
	/// </summary>
	private int shotgunLoopCnt;
	private float loopLength;
	private float loopLengthCnt;

    public bool onGUIDebug;

    public ModelBodyAnimator bodyScript;

    /// <summary>
    /// Seconds during which FixedUpdate keeps issuing Shot whenever layer 1 is in the shotgun
    /// reload state.
    /// </summary>
    public float shotgunFireTime;

    private bool isInit;


    /// <summary>
    /// Field defaults. An index of -1 means no animation data is selected, so Play will not try to
    /// load a list for it.
    /// </summary>
    public ModelAnimator(){
        animatorDataIdx = -1;
        reloadSpeed = 1f;

        saveCloseStateArray = new Array();

        saveNeedCloseArray = new Array();
        completeNeedCloseArray = new Array();

        lookAtWeight = 1.0f;

        shotgunLoopCnt = -1;
    }
	
	/// <summary>
	/// Caches the Animator here so that OnEnable, which Unity runs after Awake, can set layer
	/// weights.
	/// </summary>
	public override void Awake() {
        base.Awake();
		
		animator = GetComponent< Animator >();

        if((animator==null) && Debug.isDebugBuild)
            Debug.LogError(" *** animator is Empty!");

        if(!bodyScript){
            bodyScript = GetComponent< ModelBodyAnimator >();
        }

	}

    /// <summary>
    /// Copies the animator's speed after init so the speed field starts equal to it.
    /// </summary>
    public override void Start(){
        if(!isInit)
        init();

        speed = animator.speed;
    }

    /// <summary>
    /// Each enable restores full layer weights and, for the player model only, wipes every queue
    /// and flag through resetData.
    /// </summary>
    public override void OnEnable(){
		setAnimatorLayerWeight(1);

        if(!bodyScript){
            bodyScript = GetComponent< ModelBodyAnimator >();
        }

        if(bodyScript.isPlayer)
        resetData();
    }

	
	/// <summary>
	/// Sizes every per-layer array to animator.layerCount and gives each layer an empty queue. With
	/// zero layers the arrays are empty and FixedUpdate's per-layer loop does nothing.
	/// </summary>
	public override void init () {

		isInit = true;

		if(animator==null)
        animator = GetComponent< Animator >();
		
		if(animator.layerCount==0)
            Debug.LogError(name+"-> *** animator.layerCount is 0 !");
		
		isInterrupt = new bool[animator.layerCount];
		saveNowStateArray = new Array[animator.layerCount];
		saveStateLength = new float[animator.layerCount];
		saveStateLengthCnt = new float[animator.layerCount];
		saveStatePlay = new bool[animator.layerCount];
		saveStateHurt = new bool[animator.layerCount]; //피격시 따로 관리함.
		nowAnimatorName = new string[animator.layerCount]; // 레이어에 맞는 현재 애니메이션 상태명. 죽음 상태같은거 구하기위해 
		saveStatePlayTime = new float[animator.layerCount];
		getTransitionInfoState = new int[animator.layerCount];
		saveStatePlayThrowGrenade = new bool[animator.layerCount];


        for(int k=0;k<animator.layerCount;++k){
			animator.SetLayerWeight(k,1);

            saveNowStateArray[k] = new Array();
		}
	}
	
	
	/// <summary>
	/// Counts pending resets down by one per frame, so a count of 3 clears the bool on the third
	/// Update after it was queued.
	/// </summary>
	public override void Update () {
		
		for(int i=0;i<saveCloseStateArray.length;++i){
			CloseData close_data = (CloseData)saveCloseStateArray[i];
			
			if((close_data.cnt-=1)<=0){
				animator.SetBool(string.Empty+close_data.name,false);
				saveCloseStateArray[i] = null;
				// The i-- keeps the loop on the same index after RemoveAt shifts the next entry
				// into it.
				saveCloseStateArray.RemoveAt(i--);
			}
		}

        if(completeNeedCloseArray.length>0){
            for(int i=0;i<completeNeedCloseArray.length;++i){
                CloseData close_data = (CloseData)completeNeedCloseArray[i];

                if((close_data.cnt-=1)<=0){

                    if(Debug.isDebugBuild)
                        Debug.Log("  ******  completeNeedCloseArray SetBool  close_data.name : "+close_data.name);

                    animator.SetBool(string.Empty+close_data.name,false);
                    completeNeedCloseArray[i] = null;
                    completeNeedCloseArray.RemoveAt(i--);
                }
            }
        }
	}


    /// <summary>
    /// For each layer, advances the head of the state queue and then decides whether the layer's
    /// one-shot action has ended. The results are folded into playLength, playLengthCnt, isPlay and
    /// isHurt before the shotgun, giddy and run ramps are stepped.
    /// </summary>
    public override void FixedUpdate() {

        bool BoolVal = true;
        int i = 0;
        int j = 0;
        bool is_play = false;
        AnimatorStateInfo animatorStateInfo;
        AnimatorTransitionInfo animatorTransitionInfo;


        // Recomputed from scratch every step as the maxima over the layers below.
        playLength = 0;
        playLengthCnt = 0;

        for(j=0;j<saveNowStateArray.Length;++j){

            if(saveNowStateArray[j].length>0){
                MyAnimatorState info = (MyAnimatorState)saveNowStateArray[j][0];

                info.cnt += Time.deltaTime*animator.speed;

                animatorStateInfo = animator.GetCurrentAnimatorStateInfo(info.layer);

                // A queued name may list alternatives separated by '|'; a match on any one of them
                // counts.
                string[] name_arr = info.name.Split("|"[0]);
                bool is_find = false;

                for(i=0;i<name_arr.Length;++i){
                    if(animatorStateInfo.IsName(name_arr[i])){
                        string[] _arr = null;
                        if(bodyScript && bodyScript.isPlayer){
                            // The part after the first '.' is the state name without its layer
                            // prefix. A match on Reload, Reload Shotgun or Load tells the player's
                            // weapon that the action is under way.
                            _arr = name_arr[i].Split("."[0]);

                            if(_arr.Length>1){
                                if(_arr[1] == "Reload" || _arr[1] == "Reload Shotgun")
                                { bodyScript.weaponReload();
                                } else if(_arr[1] == "Load"){
                                    bodyScript.weaponLoad();
                                }

                                // Entering the state ends the long completeNeedClose countdown
                                // early and resets the bool at once; only the first entry with
                                // that name is removed.
                                if(completeNeedCloseArray.length>0){
                                    for(int c=0;c<completeNeedCloseArray.length;++c){
                                        CloseData close_data = (CloseData)completeNeedCloseArray[c];

                                        if(close_data.name == _arr[1]){
                                            animator.SetBool(string.Empty+close_data.name,false);
                                            completeNeedCloseArray[c] = null;
                                            completeNeedCloseArray.RemoveAt(c);
                                            break;
                                        }
                                    }
                                }


                            }
                        }

                        is_find = true;
                        info.cnt = -1;
                        break;
                    }
                }
                
                // When the state is found, its length is added to the expected duration. If more
                // states are queued, the whole length is added. For the last one, the time already
                // spent (playTime - saveStatePlayTime) is subtracted, so a length of 1.0 found
                // after 0.2 adds 0.8.
                if(is_find){
                    if(saveNowStateArray[j].length>1){
                        saveStateLength[j] += animatorStateInfo.length;
                        saveStatePlayTime[info.layer] = saveStateLength[j]-(playTime-saveStatePlayTime[info.layer]);
                    }else
                        saveStateLength[j] += animatorStateInfo.length-(playTime-saveStatePlayTime[info.layer]);
                    
                    saveNowStateArray[j][0] = null;
                    saveNowStateArray[j].RemoveAt(0);
                    getTransitionInfoState[j] = 0;

                    // A looping state starts the counter that tallies full cycles of its length.
                    if(animatorStateInfo.loop){
                        shotgunLoopCnt = 0;
                        loopLength = animatorStateInfo.length;
                        loopLengthCnt = 0;
                    }

                }else if(((info.cnt>0.7f && saveStateLength[j]<=0)) || 
                    ((info.cnt>saveStateLength[j]+0.7f))){
                    saveNowStateArray[j][0] = null;
                    saveNowStateArray[j].RemoveAt(0);
                    saveStatePlay[j] = false;
                    saveStatePlayThrowGrenade[j] = false;

                    if(saveStateHurt[j] == BoolVal){
                        isHurt = false;
                        saveStateHurt[j] = false;
                    }
                    saveStateLengthCnt[j] = 0;
                    saveStateLength[j] = 0;
                    getTransitionInfoState[j] = 0;
                }
            }

            // The ending check only starts within 0.1 of the expected length and once the queue is
            // empty. With a length of 1.2, checks start at 1.1, and with no transition seen the
            // action closes after 1.3.
            if(saveStatePlay[j] || saveStateHurt[j]){
                is_play = true;

                saveStateLengthCnt[j] += Time.deltaTime*animator.speed;

                if(   (saveStateLengthCnt[j]>saveStateLength[j]-0.1f) &&
                    saveNowStateArray[j].length==0){

                    bool _is_close = false;
                    if((saveStateLengthCnt[j]>saveStateLength[j]+0.1f) && 
                        getTransitionInfoState[j]==0)
                        _is_close = true;

                    // A transition leaving the state closes the action when it completes, that is
                    // when normalizedTime returns to 0 after being nonzero. This can happen before
                    // the 0.1 grace runs out.
                    animatorTransitionInfo = animator.GetAnimatorTransitionInfo(j);

                    if(animatorTransitionInfo.normalizedTime!=0){
                        if(getTransitionInfoState[j]==0)
                            getTransitionInfoState[j] = 1;
                    }else if(getTransitionInfoState[j]==1 && animatorTransitionInfo.normalizedTime==0){
                        getTransitionInfoState[j] = 2;
                        _is_close = true;
                    }

                    // The grenade flag clears as soon as the expected length is passed, even while
                    // the play flag still waits for the close.
                    if(   (saveStateLengthCnt[j]>saveStateLength[j]) ||
                        _is_close ){

                        saveStatePlayThrowGrenade[j] = false;

                    }
                    if(_is_close){
                        saveStatePlay[j] = false;
                        if(saveStateHurt[j] == BoolVal){
                            isHurt = false;
                            saveStateHurt[j] = false;
                        }
                        saveStateLengthCnt[j] = 0;
                    }
                }
            }

            // Only layers still playing contribute to playLength, while playLengthCnt takes every
            // layer's counter.
            if(saveStateLength[j] > playLength && saveStatePlay[j])
                playLength = saveStateLength[j];

            if(saveStateLengthCnt[j] > playLengthCnt)
                playLengthCnt = saveStateLengthCnt[j];
        }
                   
        // playTime only advances while some layer is busy. With all layers idle, the hurt state is
        // cleared too.
        if(is_play){
            playTime += Time.deltaTime*animator.speed;
            isPlay = true;
        }else{
            isHurt = false;
            isPlay = false;
        }


        if(shotgunLoopCnt>=0){
            loopLengthCnt += Time.deltaTime*animator.speed;

            // Counts one loop each time the counter passes loopLength. The counter restarts at 0,
            // so any fraction over the length is dropped.
            if(loopLengthCnt > loopLength){
                shotgunLoopCnt++;
                loopLengthCnt = 0;
            }
        }

        // While the fire window lasts, Play("Shot") is issued on every fixed step in which layer 1
        // is in the shotgun reload state.
        if(animatorDataIdx == AnimatorData.Shotgun && shotgunFireTime>0){
            shotgunFireTime -= Time.deltaTime;
            
            if(animator){
                if(animator.GetCurrentAnimatorStateInfo(1).nameHash == Animator.StringToHash("Reload load Shotgun.Reload Shotgun")){
                        Play("Shot");
                }
            }
        }

		// Continues a giddy ramp at 3 units per second scaled by animator.speed. Play's nudge only
		// reaches the animator, not giddyCnt, so from 0 the field reaches 1 in about a third of a
		// second at speed 1. The value can pass 1 or 0 by one step, because the bound is checked
		// before adding.
		if(animatorDataIdx != AnimatorData.Animal){
			if(giddyState != 0){
				if(giddyState==1){
					if(giddyCnt<1){
						giddyCnt += Time.deltaTime*animator.speed*3;
						animator.SetFloat("Giddy",giddyCnt);	
					}
				}else{
					if(giddyCnt>0){
						giddyCnt -= Time.deltaTime*animator.speed*3;
						animator.SetFloat("Giddy",giddyCnt);	
					}
				}
			}
		}


		// The same ramp for Run, used only by hostage and animal data.
		if(animatorDataIdx == AnimatorData.Hostage || animatorDataIdx == AnimatorData.Animal){
			if(runState != 0){
				if(runState==1){
					if(runCnt<1){
						runCnt += Time.deltaTime*animator.speed*3;
						animator.SetFloat("Run",runCnt);	
					}
				}else{
					if(runCnt>0){
						runCnt -= Time.deltaTime*animator.speed*3;
						animator.SetFloat("Run",runCnt);	
					}
				}
			}
		}
	}

	/// <summary>
	/// Aims toward the target with the stored overall weight, fixed body and head weights of 0.5,
	/// eyes at 1 and a clamp of 0.5.
	/// </summary>
	public override void OnAnimatorIK(int layerIndex){

		if(animator && isLookAtTarget && lookAtTarget!=null){
			animator.SetLookAtWeight(lookAtWeight,0.5f,0.5f,1,0.5f);
			animator.SetLookAtPosition(lookAtTarget.position);
		}
	}


#region public Methods

    public override void initAnimatorData(MyAnimatorListSet[] animator_datas) {

		myAnimationList = animator_datas;
	}
	
	
    /// <summary>
    /// Sets the list first, then the index it belongs to. Play reloads from AnimatorData by this
    /// index only when the list is empty.
    /// </summary>
    public override void initAnimatorData (MyAnimatorListSet[] animator_datas, int _idx) {
        initAnimatorData(animator_datas);
		animatorDataIdx = _idx;
	}
	
    public override void setAnimatorLayerWeight(float _wn){
        for(int i=0;i<animator.layerCount;++i)
            animator.SetLayerWeight(i,_wn);
    }

    /// <summary>
    /// Swapping controllers resets layer weights to 1 and, for the player, resets all tracking
    /// state.
    /// </summary>
    public override void setController(RuntimeAnimatorController _controller){

        if(!animator)
            animator = GetComponent< Animator >();
    
        animator.runtimeAnimatorController = _controller;

        setAnimatorLayerWeight(1);

        if(!bodyScript){
            bodyScript = GetComponent< ModelBodyAnimator >();
        }

        if(bodyScript.isPlayer)
            resetData();
    }

    public override RuntimeAnimatorController getController(){
        if(!animator)
            animator = GetComponent< Animator >();
        
        return animator.runtimeAnimatorController;
    }

    public override void setAnimatorDataIdx(int _idx){
    	animatorDataIdx = _idx;
    }

    public override int getAnimatorDataIdx(){
    	return animatorDataIdx;
    }

	public override void SetLookAtTarget(Transform _lookAtTarget){
		SetLookAtTarget(_lookAtTarget,1.0f);
	}

	public override void SetLookAtTarget(Transform _lookAtTarget,float _weight){
		lookAtTarget = _lookAtTarget;
		isLookAtTarget = true;
		lookAtWeight = _weight;
	}

    /// <summary>
    /// Only toggles the flag and the overall weight; the target and stored weight set earlier are
    /// kept.
    /// </summary>
    public override void SetLookAtTarget(bool is_enable){
		isLookAtTarget = is_enable;

		if(!is_enable)
			animator.SetLookAtWeight(0.0f);
		else 
			animator.SetLookAtWeight(1.0f);
	}

    public override void SetSpeed(float _speed){
		animator.speed = _speed;
		speed = _speed;
	}

    /// <summary>
    /// Mathf.Lerp clamps reloadSpeed to 0..1. A value of 0 gives the base reload time from
    /// AnimatorData, 1 the max time and 0.5 the midpoint; that time is then handed to the weapon.
    /// </summary>
    public override void SetReloadSpeed(float _speed){
		reloadSpeed = _speed;

        if(Debug.isDebugBuild)
            Debug.Log( " SetReloadSpeed - animator "+animator );

		animator.SetFloat("Reload Speed", reloadSpeed);

		float time = Mathf.Lerp(AnimatorData.getTimeReload(getAnimatorDataIdx()),AnimatorData.getTimeReloadMax(getAnimatorDataIdx()),reloadSpeed);
		
		bodyScript.weaponSetReloadTime(time);
	}

    /// <summary>
    /// The same scheme as SetReloadSpeed for the load action, storing into the inherited loadSpeed.
    /// </summary>
    public override void SetLoadSpeed(float _speed){
		loadSpeed = _speed;
		
		animator.SetFloat("Load Speed", loadSpeed);

		float time = Mathf.Lerp(AnimatorData.getTimeLoad(getAnimatorDataIdx()),AnimatorData.getTimeLoadMax(getAnimatorDataIdx()),loadSpeed);
		
		bodyScript.weaponSetLoadTime(time);
	}


    /// <summary>
    /// A bool true with auto close and speed 1.
    /// </summary>
    public override void Play (string _name) {
        Play(_name, true, 1.0f, true);
	}

    public override void Play (string _name, System.Object _obj) { 
        Play(_name, _obj, 1.0f, true);
	}
	
    public override void Play (string _name, System.Object _obj, bool _auto_close) { 
        Play(_name,_obj,1.0f,_auto_close);
	}
	
    /// <summary>
    /// Every call with an animator present writes _speed into animator.speed, so a speed set
    /// through SetSpeed holds only until the next Play. A value of any type other than bool, int,
    /// float or Vector3 only changes the speed.
    /// </summary>
    public override void Play (string _name, System.Object _obj, float _speed, bool _auto_close) { 

        bool _isTrue = true;

        if(myAnimationList.Length==0 && animatorDataIdx!=-1)
            initAnimatorData(AnimatorData.getAnimatorData(animatorDataIdx));

        if(animator){
			
            int i = 0;
			// 파라미터 체크
			if(_obj.GetType()==typeof(bool)){
				
				bool b = (bool)_obj;
				
                // Only a true bool goes through AddStateArray; false is written straight to the
                // animator with no bookkeeping.
                if(b==_isTrue){
					if(!AddStateArray(_name,_auto_close,b)){
						return;
					}
				}
                    
                // Hurt names raise isHurt for both true and false values; FixedUpdate or resetData
                // lowers it again.
                if(_name == "Hurt1" || _name == "Hurt2"){
                    isHurt = true;
                }

				animator.SetBool(_name, b);

			}else if(_obj.GetType()==typeof(int)){
				
				int b = (int)_obj;
				
				animator.SetInteger(_name, b);
				
			}else if(_obj.GetType()==typeof(float)){

				float b = (float)_obj;

				// Giddy ignores the exact value: above 0.9 starts a ramp up and anything else a
				// ramp down. The parameter is nudged by 0.2 at once, but giddyCnt keeps the value
				// read before the nudge, so FixedUpdate's ramp continues from there.
				if(_name == "Giddy"){

					if(animatorDataIdx != AnimatorData.Animal){
						giddyCnt = animator.GetFloat(_name);

						if(b>0.9f){
							if(giddyCnt<1){
								giddyState = 1;
								animator.SetFloat(_name,giddyCnt+0.2f);	
							}
						}else{
							if(giddyCnt>0){
								giddyState = -1;
								animator.SetFloat(_name,giddyCnt-0.2f);							
							}
						}
					}
				}else if(_name == "Run"){
					// Run works the same way with a 0.1 nudge, and only for hostage and animal
					// data.
					if(animatorDataIdx == AnimatorData.Hostage || animatorDataIdx == AnimatorData.Animal){
						runCnt = animator.GetFloat(_name);

						if(b>0.9f){
							if(runCnt<1){
								runState = 1;
								animator.SetFloat(_name,runCnt+0.1f);	
							}
						}else{
							if(runCnt>0){
								runState = -1;
								animator.SetFloat(_name,runCnt-0.1f);							
							}
						}
					}
				}

			}else if(_obj.GetType()==typeof(Vector3)){

				Vector3 v = (Vector3)_obj;

				animator.SetVector(_name, v);
			}

			animator.speed = _speed;
		}
    }

    /// <summary>
    /// Jumps straight to a state by name, bypassing the parameters and all queue tracking.
    /// </summary>
    public override void animatorBestPlay(string name){
        animator.Play(name);
    }


    //call from Play()
    public override bool AddStateArray(string _name,bool _auto_close,bool _is_true){

		bool _isTrue = true;

		int i = 0;
		int j = 0;
		int k = 0;
        bool is_other_wait_stack = false;

        if(!isInit)
            init();


        // Only the first myAnimationList entry with this name is used; with no match nothing
        // changes. Every path returns true, including a repeat of a held command.
        for(i=0;i<myAnimationList.Length;++i){
			if(myAnimationList[i].name == _name){

                // Any command other than a hurt stops the shotgun loop counter.
                if(_name != "Hurt1" && _name != "Hurt2"){
				    shotgunLoopCnt = -1;
				    loopLength = 0;
				}

				// Walks the held commands on the same layer. Repeating a held command's name stops
				// here and leaves everything as it is; otherwise a held command whose interName
				// list has an empty entry or this name is reset on the next Update.
				for(j=0;j<saveNeedCloseArray.length;++j){
					NeedCloseData need_close_data = (NeedCloseData)saveNeedCloseArray[j];
					
					if(need_close_data.layer == myAnimationList[i].layer){
						// 현재 명령어가 리스트에 있는 명령어와 이름이 같다 
                        if(_name == need_close_data.name){
                            is_other_wait_stack = true;
							break;
						}
						
						bool is_need_close = false;
						
                        // 명령어 리스트명과 추가중인 명령어명을 비교해서 Close 여부 체크
						for(k=0;k<need_close_data.interName.Length;++k){
							if(need_close_data.interName[k] == string.Empty || 
								need_close_data.interName[k] == _name){
								is_need_close = true;
								break;
							}
						}

						// 닫아야 하면 saveNeedCloseArray에서 삭제. 애니메이션 파라미터 초기화
						if(is_need_close){
							saveCloseStateArray.Add(new CloseData(need_close_data.name,1));							
							saveNeedCloseArray[j] = null;
							// The j-- rechecks the index that RemoveAt shifted down.
							saveNeedCloseArray.RemoveAt(j--);
						}
					}
				}
				
                if(is_other_wait_stack){ 
					break;
                }else{
				
					// 상태명으로 실행하는 애니메이션
                    bool is_reload_speed_change = false;
					if(!string.Empty.Equals(myAnimationList[i].stateName)){

						// While a layer is already busy (isPlay), each named interrupt parameter
						// is pulsed true for one frame.
						for(j=0;j<myAnimationList[i].interParamName.Length;++j){
							if(myAnimationList[i].interParamName[j] != string.Empty && isPlay){
								animator.SetBool(myAnimationList[i].interParamName[j],true);  
                                saveCloseStateArray.Add(new CloseData(myAnimationList[i].interParamName[j],1));                              
                            }
						}
						
                        int layer = myAnimationList[i].layer;

                        // A layer accepts the command when it is idle, or when its current
                        // one-shot was marked interruptible. Otherwise no states are queued, but
                        // the close scheduling below still runs.
                        if(!saveStatePlay[layer] || (isInterrupt[layer] && saveStatePlay[layer]) ){

                            // An interruptible layer drops its pending states, and an interrupted
                            // Reload gets a longer 20-frame reset below.
                            if(isInterrupt[layer]){
                                saveNowStateArray[layer].Clear();

                                if(_name == "Reload") is_reload_speed_change = true;
                            }
                            
                            nowAnimatorName[layer] = _name;

                            for(j=0;j<myAnimationList[i].stateName.Length;++j){
                                MyAnimatorState animator_state = new MyAnimatorState(myAnimationList[i].stateName[j],layer);

                                // The interrupt flag is taken from this entry, so the next command
                                // on the layer checks it.
                                isInterrupt[layer] = myAnimationList[i].interrupt;
                                
                                // One-shot entries queue every state name. Non-hurt ones start
                                // timing from a playTime of 0, while hurts set only the hurt flag
                                // and so do not block firing.
                                if(myAnimationList[i].oneTime){
                                    saveNowStateArray[layer].Add(animator_state);
                                    saveStatePlayThrowGrenade[layer] = true;

                                    if(myAnimationList[i].name == "Hurt1" || myAnimationList[i].name == "Hurt2" ){
                                        saveStateHurt[layer] = true;
                                    }else{
                                        saveStatePlay[layer] = true;
                                        
                                        saveStateLength[layer] = 0;
                                        saveStateLengthCnt[layer] = 0;

                                        playTime = 0;
                                        saveStatePlayTime[layer] = playTime;
                                        
                                        isPlay = true;

                                        // For Snipe and M60 data, Load sets gunChangeHand to 1,
                                        // the same value setGunChangeLeftHand writes.
                                        if(animatorDataIdx == AnimatorData.Snipe || animatorDataIdx == AnimatorData.M60){
                                            if(myAnimationList[i].name == "Load"){
                                                gunChangeHand = 1;
                                            }
                                        }
                                    }
                                }else{
                                    // A held, non-one-shot entry queues nothing and clears the
                                    // layer's timing, so FixedUpdate treats the layer as idle.
                                    isPlay = false;
                                    saveStatePlay[layer] = false;
                                    saveStatePlayThrowGrenade[layer] = false;

                                    saveStateLength[layer] = 0;
                                    saveStateLengthCnt[layer] = 0;
                                    saveStatePlayTime[layer] = playTime;
                                }
                            }
                        }
					}

					// Held interruptible entries are remembered until a later command closes them.
					if(!myAnimationList[i].oneTime && myAnimationList[i].interrupt){
                        NeedCloseData nd = new NeedCloseData(_name, myAnimationList[i].layer, myAnimationList[i].interName);
						
						saveNeedCloseArray.Add(nd);
					}
					
					// With auto close, the bool resets after 3 frames, or 20 for an interrupted
					// Reload. Without auto close, a player's one-shot waits up to 1200 frames or
					// until FixedUpdate sees its state.
					if(_auto_close && _is_true == _isTrue && myAnimationList[i].oneTime){
                        saveCloseStateArray.Add(new CloseData(_name, is_reload_speed_change ? 20 : 3));
                    }else if(!_auto_close && _is_true == _isTrue && myAnimationList[i].oneTime && bodyScript.isPlayer){
                        completeNeedCloseArray.Add(new CloseData(_name, 1200));
				    }

					break;
				}
			}
		}
		
		return true;
	}


    /// <summary>
    /// Keeps animating while off-screen; setCullingModeBased instead skips transform updates when
    /// culled.
    /// </summary>
    public override void setCullingModeAlways(){
        animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
    }

    public override void setCullingModeBased(){
        animator.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
    }

    public override void setAnimatorEnabled(bool isenabled){
        animator.enabled = isenabled;
    }

    /// <summary>
    /// Clears every parameter through initAllParameters, which also sets animator.speed to 1 via
    /// Play, then empties all queues and per-layer flags. The per-layer loop is skipped if init has
    /// not run. The player's reload and load speeds are written back afterwards.
    /// </summary>
    public override void resetData(){
        if(animator){
            initAllParameters();
        }

        initGunChangeHandData();

        isPlay = false;
        playTime = 0;
        playLength = 0;
        playLengthCnt = 0;
        isHurt = false;

        saveCloseStateArray.Clear();

        int i = 0;
        if(saveNowStateArray != null){
            for(i=0;i<saveNowStateArray.Length;++i){
                nowAnimatorName[i] = string.Empty;
                saveNowStateArray[i].Clear();
                saveStateLength[i] = 0;
                saveStateLengthCnt[i] = 0;
                saveStatePlay[i] = false;
                saveStatePlayTime[i] = 0;
                saveStateHurt[i] = false;
                isInterrupt[i] = false;
                getTransitionInfoState[i] = 0;
                saveStatePlayThrowGrenade[i] = false;
            }
        }

        saveNeedCloseArray.Clear();

        completeNeedCloseArray.Clear();

        giddyState = 0;
        giddyCnt = 0;

        runState = 0;
        runCnt = 0;

        shotgunLoopCnt = -1;
        loopLength = 0;
        loopLengthCnt = 0;

        if(bodyScript.isPlayer){
			animator.SetFloat("Reload Speed", reloadSpeed);
			animator.SetFloat("Load Speed", loadSpeed);
        }

        shotgunFireTime = 0;
    }

    /// <summary>
    /// Drives each listed parameter to off: bools to false, and the Giddy or Run float to 0
    /// depending on the data type. Because false bools bypass AddStateArray, no queue entries are
    /// created.
    /// </summary>
    public override void initAllParameters(){

		int i = 0;
		for(i=0;i<myAnimationList.Length;++i){
			
			if(animatorDataIdx != AnimatorData.Hostage && animatorDataIdx != AnimatorData.Animal){
				if(myAnimationList[i].name == "Giddy")
					Play(myAnimationList[i].name,0.0f,false);
				else
					Play(myAnimationList[i].name,false,false);
			}else if(animatorDataIdx == AnimatorData.Hostage || animatorDataIdx == AnimatorData.Animal){
				if(myAnimationList[i].name == "Run")
					Play(myAnimationList[i].name,0.0f,false);
                else
                    Play(myAnimationList[i].name,false,false);
			}
		}
	}


    /// <summary>
    /// Only Snipe and M60 data reset the hand state here; for other data gunChangeHand keeps its
    /// value.
    /// </summary>
    public override void initGunChangeHandData(){
		if(animatorDataIdx == AnimatorData.Snipe || animatorDataIdx == AnimatorData.M60){
			gunChangeHand=0;
        }
	}

    /// <summary>
    /// Left hand is 1 and right hand is 3; 0 comes from initGunChangeHandData.
    /// </summary>
    public override void setGunChangeLeftHand(){
		gunChangeHand=1;
	}

    public override void setGunChangeRightHand(){
		gunChangeHand=3;
	}


    /// <summary>
    /// Firing is blocked while layer 1 runs a non-hurt one-shot. Returns false before init or with
    /// fewer than two layers.
    /// </summary>
    public override bool getCanFire(){

		bool is_can_fire = false;

        if(isInit && saveStatePlay.Length>1)
            is_can_fire = !saveStatePlay[1];

		return is_can_fire;
	}

    /// <summary>
    /// Reads the layer 1 grenade flag, which clears slightly before the action itself ends. Returns
    /// false with fewer than two layers.
    /// </summary>
    public override bool getCanThrowGrenade(){
    	
		bool is_can_throw_grenade = false;

		if(saveStatePlayThrowGrenade.Length>1)
			is_can_throw_grenade = !saveStatePlayThrowGrenade[1];
		
		return is_can_throw_grenade;
	}

    /// <summary>
    /// True unless layer 2 is in a hurt. Returns false before init, and true when there are fewer
    /// than three layers.
    /// </summary>
    public override bool getCanHurt(){
		bool _bool = true;

		if(isInit){
			if(saveStateHurt.Length>2)
				_bool = !saveStateHurt[2];
		}else
			_bool = false;
	
		return _bool;
	}

    /// <summary>
    /// True if any layer has a non-hurt one-shot running.
    /// </summary>
    public override bool getPlaying(){
		bool _bool = false;

		for(int i=0;i<saveStatePlay.Length;++i){
			if(saveStatePlay[i]){
				_bool = true;
				break;
			}
		}
	
		return _bool;
	}

#endregion

}
