/// <summary>
/// 基金卡类型
/// </summary>
public enum FundCardType
{
	Week,
	Month,
}
