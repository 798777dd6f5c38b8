using UnityEngine;

[System.Serializable]
public class OnOffEffect : MonoBehaviour
{
	private int openState = 0;
	private Material material;
	public Transform myTransform;
	public float scaleMax = 1.0f;
	public float scaleMin = 0.0f;
	public float scaleCnt = 0.0f;
	public float scaleSpeed = 5.0f;
	public int picMax = 4;
	public float picDistance = 0.25f;
	public int picCnt = 0;
	public float picCntTime = 0.0f;
	float picCntTimeMax = 0.2f;
	public Color currentColor;
	public Color downColor;
	public Color upColor;
	public string colorName;
	public OnOffEffect()
	{
		currentColor = new Color(0.5f, 0.5f, 0.5f, 0);
		downColor = new Color(0.5f, 0.5f, 0.5f, 0.0f);
		upColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		colorName = "_TintColor";
	}
	public virtual void Start()
	{
		if (myTransform == null) myTransform = transform; 
		// Uses sharedMaterial, so tint and texture offset changes reach every renderer sharing
		// this material.
		material = myTransform.renderer.sharedMaterial;
	}
	public virtual void Update()
	{
		if (openState == 1)
		{
			scaleCnt += Time.deltaTime*scaleSpeed;
			if (scaleCnt >= scaleMax)
			{
				scaleCnt = scaleMax;
				openState = 0;
			}
			// Color.Lerp clamps t to 0..1, so the tint only follows scaleCnt while it stays within
			// that range.
			currentColor = Color.Lerp(downColor, upColor, scaleCnt);
			material.SetColor(colorName, currentColor);
			myTransform.localScale = new Vector3(scaleCnt, scaleCnt, scaleCnt);
		}
		else if (openState == -1)
		{
			scaleCnt -= Time.deltaTime*scaleSpeed;
			if (scaleCnt <= scaleMin)
			{
				scaleCnt = scaleMin;
				openState = 0;
				// Deactivating stops Update, so nothing else runs until the object is reactivated.
				gameObject.SetActive(false);
			}
			currentColor = Color.Lerp(downColor, upColor, scaleCnt);
			material.SetColor(colorName, currentColor);
			myTransform.localScale = new Vector3(scaleCnt, scaleCnt, scaleCnt);
		}
		else if (material && openState == 0)
		{
			picCntTime += Time.deltaTime;
			if (picCntTime > picCntTimeMax)
			{
				picCntTime = 0;
				if (++picCnt >= picMax)picCnt = 0;
			}
			// Scrolls a vertical strip one frame at a time, e.g. picCnt 3 * 0.25 gives an offset
			// of 0.75. With the defaults, four frames each show for about 0.2 s.
			material.SetTextureOffset("_MainTex", new Vector2(0, picCnt * picDistance));
		}
	}
	public virtual void setOnOffEffect(bool _y_n)
	{
		if (_y_n) openState = 1;
		else openState = -1;
	}
}
