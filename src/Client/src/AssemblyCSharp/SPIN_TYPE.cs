/// <summary>
/// 幸运转盘类型:购买转盘、充值转盘
/// </summary>
public enum SPIN_TYPE
{
	Purchase,
	Recharge,
}
