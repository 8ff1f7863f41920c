/*
 * Names the two pack update kinds; PackListUtil.update treats any type other than DEL as an add.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 背包格子更新的类型
	/// </summary>
	public class UpdateConfig
	{
		public const string ADD = "add";
		public const string DEL = "del";
	}
}
