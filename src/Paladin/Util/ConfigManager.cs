/*
 * Tracks which downloaded asset bundles have been written to a per-platform local folder, keeping
 * a name-to-flag map plus a version entry in a text config file in that same folder. The
 * constructor loads the file with getConfig and then calls checkVersion, which empties the map
 * when the stored version is missing or older. Save2Local writes a bundle's bytes once, marks it
 * "1" and rewrites the config through encodeConfig and FileStreamWriteFile. getConfig reads the
 * file back through FilesStreamReadFile and decodeConfig. Every path is AssetStoreBaseURL followed
 * directly by the file or asset name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Paladin.Util
{
	public class ConfigManager
	{
		private string VersionKey = "VersionKey";

		private string docName  =  "CharacterAsset.cfg";
		private string storeDir = "/assetbundles/";
		/// <summary>
		/// Maps each asset name to "1" once it is saved (otherwise "0"), and VersionKey to the
		/// version number as text; it is public, so outside code can change it directly.
		/// </summary>
		public Dictionary<string, string> storeLocation = new Dictionary<string, string>();

		public ConfigManager (string storeDir, string docName)
		{
			this.storeDir = storeDir;
			this.docName = docName;
			// Loading first lets checkVersion see the stored version; a missing file seeds "0", so
			// the first run treats version 1 as newer and resets.
			getConfig();
			checkVersion(1);
		}

		public string AssetStoreBaseURL 
		{
			get 
			{
				if(Application.platform == RuntimePlatform.Android)
				{
					if(Debug.isDebugBuild) 
						Debug.Log ("AssetStoreBaseURL UNITY_ANDROID = " + Application.persistentDataPath + storeDir);
					return Application.persistentDataPath + storeDir;
				}
				
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					// Drops the last two path segments of dataPath and appends /Documents, so
					// "/a/b/c" becomes "/a/Documents" plus storeDir.
					string path = Application.dataPath.Substring (0, Application.dataPath.LastIndexOf ('/'));
					path = path.Substring (0, path.LastIndexOf ('/')) + "/Documents" + storeDir;
					if(Debug.isDebugBuild) 
						Debug.Log ("AssetStoreBaseURL UNITY_IPHONE = " + path);
					return path;
				}
				
				if(Debug.isDebugBuild) 
					Debug.Log ("AssetStoreBaseURL UNITY_EDITOR = " + Application.dataPath + "/StreamingAssets" + storeDir);
				return Application.dataPath + "/StreamingAssets" + storeDir;
			}
		}

		public bool checkVersion (int versionKey)
		{
			if(Debug.isDebugBuild) 
				Debug.Log ("Check if need to update resource");
			
			if(!storeLocation.ContainsKey (VersionKey))
			{
				if(Debug.isDebugBuild) 
					Debug.Log ("Can not find any version key");
				
				updateResource ();
				storeLocation.Add (VersionKey, ""+versionKey);
				
				return true;
			}
			
			// int.Parse throws FormatException if the stored text is not a number. With stored "0"
			// and versionKey 1 this returns true, empties the map and stores "1"; with stored "1"
			// it returns false. The new version stays in memory until updateConfig writes it.
			if(compareKey (int.Parse (storeLocation[VersionKey]), versionKey))
			{
				if(Debug.isDebugBuild) 
					Debug.Log ("Find a newer version");
				updateResource ();
				storeLocation[VersionKey] = ""+versionKey;
				return true;
			} 
			
			if(Debug.isDebugBuild) 
				Debug.Log ("Already have the newest version");
			return false;
			
		}
		
		public void updateResource ()
		{
			// Removing every flag makes each asset's next Save2Local write it again; the version
			// entry is removed too, so callers add it back.
			storeLocation.Clear ();
		}

		public static bool compareKey (int currentKey, int newKey)
		{
			
			if(Debug.isDebugBuild) 
				Debug.Log ("currentKey = " + currentKey + ", newKey = " + newKey);
			
			return newKey > currentKey;
		}

		public void Save2Local (WWW bundle, string assetname)
		{
			if(Debug.isDebugBuild) 
				Debug.Log ("Check if need to save to Local = " + assetname);
			
			if(!storeLocation.ContainsKey (assetname))
				storeLocation.Add (assetname, "0");
			
			// Writes only when a name is new or its flag is not "1"; FileMode.Create truncates any
			// existing file.
			if(!storeLocation[assetname].Equals ("1"))
			{
				if(Debug.isDebugBuild) 
					Debug.Log ("Save Data to = " + AssetStoreBaseURL + assetname);
				
				if(!System.IO.Directory.Exists (AssetStoreBaseURL))
				{
					System.IO.Directory.CreateDirectory (AssetStoreBaseURL);
				}
				
				using(FileStream fs = new FileStream((AssetStoreBaseURL + assetname),FileMode.Create))
				{
					fs.Write(bundle.bytes, 0, bundle.bytes.Length);
				}
				
				storeLocation[assetname] = "1";
				updateConfig ();
			}
		}

		public string encodeConfig ()
		{
			string result = "";
			foreach(KeyValuePair<string, string> pair in storeLocation)
			{
				// Each entry becomes key|value plus a newline, e.g. "VersionKey|1\na|1\n", in
				// dictionary enumeration order.
				result += pair.Key + "|" + pair.Value + "\n";
			}
			
			return result;
		}

		public void decodeConfig (string str)
		{
			string[] pairs = str.Split('\n');
			foreach(string s in pairs)
			{
				string[] _pair = s.Split('|');
				// The empty piece after the trailing newline, and any line whose key or value
				// contains '|', do not split into exactly two parts and are skipped. Entries merge
				// into the current map, and Add throws ArgumentException on a key already present.
				if(_pair.Length == 2)
				{
					storeLocation.Add (_pair[0], _pair[1]);
				}
			}
		}

		public void updateConfig ()
		{
			string txt = encodeConfig();
			
			if(Debug.isDebugBuild) 
				Debug.Log ("updateConfig = " + txt);

			FileStreamWriteFile (AssetStoreBaseURL, docName, txt);
			
		}

		public void getConfig ()
		{
			
			string txt = FilesStreamReadFile (AssetStoreBaseURL, docName);
			if(txt !=null)
			{
				if(Debug.isDebugBuild) 
					Debug.Log ("getConfig()=" + txt);
				decodeConfig (txt);
			}
			else
			{
				if(Debug.isDebugBuild) 
					Debug.Log ("getConfig()= Can not find config file!");
				if(!storeLocation.ContainsKey (VersionKey))
					storeLocation.Add (VersionKey, "0");
			}
		}



		/// <summary>
		/// path and name are joined with no separator, so path must end with one, as
		/// AssetStoreBaseURL does when storeDir ends in '/'.
		/// </summary>
		public static void FileStreamWriteFile (String path, String name, String data)
		{
			if(!System.IO.Directory.Exists (path))
			{
				System.IO.Directory.CreateDirectory (path);
			}
			
			byte[] textByte  =  System.Text.Encoding.UTF8.GetBytes (data);
			using(FileStream fs = new FileStream((path+name),FileMode.Create))
			{
				fs.Write(textByte, 0, textByte.Length);
			}
		}
		
		
		
		public static String FilesStreamReadFile (String path, String name)
		{
			if(!File.Exists ((path+name)))
			{
				return null;
			}
			
			FileStream fr = null;
			try 
			{
				fr = new FileStream((path+name) , FileMode.Open);
				byte[] bytes = new Byte[fr.Length];
				int numBytesToRead = (int)fr.Length;
				int numBytesRead = 0;
				// Read can return fewer bytes than asked, so this loops until the full length is
				// read or Read returns 0.
				while(numBytesToRead > 0)
				{
					int n = fr.Read(bytes, numBytesRead, numBytesToRead);
					if(n == 0)
						break;
					numBytesRead += n;
					numBytesToRead -= n;
				}
				
				String str  =  System.Text.Encoding.UTF8.GetString (bytes);
				if(Debug.isDebugBuild) 
					Debug.Log ("FilesStreamReadFile = " + str);
				
				return str;
			} 
			catch(Exception e) 
			{
				// Any read error is logged in debug builds and returned as null, the same result
				// as a missing file.
				if(Debug.isDebugBuild) 
					Debug.Log ("FilesStreamReadFile exception= " + e.ToString ());
				return null;
			}	
			finally
			{
				if(fr != null)
					fr.Close ();
			}
		}
	}
}
