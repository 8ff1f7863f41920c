// Stand-in for Unity's WWW and AssetBundle (UnityEngine): real http GET through HttpClient in the background,
// file:// urls and plain paths read real files; bundles and textures are blank placeholders. A placeholder bundle file
// may name, a line each, by type, the components its prefabs carry (e.g. "UIAtlas" for an atlas bundle): Load adds them;
// any other line is the path of an empty part the prefab holds (e.g. "Camera/cha01"), for code that looks its parts up by
// name; a path may end in a type, a component of that part (e.g. "effect/UnityEngine.MeshRenderer").
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient();
		readonly Task<byte[]> download;
		AssetBundle bundle;

		public WWW(string url)
		{
			this.url = url;
			download = url.StartsWith("http://") || url.StartsWith("https://")
				? http.GetByteArrayAsync(url)
				: Task.Run(() => File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url));
		}

		public string url { get; private set; }
		public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;
		// As in Unity, a download is never done in the frame that asked for it, even a file read that is.
		readonly int askedInFrame = Time.frameCount;
		public bool isDone { get { return download.IsCompleted && Time.frameCount > askedInFrame; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error
		{
			get { return !isDone || download.Status == TaskStatus.RanToCompletion ? null : (download.Exception?.GetBaseException().Message ?? "canceled"); }
		}
		public byte[] bytes { get { return isDone && error == null ? download.Result : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(2, 2); } }
		public AssetBundle assetBundle { get { return isDone && error == null ? bundle ?? (bundle = new AssetBundle { name = url, components = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries) }) : null; } }
		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		internal string[] components = new string[0];
		public bool Contains(string name) { return true; }
		public Object Load(string name) { return Prefab(name); }
		public Object Load(string name, Type type) { return type == typeof(GameObject) || type == typeof(Object) ? Prefab(name) : null; }

		GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name, false);
			foreach (string c in components) Part(go.transform, c);
			return go;
		}

		static void Part(Transform parent, string path)
		{
			foreach (string name in path.Split('/'))
			{
				Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null);
				if (t != null) { parent.gameObject.AddComponent(t); continue; }
				Transform next = parent.Find(name);
				if (next == null)
				{
					next = new GameObject(name, false).transform;
					next.parent = parent;
				}
				parent = next;
			}
		}
		public Object[] LoadAll() { return new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}
}
