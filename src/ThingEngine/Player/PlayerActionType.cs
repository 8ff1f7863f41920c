namespace AssemblyCSharp
{
	/// <summary>
	/// 角色的动作号
	/// </summary>
	public enum PlayerActionType
	{
		Wait = 0,		//站
		Run = 1,		//走
		Attack = 2,		//攻击
		Dead = 4,		//死亡
		Rush = 6,		//冲锋
	}
}
