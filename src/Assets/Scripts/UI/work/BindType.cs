/// <summary>
/// 物品的绑定状态
/// </summary>
public enum BindType
{
	UN_BIND = 0,
	BIND = 1
}
