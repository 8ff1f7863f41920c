/*
 * Gathers every caller waiting on one address and load type. Each add appends a completion
 * callback and its custom parameter together, so index i of completes always matches index i of
 * customParams. Error and progress callbacks are appended only when they are non-null, so those
 * lists can be shorter and do not line up with completes.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 一个地址的加载请求:等待它的回调,失败时回调的参数
	/// </summary>
	public class LoadRequest
	{
		public delegate void DownCompleteDelegate(LoadParam param);
		public delegate void DownErrorDelegate(LoadRequest request);
		public delegate void ProgressDelegate(float progress, int totalSize);

		// 加载通道
		public static class LoadChannel
		{
			public const int ASSETBUNDLE_0 = 0;
			public const int ASSETBUNDLE_1 = 1;
			public const int ASSETBUNDLE_2 = 2;
		}

		// 超时帧数(按每秒30帧计)
		public static int TIME_OUT_FRAMES = 300;

		public string requestURl;
		public int loadType;
		public List<DownCompleteDelegate> completes = new List<DownCompleteDelegate>();
		public List<object> customParams = new List<object>();
		public List<DownErrorDelegate> errors = new List<DownErrorDelegate>();
		public List<ProgressDelegate> progresses = new List<ProgressDelegate>();

		public LoadRequest(string url, int loadType)
		{
			requestURl = url;
			this.loadType = loadType;
		}

		public void add(DownCompleteDelegate complete, object customParam, DownErrorDelegate error, ProgressDelegate progress)
		{
			completes.Add(complete);
			customParams.Add(customParam);
			if (error != null) errors.Add(error);
			if (progress != null) progresses.Add(progress);
		}
	}
}
