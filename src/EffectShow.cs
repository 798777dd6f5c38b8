/*
 * Shows and hides an effect visual. playOn restarts its particle systems, sized to the root
 * object's x scale, and fades the color tween in; playOff fades it out. isOpen stops the fade from
 * replaying when a call asks for the state already shown.
 */
using System;
using UnityEngine;

[Serializable]
public class EffectShow : MonoBehaviour
{
    public bool offSetActive;
    public GameObject setObj;
    public TweenColor tweenColor;
    public TweenScale tweenScale;
    public ParticleSystem[] particleObj;
    public bool isOpen;
    private float originalStartSize;

    public virtual void Awake()
    {
        if (particleObj == null || particleObj.Length <= 0)
            return;
        // Only the first particle system's start size is kept, and playOn applies it to all of
        // them.
        originalStartSize = particleObj[0].startSize;
    }

    public virtual void playOff()
    {
        // setObj is deactivated even when the effect is already closed.
        if (setObj && offSetActive)
            setObj.SetActive(false);
        if (!isOpen)
            return;
        isOpen = false;
        if (!tweenColor)
            return;
        tweenColor.from.a = 1f;
        tweenColor.to.a = 0;
        tweenColor.ResetToBeginning();
        tweenColor.Play();
    }

    public virtual void playOn()
    {
        if (setObj)
        {
            if (offSetActive)
                setObj.SetActive(true);
            // particleObj must be non-null when setObj is set. Particles restart on every call; an
            // original size of 2 and a root x scale of 1.5 give a startSize of 3.
            for (int index = 0; index < particleObj.Length; ++index)
            {
                if (particleObj[index] != null)
                {
                    particleObj[index].Stop();
                    particleObj[index].Play();
                    particleObj[index].startSize = originalStartSize * gameObject.transform.root.localScale.x;
                }
            }
        }
        // Repeat calls while open end here, after restarting the particles.
        if (isOpen)
            return;
        isOpen = true;
        if (tweenColor)
        {
            tweenColor.from.a = 0;
            tweenColor.to.a = 1f;
            tweenColor.ResetToBeginning();
            tweenColor.Play();
        }
        if (!tweenScale)
            return;
        tweenScale.ResetToBeginning();
        tweenScale.Play();
    }
}
