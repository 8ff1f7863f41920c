/*
 * Adds a MoneyVO, created empty, to UsData.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 玩家数据:角色数据(RoleData)的另一名字,持有货币
	/// </summary>
	public class PlayerVO : UsData
	{
		public MoneyVO moneyData = new MoneyVO();
	}
}
