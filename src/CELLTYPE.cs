/// <summary>
/// 锻造窗口里装备图的格子类型
/// </summary>
public class CELLTYPE
{
	public const int PACK_CELL = 0;
}
