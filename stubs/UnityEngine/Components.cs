// Stand-in for Unity's built-in components and assets (UnityEngine): Collider, BoxCollider, Renderer, MeshRenderer,
// LineRenderer, Camera, Animation, Animator, ParticleSystem, AudioSource, AudioListener, Material, Shader, Texture,
// Texture2D, TextAsset. They hold what is set on them; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool trigger;
		public bool enabled { get; set; } = true;
		public bool isTrigger { get { return trigger; } set { trigger = value; if (value) Physics.triggers.Add(this); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class Renderer : Component
	{
		Material mat;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// material and sharedMaterial are the same object here, while Unity's material getter
		/// gives the renderer its own copy of the shared material on first use.
		/// </summary>
		public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
		public Material sharedMaterial { get { return material; } set { mat = value; } }
		public Material[] materials { get { return new[] { material }; } set { mat = value.Length > 0 ? value[0] : null; } }
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		readonly List<Vector3> points = new List<Vector3>();
		public void SetVertexCount(int count) { while (points.Count < count) points.Add(Vector3.zero); if (points.Count > count) points.RemoveRange(count, points.Count - count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns any camera found, where Unity's main is the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(ScreenToWorldPoint(position), transform.forward); }
		/// <summary>
		/// One screen pixel maps to one unit in the camera's local space, without the projection,
		/// clip planes or orthographicSize that Unity applies.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.TransformPoint(new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z)); }
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			return new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
		}
	}

	public class Animation : Behaviour
	{
		public string playing { get; private set; }
		public bool Play() { return true; }
		public bool Play(string animation) { playing = animation; return true; }
		public void Stop() { playing = null; }
		public bool isPlaying { get { return playing != null; } }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public float speed { get; set; } = 1f;
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
	}

	public class ParticleSystem : Component
	{
		public float startSize { get; set; } = 1f;
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public int renderQueue { get; set; } = -1;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public Texture GetTexture(string propertyName) { return propertyName == "_MainTex" ? mainTexture : textures.TryGetValue(propertyName, out Texture t) ? t : null; }
		public void SetTexture(string propertyName, Texture texture) { if (propertyName == "_MainTex") mainTexture = texture; else textures[propertyName] = texture; }
		/// <summary>
		/// The property name is ignored and only the main texture's offset and scale change, unlike
		/// Unity, which keeps them per property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Nothing is decoded and width and height stay as they were; Unity resizes the texture to
		/// the loaded image.
		/// </summary>
		public bool LoadImage(byte[] data) { return data != null; }
		public void Apply() { }
	}

	public class TextAsset : Object
	{
		internal string content = "";
		internal byte[] data = new byte[0];
		public string text { get { return content; } }
		public byte[] bytes { get { return data; } }
	}
}
