namespace AssemblyCSharp
{
	/// <summary>
	/// 加载通道:优先加载(LoadManager 的 channel 参数,默认 2)
	/// </summary>
	public class LoadPriority
	{
		public const int High = 1;
	}
}
