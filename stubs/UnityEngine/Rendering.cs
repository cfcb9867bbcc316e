// Stand-in for the engine's rendering types. Nothing is drawn: cameras, renderers, materials and
// textures keep the values set on them, and GL and Graphics calls do nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public RenderTexture targetTexture;
		[SerializeField] float m_Aspect = -1f;

		// Without an aspect of its own, a camera takes it from what it renders into.
		public float aspect
		{
			get
			{
				if (m_Aspect > 0) return m_Aspect;
				if (targetTexture != null) return (float)targetTexture.width / targetTexture.height;
				return (float)Screen.width / Screen.height;
			}
			set { m_Aspect = value; }
		}

		public void ResetAspect() { m_Aspect = -1f; }

		/// <summary>
		/// Always the identity here, whereas Unity builds a projection from the field of view,
		/// aspect and clip planes.
		/// </summary>
		public Matrix4x4 projectionMatrix { get { return Matrix4x4.identity; } }

		public static Camera main
		{
			get
			{
				return Host.components.OfType<Camera>()
					.FirstOrDefault(c => c.awoken && c.enabled && c.go.live && c.go.tag == "MainCamera");
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[SerializeField] Material m_Material;
		[NonSerialized] bool instanced;

		public Material sharedMaterial
		{
			get { return m_Material; }
			set { m_Material = value; instanced = false; }
		}

		// The first use of material gives this renderer a copy of its own, as the engine does.
		public Material material
		{
			get
			{
				if (!instanced && m_Material != null)
				{
					m_Material = new Material(m_Material);
					instanced = true;
				}
				return m_Material;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer {}
	public class ParticleRenderer : Renderer {}

	public class TrailRenderer : Renderer {}

	public class ParticleAnimator : Component
	{
		public Color[] colorAnimation = new Color[5];
		public Vector3 force;
		public Vector3 rndForce;
	}

	public class Shader : Object
	{
		public bool isSupported { get { return true; } }

		/// <summary>
		/// Any name yields a new shader here, whereas Unity returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		Dictionary<string, object> properties = new Dictionary<string, object>();

		public Shader shader;

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			properties = new Dictionary<string, object>(source.properties);
		}

		/// <summary>
		/// Always one pass here, whatever the shader, whereas Unity counts the passes of the
		/// material's shader.
		/// </summary>
		public int passCount { get { return 1; } }
		public bool SetPass(int pass) { return true; }

		/// <summary>
		/// True only for properties set on this material, whereas Unity answers from the properties
		/// its shader declares.
		/// </summary>
		public bool HasProperty(string propertyName) { return properties.ContainsKey(propertyName); }

		T Get<T>(string propertyName)
		{
			object value;
			return properties.TryGetValue(propertyName, out value) && value is T ? (T)value : default(T);
		}

		public Color GetColor(string propertyName) { return Get<Color>(propertyName); }
		public void SetColor(string propertyName, Color color) { properties[propertyName] = color; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName); }
		public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }
		public Vector2 GetTextureOffset(string propertyName) { return Get<Vector2>(propertyName + "_Offset"); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { properties[propertyName + "_Offset"] = offset; }
	}

	public class Texture : Object
	{
		static int lastID;
		int nativeID = ++lastID;

		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;

		public int GetNativeTextureID() { return nativeID; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class RenderTexture : Texture
	{
		public bool isPowerOfTwo;
		public bool isCubemap;

		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.ARGB32) {}

		/// <summary>
		/// Depth and format are dropped here, whereas Unity keeps them as the texture's depth
		/// buffer and format.
		/// </summary>
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
		}

		public bool Create() { return true; }
	}

	public class TextAsset : Object
	{
		byte[] _bytes;

		/// <summary>An asset holding the given bytes, as a bundle carries a text or binary file.</summary>
		public TextAsset(byte[] bytes) { _bytes = bytes; }

		public byte[] bytes { get { return _bytes; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(_bytes); } }
	}

	public static class GL
	{
		public const int QUADS = 7;

		public static void Begin(int mode) {}
		public static void End() {}
		public static void PushMatrix() {}
		public static void PopMatrix() {}
		public static void LoadIdentity() {}
		public static void LoadOrtho() {}
		public static void LoadProjectionMatrix(Matrix4x4 mat) {}
		public static void TexCoord2(float x, float y) {}
		public static void Vertex3(float x, float y, float z) {}
		public static void InvalidateState() {}
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) {}
		public static void Blit(Texture source, RenderTexture dest, Material mat) {}
		public static void DrawTexture(Rect screenRect, Texture texture) {}
	}
}
