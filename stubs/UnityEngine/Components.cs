// Stand-in for the Unity engine: the built-in components and assets the game touches
// (renderer and material, text mesh, GUI text, camera, collider, textures). Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		/// <summary>Each renderer owns its material, as Unity's renderer.material gives it a copy.</summary>
		public Material material
		{
			get { if (mat == null) mat = new Material(); return mat; }
			set { mat = value; }
		}
		internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
		{
			Renderer o = (Renderer)original;
			enabled = o.enabled;
			mat = o.mat == null ? null : new Material(o.mat);
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
		internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
		{
			TextMesh o = (TextMesh)original;
			text = o.text; color = o.color;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
		{
			base.CopyFrom(original, map);
			text = ((GUIText)original).text;
		}
	}

	public class Collider : Component { }

	/// <summary>A perspective camera looking along its transform's forward (+z).</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public int cullingMask = -1;

		/// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
		public static Camera main { get { return Engine.MainCamera(); } }

		public float aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }
		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }

		/// <summary>Screen pixels from the bottom left; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float z = local.z == 0f ? 1E-06f : local.z;
			float nx = local.x / (z * TanHalf * aspect), ny = local.y / (z * TanHalf);
			return new Vector3((nx + 1f) / 2f * Screen.width, (ny + 1f) / 2f * Screen.height, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float nx = s.x / Screen.width * 2f - 1f, ny = s.y / Screen.height * 2f - 1f;
			Vector3 local = new Vector3(nx * TanHalf * aspect * s.z, ny * TanHalf * s.z, s.z);
			return transform.position + transform.rotation * local;
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			return new Ray(near, near - transform.position);
		}

		internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
		{
			base.CopyFrom(original, map);
			Camera o = (Camera)original;
			fieldOfView = o.fieldOfView; nearClipPlane = o.nearClipPlane; cullingMask = o.cullingMask;
		}
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12 }

	public class Texture : Object
	{
		internal int w, h;
		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
	}

	/// <summary>Only the size is kept: there are no pixels.</summary>
	public class Texture2D : Texture
	{
		public TextureFormat format = TextureFormat.ARGB32;
		public Texture2D(int width, int height) { w = width; h = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { w = width; h = height; this.format = format; }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { w = width; h = height; this.format = format; return true; }
		public void Compress(bool highQuality) { }
		public void Apply() { }
		public void SetPixels(Color[] colors) { }
		/// <summary>Takes the size from a PNG header.</summary>
		public bool LoadImage(byte[] data)
		{
			int pw, ph;
			if (!PngSize(data, out pw, out ph)) return false;
			w = pw; h = ph;
			return true;
		}
		internal static bool PngSize(byte[] d, out int width, out int height)
		{
			width = height = 0;
			if (d == null || d.Length < 24 || d[0] != 0x89 || d[1] != 'P' || d[2] != 'N' || d[3] != 'G') return false;
			width = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
			height = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
			return true;
		}
	}
}
