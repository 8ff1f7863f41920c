/// <summary>
/// 物品格子的类型(PackImage.cellType)
/// </summary>
public class DragParams
{
	public class EnumDragType
	{
		// 只看物品详情
		public const int ITEM = 12;
	}
}
