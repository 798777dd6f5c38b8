// Stand-ins for Unity's camera and rendering types: plain state, nothing is drawn. The camera projects with a
// simple perspective (or orthographic) projection; a renderer's bounds are its unit mesh under its transform.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public Rect pixelRect
		{
			get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
			set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height);
		}
		public float aspect => pixelRect.height == 0f ? 1f : pixelRect.width / pixelRect.height;
		public bool orthographic;
		public float orthographicSize = 5f;

		public static Camera main =>
			Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.CompareTag("MainCamera"));

		// Viewport: (0,0) bottom left, (1,1) top right; z is the distance in front of the camera.
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = orthographic ? orthographicSize : Mathf.Abs(v.z) * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (h == 0f) return new Vector3(0.5f, 0.5f, v.z);
			return new Vector3(0.5f + v.x / (2f * h * aspect), 0.5f + v.y / (2f * h), v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = orthographic ? orthographicSize : v.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = new Vector3((v.x - 0.5f) * 2f * h * aspect, (v.y - 0.5f) * 2f * h, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 ScreenToViewportPoint(Vector3 s)
		{
			Rect r = pixelRect;
			return new Vector3(r.width == 0f ? 0f : (s.x - r.x) / r.width, r.height == 0f ? 0f : (s.y - r.y) / r.height, s.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
		public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, so a missing shader is never reported; Unity's
		/// Shader.Find returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}
	public class Texture2D : Texture
	{
		Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture { }

	public class Material : Object
	{
		public Shader shader;
		public int renderQueue = 2000;
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		Material() { }
		public Material(Shader shader) { this.shader = shader; name = shader?.name; }
		public Material(Material source)
		{
			shader = source.shader; renderQueue = source.renderQueue; name = source.name;
			foreach (var p in source.properties) properties[p.Key] = p.Value;
		}
		T Get<T>(string property, T otherwise) => properties.TryGetValue(property, out object v) && v is T t ? t : otherwise;
		public void SetFloat(string property, float value) => properties[property] = value;
		public void SetVector(string property, Vector4 value) => properties[property] = value;
		public void SetColor(string property, Color value) => properties[property] = value;
		public Color GetColor(string property) => Get(property, Color.white);
		public void SetTextureOffset(string property, Vector2 value) => properties[property + "_ST.offset"] = value;
		public Vector2 GetTextureOffset(string property) => Get(property + "_ST.offset", Vector2.zero);
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>The mesh's bounds in the object's own space: a unit cube unless the host sets it.</summary>
		public Bounds localBounds = new Bounds(Vector3.zero, Vector3.one);
		[SerializeField] Material[] m_Materials = new Material[0];
		[System.NonSerialized] bool instanced;

		public Bounds bounds => Bounds.Around(transform, localBounds.center, localBounds.size);
		/// <summary>Whether a camera sees it: enabled, on an active object and inside an enabled camera's view.</summary>
		public bool isVisible => enabled && gameObject.activeInHierarchy && Object.FindObjectsOfType<Camera>().Any(c => c.enabled && Sees(c));
		bool Sees(Camera c)
		{
			Vector3 v = c.WorldToViewportPoint(bounds.center);
			float margin = bounds.extents.magnitude / Mathf.Max(Mathf.Abs(v.z), 1e-3f);
			return v.z + bounds.extents.magnitude > c.nearClipPlane && v.z < c.farClipPlane
				&& v.x > -margin && v.x < 1f + margin && v.y > -margin && v.y < 1f + margin;
		}

		public Material sharedMaterial
		{
			get => m_Materials.Length > 0 ? m_Materials[0] : null;
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}
		// As in Unity, the first use of material gives this renderer its own copies.
		public Material material
		{
			get { Instance(); return sharedMaterial; }
			set { sharedMaterial = value; instanced = true; }
		}
		void Instance()
		{
			if (instanced) return;
			instanced = true;
			if (m_Materials.Length == 0) m_Materials = new[] { new Material((Shader)null) { name = "Default-Material" } };
			for (int i = 0; i < m_Materials.Length; i++)
				if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		Material m_Material;
		/// <summary>The font's material unless one is set.</summary>
		public Material material { get => m_Material ??= new Material((Shader)null) { name = "Font Material" }; set => m_Material = value; }
	}

	public static class Graphics
	{
		/// <summary>
		/// Does nothing in this stub; Unity's Blit draws the source into the destination texture
		/// through the material.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
