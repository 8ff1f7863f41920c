/// <summary>
/// 物品的绑定:0 未绑定(可交易),1 已绑定
/// </summary>
public enum BIND_KIND
{
	CAN_BIND = 0,
	CANT_BIND = 1
}
