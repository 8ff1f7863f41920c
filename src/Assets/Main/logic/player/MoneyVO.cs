namespace AssemblyCSharp
{
	/// <summary>
	/// 角色的钱
	/// </summary>
	public class MoneyVO
	{
		public int gold;			//元宝
		public int bind_gold;		//绑定元宝
		public int copper;			//铜钱
		public int bind_coppper;	//绑定铜钱
	}
}
