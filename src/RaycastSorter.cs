/*
 * Sorts raycast hits by distance, nearest first, for non-generic sorting; any pair that isn't two
 * RaycastHit values compares as equal.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class RaycastSorter : IComparer
{
	public virtual int Compare(object a, object b)
	{
        RaycastHit hitA;
        RaycastHit hitB;
        
        if( a is RaycastHit && b is RaycastHit )
        {	
        	hitA = (RaycastHit)a;
			hitB = (RaycastHit)b;
			return( hitA.distance.CompareTo( hitB.distance ) );
        }
    
        return( 0 );
	}
}
