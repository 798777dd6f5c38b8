using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class RaycastSorter : IComparer
{
	/// <summary>
	/// Orders hits by ascending distance, nearest first; a pair that isn't both RaycastHit counts
	/// as equal.
	/// </summary>
	public virtual int Compare(object a, object b)
	{
        RaycastHit s0;
        RaycastHit s1;
        
        if( a is RaycastHit && b is RaycastHit )
        {	
        	s0 = (RaycastHit)a;
			s1 = (RaycastHit)b;
			return( s0.distance.CompareTo( s1.distance ) );
        }
    
        return( 0 );
	}
}
