/// <summary>
/// 金额文字的货币(MoneyConfig.makeMoneyString 的 type):3 元宝,4 铜钱(银)
/// </summary>
public enum MONEY_TYPE
{
	GOLD = 3,
	YIN = 4
}
