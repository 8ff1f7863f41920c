/// <summary>
/// 物品格子的显示类型
/// </summary>
public class Cell
{
	//只显示图标和数量,不分类,不可点击
	public const int icon_type_3_line = 12;
}
