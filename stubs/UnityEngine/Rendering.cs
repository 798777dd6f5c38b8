// Stand-ins for Unity's camera and rendering types: plain state, nothing is drawn.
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

		public static Camera main =>
			Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.CompareTag("MainCamera"));
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }

	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader?.name; }
		public void SetFloat(string property, float value) => properties[property] = value;
		public void SetVector(string property, Vector4 value) => properties[property] = value;
		public float GetFloat(string property) => properties.TryGetValue(property, out object v) ? (float)v : 0f;
		public Vector4 GetVector(string property) => properties.TryGetValue(property, out object v) ? (Vector4)v : new Vector4();
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
