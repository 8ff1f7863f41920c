/*
 * Client record of one mall product, filled field by field from ProtoMallItem in MallProxy.
 * typeList starts empty. When limit_type is 0, left_num is not shown in the cell.
 */
using System.Collections.Generic;

/// <summary>
/// 商城里的一件商品
/// </summary>
public class MallItemVO
{
	public int id;
	public int index;
	public int shop_type;				//商城分类
	public List<int> typeList = new List<int>();
	public int money_type;
	public int base_price;				//原价
	public int curr_price;				//现价
	public int vip_price;
	public int limit_type;				//0 不限购
	public int person_limit_num;
	public int server_limit_num;
	public int left_num;				//剩余可购数量
	public bool isFashionPanel;
	public bool isPanicPanel;
}
