/// <summary>
/// 背包格子的点击类型：在哪个窗口旁边打开的背包
/// </summary>
public enum PackType
{
	PT_AUCTION = 1,		//拍卖上架
	PT_SHOP = 5,		//出售给商店
	PT_POST = 11,		//放入邮件
}
