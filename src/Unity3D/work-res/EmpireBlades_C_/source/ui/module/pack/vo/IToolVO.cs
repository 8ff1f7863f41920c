/// <summary>
/// 背包格子里显示的物品
/// </summary>
public interface IToolVO
{
	/// <summary>
	/// Implemented by ToolBaseVO, whose constructor sets id, index, packType and counts.
	/// </summary>
	string id { get; set; }
	int index { get; set; }
	int packType { get; set; }
	int counts { get; set; }
	int bind { get; set; }
	string url { get; set; }
}
