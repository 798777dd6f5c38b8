/*
 * Keeps a list of registered GameObjects. On pause it deactivates them and unloads the texture or
 * audio clip held by their GUITexture or AudioSource, and on resume it reactivates them. Two OnGUI
 * buttons run the same steps by hand. Objects must be registered through setAssetToUnload after
 * Awake has created the list.
 */
using UnityEngine;

using System;

[Serializable]
public class ResourceManager : MonoBehaviour
{
	private UnityScript.Lang.Array	assetToUnload;

	public ResourceManager()
	{
	}

	// Use this for initialization
	public virtual void  Awake ()
	{
		// The list is created only when absent, so entries registered earlier survive a second
		// Awake.
		if ( assetToUnload == null )
			assetToUnload	=	new UnityScript.Lang.Array();
	}

	public virtual void setAssetToUnload( object asset )
	{
		assetToUnload.Add( asset );
	}

	public virtual void setAssetToUnload( UnityScript.Lang.Array assets )
	{
		foreach( object asset in assets )
		{
			assetToUnload.Add( asset );
		}
	}

	public virtual void OnGUI()
	{
		if ( GUILayout.Button( "Release Resource", GUILayout.Width(200), GUILayout.Height(64) ) )
		{
			unloadResource(true);
		}

		if ( GUILayout.Button( "reload Resource", GUILayout.Width(200), GUILayout.Height(64) ) )
		{
			reloadResource();
		}
	}

	public virtual void unloadResource(bool unloadUsedResource)
	{
		if (Debug.isDebugBuild) Debug.LogWarning( "ResourceManager unloadResource() : assetToUnload.length=" + assetToUnload.length);
		// Runs even when unloadUsedResource is false, so unloadResource(false) only frees
		// unreferenced assets and collects garbage.
		Resources.UnloadUnusedAssets();

		if ( unloadUsedResource && assetToUnload != null )
		{
			for( int i=0; i<assetToUnload.length; i++ )
			{
				// Entries that test false are skipped; the rest are treated as GameObjects.
				if ( Boo.Lang.Runtime.RuntimeServices.ToBool( assetToUnload[i] ) )
				{
					(assetToUnload[i] as GameObject).SetActive(false);
					// Only one asset is released per object: the GUITexture texture is tried
					// first, and the audio clip only if there is no GUITexture.
					if ( (assetToUnload[i] as GameObject).guiTexture )
					{
						if (Debug.isDebugBuild) Debug.LogWarning( "assetToUnload["+i+"]=" + (assetToUnload[i] as GameObject).guiTexture.texture);
						Resources.UnloadAsset( (assetToUnload[i] as GameObject).guiTexture.texture );
					}
					else if ( (assetToUnload[i] as GameObject).audio )
					{
						if (Debug.isDebugBuild) Debug.LogWarning( "assetToUnload["+i+"]=" + (assetToUnload[i] as GameObject).audio.clip  );
						Resources.UnloadAsset( (assetToUnload[i] as GameObject).audio.clip );
					}
				}
			}
		}
		GC.Collect();
	}

	public virtual void reloadResource()
	{
		if (Debug.isDebugBuild) Debug.LogWarning( "ResourceManager reloadResource() : assetToUnload.length=" + assetToUnload.length);
		GC.Collect();

		if ( assetToUnload != null )
		{
			for( int i=0; i<assetToUnload.length; i++ )
			{
				if ( Boo.Lang.Runtime.RuntimeServices.ToBool( assetToUnload[i] ) )
				{
					if (Debug.isDebugBuild) Debug.LogWarning( "assetToUnload["+i+"]=" + assetToUnload[i] );
					(assetToUnload[i] as GameObject).SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Resume only reactivates the objects; this class loads no asset back itself.
	/// </summary>
	public virtual void OnApplicationPause(bool pause)
	{
		if ( pause )
			unloadResource(true);
		else
			reloadResource();
	}
}
