/// <summary>
/// 一种婚礼:图(wedding 图集里的名字)、花费说明、需要的道具id
/// </summary>
public class WeddingCostVO
{
	public string weddingType;
	public string weddingCost;
	public string propId;
}
