/*
 * Keeps the first instance alive across scene loads. Any later copy destroys its own game object,
 * so a single object survives.
 */
using System;
using UnityEngine;

[Serializable]
public class KeepGameObject : MonoBehaviour
{
    [NonSerialized]
    public static KeepGameObject instance;

    public KeepGameObject()
    {
    }

    public virtual void Awake()
    {
        if ((bool)KeepGameObject.instance)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else
        {
            KeepGameObject.instance = this;
            // Unity applies DontDestroyOnLoad to the whole object even though the component is
            // passed in.
            UnityEngine.Object.DontDestroyOnLoad(this);
        }
    }

    public virtual void Main()
    {
    }
}
