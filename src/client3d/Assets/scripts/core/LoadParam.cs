/*
 * Holds what one finished load yields, plus the caller's own parameter, for its completion
 * callback.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 加载完成的回调参数
	/// </summary>
	public class LoadParam
	{
		public string url;
		public AssetBundle assetbundle;
		public UIAtlas uiatlas;
		public string text;
		public byte[] byteArr;
		public object customParam;
	}
}
