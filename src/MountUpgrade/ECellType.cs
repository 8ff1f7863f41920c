/// <summary>
/// 坐骑装备格子的类型(点开的物品详情按它给按钮):背包里的、坐骑身上的
/// </summary>
public class ECellType
{
	public const int EINVENTORY = 0;
	public const int EMOUNT_EQUIP = 32;
}
