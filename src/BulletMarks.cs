/*
 * Turns the Decal component on this object into a bullet hole on a given object: it picks the wood
 * or paper material by hit type, spins itself randomly about its local z axis, projects onto that
 * object and parents itself to it.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

[Serializable]
public class BulletMarks : MonoBehaviour
{
    public Material wood;
    public Material paper;

    public virtual void GenerateDecal(HitType type, GameObject go)
    {
        Material material = null;

        switch (type)
        {
            case HitType.WOOD:
                if (wood == null)
                    return;
                
                material = wood;
                break;
            case HitType.PAPER:
                if (paper == null)
                    return;
                
                material = paper;
                break;
            default:
                if (wood == null)
                    return;
                
                material = wood;
                break;
        }

        // The random roll of up to half a turn either way keeps repeated marks from looking
        // identical.
        transform.Rotate(new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(-180f, 180f)));
        Decal.dCount++;
        Decal decal = gameObject.GetComponent("Decal") as Decal;
        decal.affectedObjects = new GameObject[1];
        decal.affectedObjects[0] = go;
        decal.decalMode = DecalMode.VOUMETRIC;
        decal.pushDistance = 0.009f + BulletMarkManager.Add(gameObject);
        decal.decalMaterial = material;
        // With tiling 0.5 and offsets of 0 or 0.5, since the integer Random.Range excludes 2, each
        // mark uses one of four quadrants of the texture.
        decal.tiling.x = 0.5f;
        decal.tiling.y = 0.5f;
        decal.offset.x = UnityEngine.Random.Range(0, 2) * 0.5f;
        decal.offset.y = UnityEngine.Random.Range(0, 2) * 0.5f;
        decal.CalculateDecal();
        // Parenting makes the mark move together with the object it was projected onto.
        decal.transform.parent = go.transform;
    }
}
