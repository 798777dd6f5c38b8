/*
 * Shows juice splat sprites on the floor from a fixed pool of child objects. setJuiceShow picks a
 * random inactive pool object, gives it a random sprite for the fruit tag taken from juiceData, a
 * random spin and a depth above the other inactive sprites, then restarts its position and alpha
 * tweens. closeObject puts an object back into the pool by resetting its depth and deactivating
 * it, so the pool only refills through that call.
 */
using UnityEngine;

[System.Serializable]
public class JuiceData
{
	public string tag;
	public string[] nameTexture;

	public JuiceData(string _tag, string[] _name_texture)
	{
		this.tag = _tag;
		this.nameTexture = _name_texture;
	}

	public virtual bool getIsTag(string _tag)
	{
		return (tag == _tag ? true : false);
	}

	public virtual string getRandomNameTexture()
	{		
		// Random.Range with ints excludes the upper bound, so every index from 0 to Length-1 can
		// be chosen; an empty array yields an empty string.
		return nameTexture.Length > 0 ? nameTexture[Random.Range(0, nameTexture.Length)] : string.Empty;
	}
}

[System.Serializable]
public class FruitJuice : MonoBehaviour
{
	/// <summary>
	/// Searched in order by getNameTexture, so the first entry with a matching tag is used.
	/// </summary>
	public JuiceData[] juiceData = {
		new JuiceData("Tag_FruitWhite", new string[]{"juice_w1",
			"juice_w2",
			"juice_w3"}),
		
		new JuiceData("Tag_FruitRed", new string[]{"juice_r1",
			"juice_r2",
			"juice_r3"}),
		
		new JuiceData("Tag_FruitYellow", new string[]{"juice_y1",
			"juice_y2",
			"juice_y3"}),
	};

	public GameObject[] fruitJuiceObj;

	/// <summary>
	/// Base sprite depth: the floor that setJuiceShow raises from and the value closeObject
	/// restores.
	/// </summary>
	public int depth = 10;
	int depthCnt = 10;
		
	// Use this for initialization
	public virtual void  Start ()
	{
	}

	#region ====================== public Function ========================

	public virtual void  setJuiceShow (string _tag)
	{				
		int i = 0; 
		int inactiveCount = 0;
		// Holds the pool indices of the inactive objects in its first inactiveCount slots; the
		// remaining slots are unused.
		int[] rIndex = new int[fruitJuiceObj.Length];
		int randomPos = default(int);
		UISprite mSprite = null;
		// The depth scan starts from the base depth each call. For example, with depth 10 and
		// inactive sprites at depths 10 and 12, depthCnt ends at 12 and is then raised to 13
		// below.
		depthCnt = depth;
		for(; i < fruitJuiceObj.Length; ++i)
		{
			if(fruitJuiceObj[i].active == false)
			{
				rIndex[inactiveCount] = i;
				mSprite = fruitJuiceObj[i].GetComponent<UISprite>();					
				if( depthCnt < mSprite.depth) depthCnt = mSprite.depth;
				inactiveCount++;
			}
		}

		// With every pool object already active, nothing is shown.
		if(inactiveCount > 0){
			depthCnt++;
			randomPos = Random.Range(0, inactiveCount);
			
			GameObject go_floor_fruit_juice = fruitJuiceObj[rIndex[randomPos]];
			
			string nameTexture = string.Empty;
			if(go_floor_fruit_juice != null){
				nameTexture = getNameTexture(_tag);

				// A tag with no matching JuiceData gives an empty name, and the object stays
				// hidden.
				if(nameTexture != string.Empty){
					mSprite = go_floor_fruit_juice.GetComponent<UISprite>();			
					mSprite.spriteName = nameTexture;							
					
					Transform tf = mSprite.transform;
					// Any whole-degree rotation from 0 to 359 about the screen axis, so repeated
					// splats don't look identical.
					tf.localEulerAngles = new Vector3(0, 0, ((float)Random.Range(0, 360 )) );
					#region Fruit Juice Image Show + Animation Call Code ...
					mSprite.depth = depthCnt;
					go_floor_fruit_juice.SetActive(true);
					TweenPosition tp = go_floor_fruit_juice.GetComponent<TweenPosition>() as TweenPosition;
					if(tp != null){
						// Tweens are rewound before playing so a reused object animates from its
						// start again.
						tp.ResetToBeginning();
						tp.Play(); 
					}
					TweenAlpha tw = go_floor_fruit_juice.GetComponent<TweenAlpha>() as TweenAlpha;
					if(tw != null){
						tw.ResetToBeginning();
						tw.Play(); 
					}
					#endregion
				}
			}
		}
	}
	
	public virtual string getNameTexture (string _tag)
	{
		int idx=0; 
		object result = string.Empty;
		// Linear scan that stops at the first JuiceData whose tag matches; with no match the
		// result stays empty.
		while(idx < juiceData.Length){
			if(juiceData[idx].getIsTag(_tag)){
				result = juiceData[idx].getRandomNameTexture();
				break;
			}
			idx++;
		}
		object ret=result;
		if(!(result is string)) ret=Boo.Lang.Runtime.RuntimeServices.Coerce(ret, typeof(string));
		return (string)ret;
	}
		

	public virtual void  closeObject (GameObject _go)
	{		
		UISprite mSprite = _go.GetComponent<UISprite>();
		// Restores the base depth so this object no longer pushes up the depth that later splats
		// start from.
		mSprite.depth = depth;
		
		_go.SetActive(false);
	}

	#endregion

	public virtual void Main()
	{
	}
}
