namespace AssemblyCSharp
{
	/// <summary>
	/// 加载方式(LoadManager 的 channel 参数):缓存并替换已加载的同名资源
	/// </summary>
	public class LoadType
	{
		public const int CACHE_AND_REPLACE = 3;
	}
}
