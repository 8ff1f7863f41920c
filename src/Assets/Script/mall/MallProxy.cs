/*
 * Exchanges mall messages with the server over the default connection. Each request is built from
 * an int or a Hashtable and sent as a Proto message. The constructor subscribes a handler for each
 * of the three reply codes, and each handler acts only when the error code is 0. The list reply is
 * grouped by shop_type and sent on as rGetMallInfo together with the activity flag and time.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 商城:商品列表与购买
/// </summary>
public class MallProxy : Proxy
{
	public static string NAME = "MallProxy";
	IConnection con;

	public MallProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100401", rGetMallInfo);
		MsgUtil.addEventListener("50100402", rMallBuy);
		MsgUtil.addEventListener("50101601", rMallGivePresent);
	}

	public void sGetMallInfo(int shopType)
	{
		Proto10100401 msg = new Proto10100401();
		msg.shop_type = shopType;
		con.sendMsg<Proto10100401>(msg);
	}

	private void rGetMallInfo(object evt)
	{
		// A nonzero error code sends nothing, so the window keeps its current list.
		if (((ByteCode)evt).getErrorCode() == 0)
		{
			Proto50100401 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100401)) as Proto50100401;
			// 商城分类(shop_type) -> 商品列表
			Hashtable mallList = new Hashtable();
			for (int i = 0; i < msg.item_set.Count; i++)
			{
				ProtoMallItem item = msg.item_set[i];
				MallItemVO vo = new MallItemVO();
				vo.shop_type = item.shop_type;
				vo.index = item.index;
				vo.id = item.item_id;
				vo.typeList.AddRange(item.type_list);
				vo.money_type = item.money_type;
				vo.base_price = item.base_price;
				vo.curr_price = item.cur_price;
				vo.vip_price = item.vip_price;
				vo.limit_type = item.limit_type;
				vo.person_limit_num = item.person_limit_num;
				vo.server_limit_num = item.server_limit_num;
				vo.left_num = item.left_num;
				// Groups items by shop_type. For example, items of types 1, 1 and 3 give key 1
				// with two items and key 3 with one.
				if (!mallList.ContainsKey(vo.shop_type))
					mallList[vo.shop_type] = new List<object>();
				(mallList[vo.shop_type] as List<object>).Add(vo);
			}
			// Keys read by the window: activity_active, activity_time and mall_list.
			Hashtable data = new Hashtable();
			data["activity_active"] = msg.activity_active;
			data["activity_time"] = msg.activity_time;
			data["mall_list"] = mallList;
			SendNotification("rGetMallInfo", data);
		}
	}

	public void sMallBuy(Hashtable ht)
	{
		Proto10100402 msg = new Proto10100402();
		// The Hashtable values must be boxed ints, or these casts throw.
		msg.shop_type = (int)ht["shop_type"];
		msg.item_id = (int)ht["item_id"];
		msg.item_amount = (int)ht["item_amount"];
		con.sendMsg<Proto10100402>(msg);
	}

	private void rMallBuy(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
		{
			// Success carries no body, and the window refreshes the remaining counts itself.
			SendNotification("rMallBuy");
		}
	}

	// 买下商品送给好友(按名字)
	public void sMallGivePresent(Hashtable ht)
	{
		Proto10101601 msg = new Proto10101601();
		msg.shop_type = (int)ht["shop_type"];
		msg.item_id = (int)ht["item_id"];
		msg.item_amount = (int)ht["item_amount"];
		msg.role_name = (string)ht["role_name"];
		con.sendMsg<Proto10101601>(msg);
	}

	private void rMallGivePresent(object evt)
	{
		// 送出了:关掉赠送窗口;不成时留着改名字
		if (((ByteCode)evt).getErrorCode() == 0)
			SendNotification("rMallGivePresent");
	}
}
