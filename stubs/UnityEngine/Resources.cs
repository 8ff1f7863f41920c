// Stand-in for Unity's Resources (UnityEngine): Load reads a real file under <data dir>/Resources, trying any extension.
// Text files give a TextAsset, images a blank Texture2D, other files a blank prefab GameObject; no file gives null.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv" };
		static readonly string[] imageExtensions = { ".png", ".jpg", ".jpeg", ".tga" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = FindFile(path);
			if (file == null) return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			string name = Path.GetFileNameWithoutExtension(file);
			Object asset;
			if (textExtensions.Contains(ext))
			{
				byte[] data = File.ReadAllBytes(file);
				asset = new TextAsset { content = System.Text.Encoding.UTF8.GetString(data), data = data };
			}
			else if (imageExtensions.Contains(ext)) asset = new Texture2D(2, 2);
			else asset = new GameObject(name, false);
			asset.name = name;
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Application.dataPath, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (File.Exists(full)) return full;
			if (!Directory.Exists(dir)) return null;
			return Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
		}

		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
