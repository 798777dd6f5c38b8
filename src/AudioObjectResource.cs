/*
 * Component with an empty Main method and no other behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class AudioObjectResource : MonoBehaviour {
	public virtual void Main() {}
}
