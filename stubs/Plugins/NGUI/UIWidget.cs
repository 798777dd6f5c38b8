// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite): plain state, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	public Color color { get => mColor; set => mColor = value; }
}

public class UILabel : UIWidget
{
	[SerializeField] protected string mText = "";
	public string text { get => mText; set => mText = value ?? ""; }
}

public class UISprite : UIWidget
{
}
