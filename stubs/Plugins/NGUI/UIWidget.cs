// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture): plain state, nothing is drawn.
using UnityEngine;

/// <summary>
/// Holds each widget's colour, pivot, size and depth as plain fields that the label, sprite and
/// texture subclasses extend with their own settings. Width and height never go below zero. With
/// BasedOnWidth, setting the width also sets the height: width 200 at aspectRatio 2 gives height
/// 100. With Free, each size change recomputes aspectRatio from width over height, but only while
/// both are above zero.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public enum AspectRatioSource { Free, BasedOnWidth }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;
	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	public float aspectRatio = 1f;

	public Color color { get => mColor; set => mColor = value; }
	public float alpha { get => mColor.a; set => mColor.a = value; }
	public int depth { get => mDepth; set => mDepth = value; }
	public Pivot pivot { get => mPivot; set => mPivot = value; }

	public int width
	{
		get => mWidth;
		set
		{
			mWidth = Mathf.Max(value, 0);
			if (keepAspectRatio == AspectRatioSource.BasedOnWidth) mHeight = aspectRatio > 0f ? Mathf.RoundToInt(mWidth / aspectRatio) : mHeight;
			else if (keepAspectRatio == AspectRatioSource.Free) UpdateAspect();
		}
	}

	public int height
	{
		get => mHeight;
		set
		{
			mHeight = Mathf.Max(value, 0);
			if (keepAspectRatio == AspectRatioSource.Free) UpdateAspect();
		}
	}

	void UpdateAspect() { if (mWidth > 0 && mHeight > 0) aspectRatio = (float)mWidth / mHeight; }

	/// <summary>Pivot as fractions of the size: (0, 0) bottom left, (1, 1) top right.</summary>
	public Vector2 pivotOffset => new Vector2((int)mPivot % 3 * 0.5f, 1f - (int)mPivot / 3 * 0.5f);

	/// <summary>The widget's four corners in world space: bottom left, top left, top right, bottom right.</summary>
	public Vector3[] worldCorners
	{
		get
		{
			Vector2 p = pivotOffset;
			float x0 = -p.x * mWidth, y0 = -p.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			Transform t = transform;
			return new[] { t.TransformPoint(new Vector3(x0, y0)), t.TransformPoint(new Vector3(x0, y1)),
				t.TransformPoint(new Vector3(x1, y1)), t.TransformPoint(new Vector3(x1, y0)) };
		}
	}

	/// <summary>Rounds the position to whole pixels; the size stays, as there is no content with a pixel size.</summary>
	public void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }

	[SerializeField] protected string mText = "";
	[SerializeField] protected int mFontSize = 16;
	[SerializeField] protected Effect mEffectStyle = Effect.None;
	[SerializeField] protected Color mEffectColor = Color.black;
	[SerializeField] protected bool mApplyGradient;

	public string text { get => mText; set => mText = value ?? ""; }
	public int fontSize { get => mFontSize; set => mFontSize = value; }
	public Effect effectStyle { get => mEffectStyle; set => mEffectStyle = value; }
	public Color effectColor { get => mEffectColor; set => mEffectColor = value; }
	public bool applyGradient { get => mApplyGradient; set => mApplyGradient = value; }
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

	[SerializeField] protected UIAtlas mAtlas;
	[SerializeField] protected string mSpriteName = "";
	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected float mFillAmount = 1f;

	public UIAtlas atlas { get => mAtlas; set => mAtlas = value; }
	public string spriteName { get => mSpriteName; set => mSpriteName = value ?? ""; }
	public Type type { get => mType; set => mType = value; }
	public float fillAmount { get => mFillAmount; set => mFillAmount = Mathf.Clamp01(value); }
}

public class UITexture : UIWidget
{
	[SerializeField] protected Texture mTexture;
	public Texture mainTexture { get => mTexture; set => mTexture = value; }
}
