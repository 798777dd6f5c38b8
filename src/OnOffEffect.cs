/*
 * Drives a grow-and-fade show/hide animation and, while idle, steps a texture through frames.
 * setOnOffEffect picks the direction; Update then scales the transform and lerps the tint until
 * the bound is reached, deactivating the object after hiding.
 */
using UnityEngine;

[System.Serializable]
public class OnOffEffect : MonoBehaviour {
	
	private int openState;
	
	private Material material;
	
	public Transform myTransform;
	public float scaleMax=1;
	public float scaleMin=0;
	public float scaleCnt=0;
	public float scaleSpeed=5;	

	public int picMax = 4;
	public float picDistance = 0.25f;
	public int picCnt = 0;
	public float picCntTime = 0;
	private float picCntTimeMax = 0.2f;
	
	public Color currentColor = new Color(0.5f, 0.5f, 0.5f, 0);
	public Color downColor = new Color(0.5f, 0.5f, 0.5f, 0);
	public Color upColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public string colorName="_TintColor";

	public virtual void Start () {
	
	    if(myTransform == null)
	    	myTransform = transform;
	    	
		// Uses sharedMaterial, so tint and offset changes reach every renderer sharing it.
		material = myTransform.GetComponent<Renderer>().sharedMaterial;	
	}
	
	public virtual void Update () {
		
		if(openState == 1){
			
			scaleCnt+=Time.deltaTime*scaleSpeed;
			
			if(scaleCnt >= scaleMax){
				scaleCnt = scaleMax;
				openState = 0;
			}		

			// scaleCnt doubles as the lerp factor, so with the default 0 to 1 range it runs from
			// downColor to upColor.
			currentColor = Color.Lerp(downColor, upColor, scaleCnt);
			material.SetColor(colorName, currentColor);
			myTransform.localScale = new Vector3(scaleCnt, scaleCnt, scaleCnt);
			
		}else if(openState == -1){
			
			scaleCnt-=Time.deltaTime*scaleSpeed;
			
			if(scaleCnt <= scaleMin){
				scaleCnt = scaleMin;
				openState = 0;
				// Deactivating stops Update, so the object stays hidden until something
				// reactivates it.
				gameObject.SetActive(false);
			}		

			currentColor = Color.Lerp(downColor, upColor, scaleCnt);
			material.SetColor(colorName, currentColor);
			myTransform.localScale = new Vector3(scaleCnt, scaleCnt, scaleCnt);				
			
		}else if(material && openState == 0){
			
			picCntTime += Time.deltaTime;
			if(picCntTime > picCntTimeMax){
				picCntTime = 0;
				picCnt++;
				if(picCnt >= picMax)
					picCnt = 0;	
			}
			// With picMax 4 and picDistance 0.25 the vertical offset cycles 0, 0.25, 0.5, 0.75,
			// advancing every 0.2 seconds.
			material.SetTextureOffset("_MainTex",new Vector2(0,picCnt*picDistance));
		}
	}

	public virtual void setOnOffEffect(bool _value){
		if(_value)
			openState = 1;
        else
            openState = -1;
	}
	public virtual void Main(){}
}
