/*
 * Plain data for one auction listing; equipInfo carries the item's equipment proto.
 */
using Proto;

/// <summary>
/// 拍卖行里的一件物品
/// </summary>
public class AuctionBrowseVO
{
	public string id;
	public int counts;
	public int market_index;
	public int moneyType;
	public int price;
	public int left_time;
	public ProtoEquip equipInfo;
}
