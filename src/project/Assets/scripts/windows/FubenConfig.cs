/*
 * String keys naming the single, double and multiple dungeon list pages.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 副本列表分页
	/// </summary>
	public class FubenConfig
	{
		public const string Single = "single";
		public const string Double = "double";
		public const string multiple = "multiple";
	}
}
