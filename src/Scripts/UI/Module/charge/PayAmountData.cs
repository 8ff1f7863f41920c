/// <summary>
/// 充值体系数据
/// </summary>
public class PayAmountObject
{
	//充值金额--rmb
	public int rmb;
	
	//充值获取的晶元数量
	public int ingot;
	
	//充值商品ID
	public int waresid;
}
