/// <summary>
/// 物品的基本属性：在哪个背包的第几格，数量，绑定，图标
/// </summary>
public class ToolBaseVO : IToolVO
{
	public string id { get; set; }
	public int index { get; set; }			//背包序列值
	public int packType { get; set; }		//背包类型
	public int counts { get; set; }			//数量
	public int bind { get; set; }			//0.未绑定 1.绑定
	public string url { get; set; }			//图标地址

	/// <summary>
	/// Sets only location, id and count, so bind stays 0 (unbound, per the field comment) and url
	/// stays null until something assigns them.
	/// </summary>
	public ToolBaseVO(int packType, int index, string id, int counts)
	{
		this.packType = packType;
		this.index = index;
		this.id = id;
		this.counts = counts;
	}
}
