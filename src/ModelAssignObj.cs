/*
 * Holds a list of objects and a destroy delay set in the inspector, and returns both through
 * getters.
 */
using System;
using UnityEngine;

[Serializable]
public class ModelAssignObj : MonoBehaviour
{
    public float timeToDestoryAssignObj;
    public GameObject[] assignObj;

    public virtual float getTimeToDestoryAssignObj()
    {
        return timeToDestoryAssignObj;
    }

    public virtual GameObject[] getAssignObject()
    {
        return assignObj;
    }
}
