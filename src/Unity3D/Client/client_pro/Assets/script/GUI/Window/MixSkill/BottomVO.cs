/// <summary>
/// Slot data for BottomItem. index is the slot position that is passed back to TakeIn.
/// </summary>
public class BottomVO
{
	/// <summary>
	/// 物品Id
	/// </summary>
	public string ID;
	/// <summary>
	/// 物品数量
	/// </summary>
	public int count;
	/// <summary>
	/// 所占位置索引
	/// </summary>
	public int index;
}
