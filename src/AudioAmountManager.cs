/*
 * Central audio service that survives scene loads. A lazily created singleton owns one music
 * AudioSource and a bounded pool of child AudioSources for sound effects. Every static call runs
 * Create first, so any call can be the first use. Init sets the pool size and clears earlier
 * sources, and a maxAmounts of zero turns music and sound requests into no-ops. A sound request
 * goes through CreatASObject, which grows the pool up to maxAmounts and then reuses entries in
 * rotation, and Add then plays the clip on the chosen source. Music volume is the product of a
 * manager-wide level and a per-track level.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AudioAmountObject {
	public object ASObject;
	public bool IsBreak;
	public int Priority;
	public AudioPriorityKind Kind;
	public AudioDelay DelayTime;

	public AudioAmountObject(object obj, AudioPriorityKind kind, bool isbreak, int priority, AudioDelay delaytime){
		ASObject = obj;
		IsBreak  = isbreak;
		Priority = priority;
		Kind = kind;
		DelayTime = delaytime;
	}
}

[System.Serializable]
public class AudioAmountManager : MonoBehaviour{
	[System.NonSerialized]
	static AudioAmountManager instance = null;

	public int maxAmounts = 10;
	public UnityScript.Lang.Array objectArray = new UnityScript.Lang.Array();

	public int LifeObjAmounts = 0;
	public int EnemyBoomAmounts = 1;
	public int EnemyFireAmounts = 2;
	private int EnemyBoomCnt = 0;
	private int EnemyFireCnt = 0;

	/// <summary>
	/// ManagerMusicVolume scales the track's own MusicVolume; for example, 0.5 and 0.8 give an
	/// AudioSource volume of 0.4.
	/// </summary>
	public float ManagerMusicVolume = 1;
	public float ManagerSoundVolume = 1;
	public AudioSource MusicAS = null;
	public bool MusicLoop = true;
	public float MusicVolume = 1;



	/// <summary>
	/// Throttle for enemy-death sounds: setUsePlayEnemyDeadSound raises it and each Update lowers
	/// it by one.
	/// </summary>
	public int enemyDeadCnt = 0;


	public virtual void Awake(){
		// Keeps the manager and its pooled child sources alive when a new scene loads.
		DontDestroyOnLoad(this);
	}
	
	public virtual void Start(){
		if(AudioAmountManager.instance == null)
			AudioAmountManager.instance = this;
	}
	
	/// <summary>
	/// Sets the pool size; on an existing manager it first destroys the pooled sources so the pool
	/// is rebuilt under the new limit.
	/// </summary>
	public static void Init(int maxamount){

		if(maxamount == 0 && Debug.isDebugBuild)
			 Debug.LogWarning(" *maxamount number  is  0 !");

		if(instance == null ){
			Create();
			instance.maxAmounts = maxamount;
		}else{	
			Clear();
			instance.maxAmounts = maxamount;
		}
	}
	
	/// <summary>
	/// On first use, builds a GameObject carrying this component with empty arrays; does nothing
	/// when an instance already exists.
	/// </summary>
	public static void Create(){
		if(instance == null ){
			GameObject ae = new GameObject( "AudioAmountManager" );
			instance = ae.AddComponent( "AudioAmountManager" ) as AudioAmountManager;
			instance.objectArray = new UnityScript.Lang.Array();
			instance.fixedASArray = new UnityScript.Lang.Array();
		}
	}

	public static void SetManagerMusicVolume(float vol){
		Create();
		instance.ManagerMusicVolume = vol;
		// Only values above 1 are clamped, and the new level is applied at once to a live music
		// source.
		if(instance.ManagerMusicVolume > 1) instance.ManagerMusicVolume = 1;
		if(instance.MusicAS != null)
			instance.MusicAS.volume = instance.ManagerMusicVolume * instance.MusicVolume;
	}

	public static float GetManagerMusicVolume(){
		Create();
		return instance.ManagerMusicVolume;
	}
	
	public static void SetManagerSoundVolume(float vol){
		Create();
		instance.ManagerSoundVolume = vol;
		// This value is stored only; Add applies it per sound as the PlayOneShot volume scale.
		if(instance.ManagerSoundVolume > 1) instance.ManagerSoundVolume = 1;
	}
	
	public static float GetManagerSoundVolume(){
		Create();
		return instance.ManagerSoundVolume;
	}
	
	/// <summary>
	/// Creates the shared Music child source on the first call; later calls reuse it, overwrite its
	/// priority and take volume as the track's MusicVolume before handing off to the source-based
	/// overload, which applies clip and loop again.
	/// </summary>
	public static void AddMusic(AudioClip clip, AudioPriorityKind kind, bool isbreak,bool isloop, int priority,float volume){
		Create();
		
		if(instance.maxAmounts == 0)
			return;
		if(instance.MusicAS == null){
			GameObject ge = new GameObject( "Music" );
			AudioSource source = ge.AddComponent (typeof (AudioSource)) as AudioSource;
			source.playOnAwake = true;
			source.clip = clip;
			source.loop = isloop;
			ge.transform.parent = instance.transform;
			instance.MusicAS = source;
		}
		instance.MusicAS.priority = priority;
		instance.MusicAS.volume = volume;
		instance.MusicVolume = volume;
		AddMusic(instance.MusicAS, clip, kind, isbreak, isloop);
	}
	
	/// <summary>
	/// Adopts asobj as the music source if it differs, taking its current volume as MusicVolume,
	/// then sets the combined volume. Playback restarts only when the clip changes or the source
	/// has stopped, so repeating a call with the same clip while it plays does not restart the
	/// track.
	/// </summary>
	public static void AddMusic(AudioSource asobj, AudioClip clip, AudioPriorityKind kind, bool isbreak,bool isloop){
		Create();
		
		if(instance.maxAmounts == 0)
			return;
		asobj.loop = isloop;

		if(asobj != instance.MusicAS) {
			instance.MusicAS = asobj;
			instance.MusicVolume = asobj.volume;
		}
		instance.MusicLoop = isloop;
		instance.MusicAS.volume = instance.ManagerMusicVolume * instance.MusicVolume;
		
		
		if(instance.MusicAS.clip != clip){
			instance.MusicAS.clip = clip;
			instance.MusicAS.Play();
		}else if(!instance.MusicAS.isPlaying){
			instance.MusicAS.Play();
		}
	}
	
	public static void StopMusic(){
		Create();
		if(instance.MusicAS != null)
			instance.MusicAS.Stop();
	}
	
	public static void PauseMusic(){
		Create();
		if(instance.MusicAS != null)
			instance.MusicAS.Pause();
	}

	/// <summary>
	/// Sound-effect pool capped at maxAmounts; fixedASIdx is the entry that CreatASObject hands out
	/// next.
	/// </summary>
	public UnityScript.Lang.Array fixedASArray = new UnityScript.Lang.Array();
	public int fixedASIdx = 0;


	/// <summary>
	/// Returns the source for the next sound. Below the cap it creates a new child source; at the
	/// cap it reconfigures the entry at fixedASIdx. After each pick the index advances and wraps,
	/// then skips entries with priority 20 or lower, the more important end of Unity's priority
	/// scale, trying at most once per entry. For example, with maxAmounts 3, a full pool and index
	/// 2, entry 2 is reused, the index wraps to 0, and if entry 0 has priority 10 the index moves
	/// to 1. Returns null when neither branch applies.
	/// </summary>
	public static AudioSource CreatASObject(int priority, AudioClip clip, bool isloop, float volume ) {

		AudioSource ass = null;
		AudioSource asw = null;
		GameObject ge = null;
		int retryCnt=0;

		if(instance.fixedASArray.length < instance.maxAmounts){

			ge = new GameObject( "MySound" + instance.fixedASArray.length );
			ass = ge.AddComponent (typeof (AudioSource)) as AudioSource;
			ass.playOnAwake = false;
			ass.priority = priority;
			ass.clip = clip;
			ass.loop = isloop;
			ass.volume = volume;
			ass.bypassEffects = true;
			ge.transform.parent = instance.transform;
			ge.transform.localPosition = Vector3.zero;
			instance.fixedASArray.Add(ass);

			instance.fixedASIdx += 1;
			// While sources are being created the index only wraps once the pool reaches its cap.
			if(instance.fixedASIdx >= instance.maxAmounts ){
				instance.fixedASIdx = 0;
				retryCnt = 0;
				while(true){
					if(++retryCnt > instance.fixedASArray.length)
						break;
					asw = instance.fixedASArray[instance.fixedASIdx] as AudioSource;
					if(asw.priority <= 20 ){
						instance.fixedASIdx +=  1;
						if(instance.fixedASIdx >= instance.fixedASArray.length)
							instance.fixedASIdx = 0;
					}else{
						break;
					}
				}
			}
			
		}else if(instance.fixedASArray.length > 0 && instance.fixedASIdx < instance.fixedASArray.length){

			ass = instance.fixedASArray[instance.fixedASIdx] as AudioSource;
			ass.priority = priority;
			ass.clip = clip;
			ass.loop = isloop;
			ass.volume = volume;
			ass.bypassEffects = true;

			instance.fixedASIdx +=  1;
			if(instance.fixedASIdx >= instance.maxAmounts )
				instance.fixedASIdx = 0;

			retryCnt = 0;

			while(true){
				if(++retryCnt > instance.fixedASArray.length)
					break;
				asw = instance.fixedASArray[instance.fixedASIdx] as AudioSource;
				if(asw.priority <= 20 ){
					instance.fixedASIdx +=  1;
					if(instance.fixedASIdx >= instance.fixedASArray.length)
						instance.fixedASIdx = 0;
				}else{
					break;
				}
			}

		}
		return ass;
	}

	public static AudioSource Add(int priority, AudioClip clip, AudioPriorityKind kind, bool isbreak){
		return Add(priority, clip, kind, isbreak, false, AudioDelay.Zero, 1);
	}
	public static AudioSource Add(int priority, AudioClip clip, AudioPriorityKind kind, bool isbreak, float volume){
		return Add(priority, clip, kind, isbreak, false, AudioDelay.Zero, volume);
	}
	
	public static AudioSource Add(int priority, AudioClip clip, AudioPriorityKind kind, bool isbreak, bool isloop){
		return Add(priority, clip, kind, isbreak, isloop, AudioDelay.Zero, 1);
	}

	public static AudioSource Add(int priority, AudioClip clip, AudioPriorityKind kind, bool isbreak, AudioDelay delaytime){
		return Add(priority, clip, kind, isbreak, false, delaytime, 1);
	}

	/// <summary>
	/// Returns null without playing when maxAmounts is 0 or the listener is paused; otherwise it
	/// sets up a pooled source with the given volume and plays it.
	/// </summary>
	public static AudioSource Add(int priority, AudioClip clip, AudioPriorityKind kind, bool isbreak, bool isloop, AudioDelay delaytime, float volume)
	{
		Create();

		if(instance.maxAmounts == 0 || AudioListener.pause)
			return null;

		
		AudioSource source = CreatASObject( priority,  clip,  isloop,  volume );


		Add(source,clip,kind, isbreak, delaytime);		
		return source;
	}
	
	
	public static void Add(AudioSource source, AudioClip clip, AudioPriorityKind kind, bool isbreak){
		Add(source, clip, kind, isbreak, AudioDelay.Zero);
	}
	
	public static void Add(AudioSource source, AudioClip clip, AudioPriorityKind kind, bool isbreak, float volume){
		source.volume = volume;
		Add(source, clip, kind, isbreak, AudioDelay.Zero);
	}
	
	/// <summary>
	/// Immediate play uses PlayOneShot with ManagerSoundVolume as the scale, so the heard level is
	/// the source volume times the manager level. A nonzero delay instead casts the AudioDelay
	/// value to uint for Play, and the manager level is not applied.
	/// </summary>
	public static void Add(AudioSource source, AudioClip clip, AudioPriorityKind kind, bool isbreak, AudioDelay delaytime)
	{
		Create();
		
		if(instance.maxAmounts == 0 || AudioListener.pause)
			return;
		
		if(delaytime == AudioDelay.Zero)
			source.PlayOneShot(clip, instance.ManagerSoundVolume);
		else
			source.Play( (uint)delaytime );
		
	}

	
	/// <summary>
	/// Stops the sources listed in objectArray and removes those whose hierarchy root is not this
	/// manager. It then destroys every pooled GameObject and resets the rotation index. Does
	/// nothing before the manager exists.
	/// </summary>
	public static void Clear(){
		AudioAmountObject aobj = null;
		
		if(instance == null)
			return;
			
			
		int i = 0;
		if(instance.objectArray.length > 0 ){				
			for(i = 0; i < instance.objectArray.length; i++)
			{					
				aobj = instance.objectArray[i]  as AudioAmountObject;
				AudioSource source = (AudioSource)aobj.ASObject;
				if(source != null){
					source.Stop();
					
					if(source.transform.root.transform != instance.transform)
						Destroy(source);				
				}
				aobj = null;
			}
			instance.objectArray.Clear();
		}
		

		AudioSource ast = null;
		if(instance.fixedASArray.length > 0 ){				
			for(i = 0; i < instance.fixedASArray.length; i++)
			{					
				ast = instance.fixedASArray[i]  as AudioSource;
				if(ast != null){
					Destroy(ast.transform.gameObject);				
				}
			}
			instance.fixedASArray.Clear();
		}
		
		instance.fixedASIdx = 0;
			
	}
	
	/// <summary>
	/// True only when no enemy-death sound has been marked since the counter last ran down.
	/// </summary>
	public static bool canPlayEnemyDeadSound(){
		Create();
		return instance.enemyDeadCnt == 0 ? true : false;

	}
	public static void setUsePlayEnemyDeadSound(){
		Create();
		instance.enemyDeadCnt +=1;
	}

	/// <summary>
	/// Counts the throttle down by one per frame; two marks in the same frame keep the sound
	/// blocked for two Updates.
	/// </summary>
	public virtual void Update(){
		if(enemyDeadCnt > 0)
			enemyDeadCnt -= 1;
	}

	/// <summary>
	/// Selection-style sort of the pool by ascending priority. For each position i, any later entry
	/// with a smaller priority is swapped in, so after that pass position i holds the lowest
	/// remaining value. Swapped sources are renamed with their new index and priority. For example,
	/// priorities [128, 10, 64] become [10, 128, 64] and then [10, 64, 128].
	/// </summary>
	public static void sortFixedASArray(){
		int i =0;
		int j = 0;
		AudioSource as0 = null;
		AudioSource as1 = null;
		
		while(true){	 




			if(i >= (instance.fixedASArray.length - 1))
				return;
			
			as0 = instance.fixedASArray[i] as AudioSource;
			j = i+1;
			while(true){	 
				if( j >= instance.fixedASArray.length)
				{
					break;
				}
					 
				
				as1 = instance.fixedASArray[j] as AudioSource;
	
				if(as0.priority > as1.priority){
					AudioSource tmpAS = as1;
					instance.fixedASArray[j] = instance.fixedASArray[i];
					as1.name = "MySound" + i + "_" + as1.priority ;

					instance.fixedASArray[i] = tmpAS;
					as0.name = "MySound" + j + "_" + as0.priority ;
					as0 = tmpAS;
				} 
				
				j += 1;	 
				 
				if( j >= instance.fixedASArray.length )
				{
					break;
				}
				 
				  
			} 
			
			i += 1; 
				
			if(i >= (instance.fixedASArray.length - 1))
				return;
		}
	}
}
