// Stand-in for Unity's Transform: hierarchy, local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;
		internal Transform m_Parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
		public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
		public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
		public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => m_LocalRotation = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
			set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
			set => m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

		public Transform parent { get => m_Parent; set => SetParent(value, true); }
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			GameObject g = gameObject;
			List<GameObject> tree = new List<GameObject>();
			Dictionary<GameObject, bool> before = new Dictionary<GameObject, bool>();
			foreach (Transform t in Descendants()) { tree.Add(t.gameObject); before[t.gameObject] = t.gameObject.activeInHierarchy; }
			m_Parent?.children.Remove(this);
			m_Parent = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			Engine.ActivationChanged(tree, before);
		}
		static float Div(float a, float b) => b == 0f ? a : a / b;

		public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_Parent) if (t == p) return true; return false; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		// This transform and every transform below it, depth first.
		internal IEnumerable<Transform> Descendants()
		{
			yield return this;
			foreach (Transform c in new List<Transform>(children))
				foreach (Transform d in c.Descendants()) yield return d;
		}

		/// <summary>
		/// Scales each axis by lossyScale and then rotates, so under a rotated parent with unequal
		/// scale this drops the shear that Unity's full matrix keeps.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public void Rotate(Vector3 euler) => m_LocalRotation = m_LocalRotation * Quaternion.Euler(euler);
		public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
		public void LookAt(Vector3 target) => LookAt(target, Vector3.up);
		public void LookAt(Vector3 target, Vector3 worldUp)
		{
			Vector3 d = target - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}
}
