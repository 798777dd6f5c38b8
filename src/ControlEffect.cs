/*
 * Runs the flame, freeze and lightning status effects on one target. playEffect starts an effect,
 * cancels the other two, creates its visual once under the given transform, and raises mission
 * counters through ConstInstance. Update adds flame damage on scaled frame time and ends freeze
 * and lightning at real-time deadlines. While the game is paused it turns those deadlines into
 * seconds left, and rebuilds them on resume. When a freeze ends, the visual fades out and resumeAI
 * is hooked to the fade's finish, so the AI unfreezes only once that fade completes.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlEffect : MonoBehaviour
{
    public EffectShow flameEffectShow;
    public EffectShow freezeEffectShow;
    public EffectShow lightningEffectShow;
    public ModelHP hpScript;
    public AI_Base aiScript;
    public float damage;
    public float bossDamage;
    public bool isFlame;
    public bool isFreeze;
    public bool isLightning;
    /// <summary>
    /// While the game is paused, freezeEffectTime and lightningEffectTime hold the seconds left
    /// rather than the duration first given.
    /// </summary>
    public float flameEffectTime;
    public float freezeEffectTime;
    public float lightningEffectTime;
    /// <summary>
    /// flameEffectTimeCnt counts up elapsed seconds, while the freeze and lightning counters below
    /// hold absolute Time.realtimeSinceStartup deadlines.
    /// </summary>
    public float flameEffectTimeCnt;
    public float freezeEffectTimeCnt;
    public float lightningEffectTimeCnt;
    public float flameDamageTimeCnt;
    /// <summary>
    /// Seconds of scaled frame time between flame damage ticks; static, so every instance shares
    /// it.
    /// </summary>
    [NonSerialized]
    public static float FlameDamageTime = 0.55f;
    public GameControlBase gameControl;
    /// <summary>
    /// True from the first paused frame until the first unpaused one, so the pause and resume
    /// conversions each run once per pause.
    /// </summary>
    private bool isPauseSet;
    public int flameCnt;

    public virtual void Start()
    {
        gameControl = ConstInstance.gameControl;
    }

    public virtual void Update()
    {
        if (!gameControl.isPaused())
        {
            // On resume, deadlines are rebuilt from the seconds saved when the pause began; 3 s
            // left and a resume at real time 200 give a deadline of 203.
            if (isPauseSet)
            {
                isPauseSet = false;
                if (isFreeze)
                    freezeEffectTimeCnt = Time.realtimeSinceStartup + freezeEffectTime;
                if (isLightning)
                    lightningEffectTimeCnt = Time.realtimeSinceStartup + lightningEffectTime;
            }
            if (isFlame)
            {
                // Flame runs on Time.deltaTime and is skipped entirely while paused, so it needs
                // no deadline conversion.
                flameDamageTimeCnt += Time.deltaTime;
                // Each tick deals bossDamage to a boss and damage otherwise, then restarts the
                // tick counter from zero.
                if (flameDamageTimeCnt >= FlameDamageTime)
                {
                    flameDamageTimeCnt = 0;
                    ++flameCnt;
                    if (hpScript)
                        hpScript.applyDamage(hpScript.isBoss ? bossDamage : damage, false, HurtKind.Flame, 0f, 0f, Vector3.zero, false);
                }
                flameEffectTimeCnt += Time.deltaTime;
                // When flame runs out it fades its visual, clears the AI effect state and lowers
                // the mission flame count it raised when it started.
                if (flameEffectTimeCnt >= flameEffectTime)
                {
                    flameEffectShow.playOff();
                    if (aiScript)
                        aiScript.setEffectState(false);
                    ConstInstance.setMissionFlameNum(-1);
                    isFlame = false;
                }
            }
            // Freeze ends once real time reaches the deadline; the AI is not resumed here but by
            // resumeAI.
            if (isFreeze && freezeEffectTimeCnt <= Time.realtimeSinceStartup)
            {
                freezeEffectShow.playOff();
                // resumeAI is added as a one-shot callback on the fade-out tween's finish; with no
                // tweenColor it is not queued here.
                if (freezeEffectShow.tweenColor)
                    EventDelegate.Add(freezeEffectShow.tweenColor.onFinished, new EventDelegate.Callback(resumeAI), true);
                isFreeze = false;
            }
            if (isLightning && lightningEffectTimeCnt <= Time.realtimeSinceStartup)
            {
                lightningEffectShow.playOff();
                if (aiScript)
                    aiScript.setEffectState(false);
                isLightning = false;
            }
        }
        else if (!isPauseSet)
        {
            // On the first paused frame, the seconds left are stored; a deadline of 110 at real
            // time 107 leaves 3.
            isPauseSet = true;
            if (isFreeze)
                freezeEffectTime = freezeEffectTimeCnt - Time.realtimeSinceStartup;
            if (isLightning)
                lightningEffectTime = lightningEffectTimeCnt - Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// Starts effect_kind on the target and overwrites the hp, AI and damage values stored by any
    /// earlier call. ai_script must be non-null, because setEffectState is called on it before any
    /// check. _go is the effect prefab and _tf the transform it is attached to on first use.
    /// </summary>
    public virtual void playEffect(EFFECT_SHOW_KIND effect_kind, GameObject _go, Transform _tf, ModelHP hp_script, AI_Base ai_script, float effect_time, float _damage, float boss_damage)
    {
        hpScript = hp_script;
        aiScript = ai_script;
        damage = _damage;
        bossDamage = boss_damage;
        aiScript.setEffectState(true);
        GameObject gameObject;
        switch (effect_kind)
        {
            case EFFECT_SHOW_KIND.Flame:
                // A running freeze is cancelled like a natural end: its deadline moves to now and
                // resumeAI is queued on the fade-out.
                if (isPlayingFreeze())
                {
                    freezeEffectTimeCnt = Time.realtimeSinceStartup;
                    freezeEffectShow.playOff();
                    if (freezeEffectShow.tweenColor)
                        EventDelegate.Add(freezeEffectShow.tweenColor.onFinished, new EventDelegate.Callback(resumeAI), true);
                    isFreeze = false;
                }
                if (isPlayingLightning())
                {
                    lightningEffectTimeCnt = Time.realtimeSinceStartup;
                    lightningEffectShow.playOff();
                    if (aiScript)
                        aiScript.lightningTimeCnt = 0.01f;
                    isLightning = false;
                }
                // The mission flame count rises only if flame was not already running, so
                // reapplying flame only refreshes its timers.
                if (!isPlayingFlame())
                    ConstInstance.setMissionFlameNum(1);
                // The tick counter starts 0.2 s short of a tick: with 0.55 it begins at 0.35, so
                // the first damage lands 0.2 s after ignition and then every 0.55 s.
                flameDamageTimeCnt = FlameDamageTime - 0.2f;
                flameEffectTime = effect_time;
                flameEffectTimeCnt = 0;
                isFlame = true;
                // The visual is created once, parented with an identity local transform, and
                // reused by later calls.
                if (flameEffectShow == null)
                {
                    gameObject = Instantiate(_go, _tf.position, Quaternion.identity) as GameObject;
                    gameObject.transform.parent = _tf;
                    gameObject.transform.localPosition = Vector3.zero;
                    gameObject.transform.localRotation = Quaternion.identity;
                    gameObject.transform.localScale = Vector3.one;
                    flameEffectShow = gameObject.GetComponent<EffectShow>();
                }
                if (flameEffectShow)
                {
                    flameEffectShow.playOn();
                    break;
                }
                break;
            case EFFECT_SHOW_KIND.Freeze:
                if (isPlayingLightning())
                {
                    lightningEffectTimeCnt = Time.realtimeSinceStartup;
                    lightningEffectShow.playOff();
                    if (aiScript)
                        aiScript.lightningTimeCnt = 0.01f;
                    isLightning = false;
                }
                if (isPlayingFlame())
                {
                    flameEffectTimeCnt = 0;
                    flameEffectShow.playOff();
                    ConstInstance.setMissionFlameNum(-1);
                    isFlame = false;
                }
                // The mission freeze count rises only when the target was not already frozen.
                if (!isPlayingFreeze())
                    ConstInstance.setMissionFreezeNum(1);
                // Dead enemies are not paused, so the freeze visual can still play on a corpse
                // without touching its AI; a target without an HP script is paused.
                if ((!hpScript || hpScript.hp > 0) && aiScript)
                    aiScript.freezePause();
                freezeEffectTime = effect_time;
                // The freeze lasts effect_time seconds of real time, counted from now.
                freezeEffectTimeCnt = Time.realtimeSinceStartup + freezeEffectTime;
                isFreeze = true;
                if (freezeEffectShow == null)
                {
                    gameObject = Instantiate(_go, _tf.position, Quaternion.identity) as GameObject;
                    gameObject.transform.parent = _tf;
                    gameObject.transform.localPosition = Vector3.zero;
                    gameObject.transform.localRotation = Quaternion.identity;
                    gameObject.transform.localScale = Vector3.one;
                    freezeEffectShow = gameObject.GetComponent<EffectShow>();
                }
                if (freezeEffectShow)
                {
                    freezeEffectShow.playOn();
                    break;
                }
                break;
            case EFFECT_SHOW_KIND.Lightning:
                if (isPlayingFreeze())
                {
                    freezeEffectTimeCnt = Time.realtimeSinceStartup;
                    freezeEffectShow.playOff();
                    if (freezeEffectShow.tweenColor)
                        EventDelegate.Add(freezeEffectShow.tweenColor.onFinished, new EventDelegate.Callback(resumeAI), true);
                    isFreeze = false;
                }
                if (isPlayingFlame())
                {
                    flameEffectTimeCnt = 0;
                    flameEffectShow.playOff();
                    ConstInstance.setMissionFlameNum(-1);
                    isFlame = false;
                }
                // Lightning deals its damage once, at once. With no hpScript, or when applyDamage
                // returns true, the case exits without setting a timer, showing the visual or
                // setting isLightning.
                if (!hpScript)
                    break;
                if (hpScript.applyDamage(hpScript.isBoss ? bossDamage : damage, false, HurtKind.Lightning, 0f, 0f, Vector3.zero, false))
                    break;
                lightningEffectTime = effect_time;
                lightningEffectTimeCnt = Time.realtimeSinceStartup + lightningEffectTime;
                if (lightningEffectShow == null)
                {
                    gameObject = Instantiate(_go, _tf.position, Quaternion.identity) as GameObject;
                    gameObject.transform.parent = _tf;
                    gameObject.transform.localPosition = Vector3.zero;
                    gameObject.transform.localRotation = Quaternion.identity;
                    gameObject.transform.localScale = Vector3.one;
                    lightningEffectShow = gameObject.GetComponent<EffectShow>();
                }
                if (lightningEffectShow)
                    lightningEffectShow.playOn();
                isLightning = true;
                break;
        }
    }

    /// <summary>
    /// Called when the freeze fade-out finishes. It returns early if a new freeze has started
    /// since, so the new freeze keeps the AI paused.
    /// </summary>
    public virtual void resumeAI()
    {
        if (isFreeze)
            return;
        ConstInstance.setMissionFreezeNum(-1);
        if (!aiScript)
            return;
        aiScript.freezeResume();
        aiScript.setEffectState(false);
    }

    public virtual bool isPlayingFreeze()
    {
        return isFreeze;
    }

    public virtual bool isPlayingFlame()
    {
        return isFlame;
    }

    public virtual bool isPlayingLightning()
    {
        return isLightning;
    }
}
