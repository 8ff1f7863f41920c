/*
 * Singleton persistent MonoBehaviour. Each public Load method passes a type code to load, which
 * returns a cached bundle at once or joins the callback to one shared download per URL. The
 * download coroutine reports progress, gives up at a timeout, and builds a LoadParam for its type.
 * It caches only results that hold an asset bundle and calls each waiting callback with its own
 * copy carrying that caller's customParam. Text and byte results are not cached, so each later
 * request downloads them again. removeResource and RemoveResource drop cached bundles or pending
 * callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 资源与数据加载:按地址用WWW在协程里加载,加载完成后回调LoadParam;资源包按地址缓存到removeResource
	/// </summary>
	public class LoadManager : MonoBehaviour
	{
		/// <summary>
		/// Result kinds chosen in download: bundle, bundle plus atlas, text, or raw bytes.
		/// </summary>
		const int BUNDLE = 0, ATLAS = 1, TEXT = 2, BYTES = 3;

		private static LoadManager instance;

		// 已加载的资源
		private Dictionary<string, LoadParam> loaded = new Dictionary<string, LoadParam>();
		// 加载中的请求
		private Dictionary<string, LoadRequest> loading = new Dictionary<string, LoadRequest>();

		public static LoadManager getInstance()
		{
			if (instance == null)
			{
				GameObject go = new GameObject("LoadManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<LoadManager>();
			}
			return instance;
		}

		public static LoadManager Instance
		{
			get { return getInstance(); }
		}

		public static void UnloadUnusedAssets()
		{
			Resources.UnloadUnusedAssets();
		}

		// 场景/特效/模型资源包
		public void LoadSceneUnity3d(string url, LoadRequest.DownCompleteDelegate complete, object customParam = null, LoadRequest.DownErrorDelegate error = null, LoadRequest.ProgressDelegate progress = null, int channel = 2)
		{
			load(url, BUNDLE, complete, customParam, error, progress);
		}

		// 按类型加载
		public void Load(LoadFileType type, string url, LoadRequest.DownCompleteDelegate complete)
		{
			if (type == LoadFileType.UNITY3D)
				load(url, BUNDLE, complete, null, null, null);
		}

		// 模块图集资源包,回调参数带UIAtlas
		public void LoadModuleResource(string url, LoadRequest.DownCompleteDelegate complete, object customParam = null, LoadRequest.DownErrorDelegate error = null, LoadRequest.ProgressDelegate progress = null, int channel = 2)
		{
			load(url, ATLAS, complete, customParam, error, progress);
		}

		public void LoadJson(string url, LoadRequest.DownCompleteDelegate complete, object customParam = null, LoadRequest.DownErrorDelegate error = null, LoadRequest.ProgressDelegate progress = null, int channel = 2)
		{
			load(url, TEXT, complete, customParam, error, progress);
		}

		public void LoadTxt(string url, LoadRequest.DownCompleteDelegate complete, object customParam = null, LoadRequest.DownErrorDelegate error = null, LoadRequest.ProgressDelegate progress = null, int channel = 2)
		{
			load(url, TEXT, complete, customParam, error, progress);
		}

		// 二进制数据(地图mpt、压缩数据),回调参数只有byteArr
		public void LoadMpt(string url, LoadRequest.DownCompleteDelegate complete, object customParam = null, LoadRequest.DownErrorDelegate error = null, LoadRequest.ProgressDelegate progress = null, int channel = 2)
		{
			load(url, BYTES, complete, customParam, error, progress);
		}

		/// <summary>
		/// 释放地址的资源;unloadAll 时连同从包里取出的资源
		/// </summary>
		public void removeResource(string url, bool unloadAll = false)
		{
			LoadParam param;
			if (url == null || !loaded.TryGetValue(url, out param)) return;
			loaded.Remove(url);
			// Unload(false) keeps objects already taken from the bundle; true unloads them as
			// well.
			if (param.assetbundle != null) param.assetbundle.Unload(unloadAll);
		}

		/// <summary>
		/// 取消地址上这个回调;没有别的等待者时释放资源
		/// </summary>
		public void RemoveResource(string url, LoadRequest.DownCompleteDelegate complete)
		{
			LoadRequest request;
			if (url != null && loading.TryGetValue(url, out request))
			{
				// completes and customParams are parallel lists, so both lose the same index; only
				// the first matching registration goes.
				int i = request.completes.IndexOf(complete);
				if (i >= 0)
				{
					request.completes.RemoveAt(i);
					request.customParams.RemoveAt(i);
				}
				// While a download is pending, nothing is unloaded; the bundle is still cached
				// when the download finishes.
				return;
			}
			removeResource(url);
		}

		private void load(string url, int type, LoadRequest.DownCompleteDelegate complete, object customParam, LoadRequest.DownErrorDelegate error, LoadRequest.ProgressDelegate progress)
		{
			LoadParam done;
			if (loaded.TryGetValue(url, out done))
			{
				// A cache hit calls complete synchronously, before load returns.
				if (complete != null) complete(copy(done, customParam));
				return;
			}
			LoadRequest request;
			if (!loading.TryGetValue(url, out request))
			{
				request = new LoadRequest(url, type);
				loading[url] = request;
				// Only the first request for a URL starts a coroutine; later calls just add their
				// callbacks to it.
				StartCoroutine(download(request));
			}
			request.add(complete, customParam, error, progress);
		}

		private IEnumerator download(LoadRequest request)
		{
			WWW www = new WWW(request.requestURl);
			// TIME_OUT_FRAMES is turned into seconds at 30 frames per second; a value of 300 would
			// allow 10 seconds.
			float timeout = Time.realtimeSinceStartup + LoadRequest.TIME_OUT_FRAMES / 30f;
			while (!www.isDone && Time.realtimeSinceStartup < timeout)
			{
				foreach (LoadRequest.ProgressDelegate p in request.progresses) p(www.progress, 0);
				yield return null;
			}
			// Cleared before callbacks run, so a callback asking for the same URL starts fresh or
			// hits the cache.
			loading.Remove(request.requestURl);
			// A timeout leaves isDone false, so it takes the same error path as a failed request.
			if (!www.isDone || www.error != null)
			{
				Debug.LogWarning("load error: " + request.requestURl + " " + www.error);
				foreach (LoadRequest.DownErrorDelegate e in request.errors) e(request);
				yield break;
			}
			LoadParam param = new LoadParam();
			param.url = request.requestURl;
			switch (request.loadType)
			{
				case BUNDLE:
					param.assetbundle = www.assetBundle;
					break;
				case ATLAS:
					param.assetbundle = www.assetBundle;
					// The atlas prefab is looked up by file name, and a UIAtlas is added if the
					// prefab lacks one.
					GameObject go = param.assetbundle.Load(atlasName(param.url), typeof(GameObject)) as GameObject;
					param.uiatlas = go.GetComponent<UIAtlas>() ?? go.AddComponent<UIAtlas>();
					break;
				case TEXT:
					param.text = www.text;
					break;
				default:
					param.byteArr = www.bytes;
					break;
			}
			// Only bundle results are cached, which covers BUNDLE and ATLAS loads.
			if (param.assetbundle != null) loaded[param.url] = param;
			for (int i = 0; i < request.completes.Count; i++)
			{
				// Each waiting caller gets a separate copy carrying its own customParam.
				if (request.completes[i] != null) request.completes[i](copy(param, request.customParams[i]));
			}
		}

		private static string atlasName(string url)
		{
			// Example: "res/ui/pack.v2.unity3d" gives "pack", cut at the first dot.
			string name = url.Substring(url.LastIndexOf('/') + 1);
			int dot = name.IndexOf('.');
			return dot < 0 ? name : name.Substring(0, dot);
		}

		private static LoadParam copy(LoadParam param, object customParam)
		{
			LoadParam p = new LoadParam();
			p.url = param.url;
			p.assetbundle = param.assetbundle;
			p.uiatlas = param.uiatlas;
			p.text = param.text;
			p.byteArr = param.byteArr;
			// The copy shares the bundle, atlas and byte array with the original; only customParam
			// differs.
			p.customParam = customParam;
			return p;
		}
	}
}
