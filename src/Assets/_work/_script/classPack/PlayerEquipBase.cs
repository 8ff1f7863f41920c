/// <summary>
/// 锻造类窗口共用的选中装备:选中的装备序号(-1为未选)与选中的列表格子
/// </summary>
public class PlayerEquipBase : BasePanel
{
	/// <summary>
	/// -1 means nothing is selected. PlayerEquipPanel.dispose resets it to this value.
	/// </summary>
	public static int selectIndex = -1;
	public static ListCell selectCell;
}
