/*
 * Wraps the auction protocol on the "default" connection. Each s* method packs a Hashtable, an int
 * or nothing into a numbered request and sends it. The constructor registers a handler for each
 * reply code, and each handler checks the error code, decodes the body where needed and re-sends
 * the result as a notification of the same name. Listing replies become lists of AuctionBrowseVO
 * inside a Hashtable under currPage, totalPage and itemList, which the panels read. Only error
 * -1306 on a purchase is acted on; other non-zero codes produce no notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using Proto;

using PureMVC.Patterns;

namespace AssemblyCSharp
{
	public class AuctionProxy : Proxy
	{
		public static string NAME = "AuctionProxy";
		
		IConnection con;
		
		public AuctionProxy() : base(NAME)
		{
			// The connection is fetched once here and shared by every send below.
			con = ConnectionManager.getConnection("default");
			
			// Reply codes 50100501 to 50100508 pair with the requests 10100501 to 10100508 by
			// their trailing digits.
			MsgUtil.addEventListener("50100501", new MsgUtil.funcDelegate(rAuctionSearchInfo));
			MsgUtil.addEventListener("50100502", new MsgUtil.funcDelegate(rAuctionOnSale));
			MsgUtil.addEventListener("50100503", new MsgUtil.funcDelegate(rAuctionOnBuy));
			MsgUtil.addEventListener("50100504", new MsgUtil.funcDelegate(rMyAuctionInfo));
			MsgUtil.addEventListener("50100505", new MsgUtil.funcDelegate(rGetBackAuctionItem));
			MsgUtil.addEventListener("50100506", new MsgUtil.funcDelegate(rContinueAuctionItem));
			MsgUtil.addEventListener("50100507", new MsgUtil.funcDelegate(rGetLastAuctionPrice));
			MsgUtil.addEventListener("50100508", new MsgUtil.funcDelegate(rGetBackAllAuctionItem));
		}
		
		/**
		 * 拍卖查询
		 */
		public void sAuctionSearchInfo(object data)
		{
			// Each key must hold a boxed int: unboxing a missing key throws
			// NullReferenceException, and a value of another numeric type throws
			// InvalidCastException.
			Hashtable ht = data as Hashtable;
			
			Proto10100501 proto = new Proto10100501();
			proto.main_type              = (int)ht["main_type"];
			proto.sub_type               = (int)ht["sub_type"];
			proto.page_index             = (int)ht["page_index"];
			proto.level                  = (int)ht["sort_lvl"];
			proto.color                  = (int)ht["sort_color"];
			// The panel's price-sort index is sent as sort_type, and its currency filter as price.
			proto.sort_type              = (int)ht["sort_price"];
			proto.price                  = (int)ht["sort_money"];
			con.sendMsg<Proto10100501>(proto);
		}

		private void rAuctionSearchInfo(object evt)
		{
			// Nothing is sent on a non-zero error code, so the panel keeps its previous list.
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto50100501 rProto = (MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto50100501))as Proto50100501);

				Hashtable data = new Hashtable();
				data["sort_type"]  = rProto.sort_type;
				data["main_type"]  = rProto.main_type;
				data["sub_type"]   = rProto.sub_type;
				// page_index and total_page are renamed to the keys AuctionPanel.setListData
				// reads.
				data["currPage"]   = rProto.page_index;
				data["totalPage"]  = rProto.total_page;
				
				AuctionBrowseVO abVO;
				List<object> list = new List<object>();
				for (int i = 0; i < rProto.market_set.Count; i++)
				{
					ProtoMarketItem protoMarket = rProto.market_set[i];
					abVO           = new AuctionBrowseVO();
					// The id is stored as a string; sAuctionOnBuy turns it back into an int with
					// int.Parse.
					abVO.id        = protoMarket.item_id.ToString();
					abVO.counts    = protoMarket.item_amount;
					abVO.market_index = protoMarket.market_index;
					abVO.moneyType = protoMarket.money_type;
					abVO.price     = protoMarket.money_amount;
					abVO.left_time = protoMarket.left_time;
					// equipInfo is set only when the listing has equip data, and AuctionListItem
					// checks it for null before using it.
					if (protoMarket.equip != null) abVO.equipInfo = protoMarket.equip;
					list.Add(abVO);
				}
				data["itemList"] = list;
				SendNotification("rAuctionSearchInfo", data);
			}
		}
		
		/**
		 * 拍卖上架
		 */
		public void sAuctionOnSale(object data)
		{
			Hashtable ht = data as Hashtable;
			
			Proto10100502 proto = new Proto10100502();
			proto.sale_type                 = (int)ht["sale_type"];
			proto.money_type                = (int)ht["money_type"];
			proto.money_amount              = (int)ht["money_amount"];
			proto.item_index                = (int)ht["item_index"];
			proto.item_amount               = (int)ht["count"];
			proto.send_brocast              = (int)ht["broadcast"];
			con.sendMsg<Proto10100502>(proto);
		}
		
		private void rAuctionOnSale(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				SendNotification("rAuctionOnSale");
			}
		}
		
		/**
		 * 拍卖购买
		 */
		public void sAuctionOnBuy(object data)
		{
			Hashtable ht = data as Hashtable;
			
			Proto10100503 proto = new Proto10100503();
			proto.market_index          = (int)ht["market_index"];
			// The id must be a numeric string, or int.Parse throws FormatException.
			proto.item_id               = int.Parse((string)ht["id"]);
			proto.buy_amount            = (int)ht["count"];
			con.sendMsg<Proto10100503>(proto);
		}
		
		private void rAuctionOnBuy(object evt)
		{
			int errorCode = ((ByteCode)evt).getErrorCode();
			if (errorCode == 0)
			{
				SendNotification("rAuctionOnBuy");
			}
			// 铜钱不足
			else if (errorCode.Equals((-1306)))
			{
				// The cancel flag and the button captions are static on MyAlert, so they are set
				// before showWindow. Confirming runs GoBuyCopper.
				MyAlert.cancelEnable = true;
				MyAlert.OK_STR = LanUtil.getValue(101927);
				MyAlert.CANCEL_STR = LanUtil.getValue(101910);
				MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(100333), LanUtil.getValue(107023)), GoBuyCopper, "", null, 0, false, 24, 478, 277);
			}
		}
		
		private void GoBuyCopper()
		{
			// The mall tab is chosen before the open request and all windows are closed, so the
			// mall opens alone on the USUAL tab.
			MallWindow.selectIndex = MallConfig.USUAL;
			NewBieUtil.closeAllWin();
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall", 0, 1));
		}
		
		/**
		 * 我的拍卖
		 */
		public void sMyAuctionInfo(int p)
		{
			Proto10100504 proto = new Proto10100504();
			proto.page_index			 = p;
			con.sendMsg<Proto10100504>(proto);
		}
		
		private void rMyAuctionInfo(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				// Decoded the same way as the search reply, but from onsell_set and with no sort
				// or type fields.
				Proto50100504 rProto = (MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto50100504))as Proto50100504);
				
				Hashtable data = new Hashtable();
				data["currPage"]  = rProto.page_index;
				data["totalPage"] = rProto.total_page;
				AuctionBrowseVO abVO;
				List<object> list = new List<object>();
				for (int i = 0; i < rProto.onsell_set.Count; i++)
				{
					ProtoMarketItem protoMarket = rProto.onsell_set[i];
					abVO           = new AuctionBrowseVO();
					abVO.id        = protoMarket.item_id.ToString();
					abVO.counts    = protoMarket.item_amount;
					abVO.market_index = protoMarket.market_index;
					abVO.moneyType = protoMarket.money_type;
					abVO.price     = protoMarket.money_amount;
					abVO.left_time = protoMarket.left_time;
					if (protoMarket.equip != null) abVO.equipInfo = protoMarket.equip;
					list.Add(abVO);
				}
				data["itemList"] = list;
				SendNotification("rMyAuctionInfo", data);
			}
		}
		
		/**
		 * 收回拍卖物品
		 */
		public void sGetBackAuctionItem(int market_index)
		{
			Proto10100505 proto = new Proto10100505();
			proto.market_index      = market_index;
			con.sendMsg<Proto10100505>(proto);
		}
		
		private void rGetBackAuctionItem(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				SendNotification("rGetBackAuctionItem");
			}
		}
		
		/**
		 * 继续拍卖物品
		 */
		public void sContinueAuctionItem(object data)
		{
			Hashtable ht = data as Hashtable;
			
			Proto10100506 proto = new Proto10100506();
			proto.market_index   = (int)ht["market_index"];
			proto.money_type     = (int)ht["money_type"];
			proto.money_amount   = (int)ht["money_amount"];
			proto.send_brocast   = (int)ht["broadcast"];
			con.sendMsg<Proto10100506>(proto);
		}
		
		private void rContinueAuctionItem(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				SendNotification("rContinueAuctionItem");
			}
		}

		/**
		 * 获取上次拍卖价格
		 */
		public void sGetLastAuctionPrice(object data)
		{
			Hashtable ht = data as Hashtable;
			Proto10100507 proto = new Proto10100507();
			// item_id must be a numeric string for int.Parse.
			proto.item_id       = int.Parse((string)ht["item_id"]);
			con.sendMsg<Proto10100507>(proto);
		}
		
		private void rGetLastAuctionPrice(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto50100507 rProto = (MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto50100507))as Proto50100507);
				Hashtable data = new Hashtable();
				data["last_copper"]    = rProto.last_copper;
				data["last_gold"]      = rProto.last_gold;
				// The fee rate is passed on under the key "tax".
				data["tax"]            = rProto.fee_per;
				SendNotification("rGetLastAuctionPrice", data);
			}
		}
		
		/**
		 * 一键收回所有拍卖物品
		 */
		public void sGetBackAllAuctionItem()
		{
			// This request carries only the command id, with no body fields.
			BaseCmd proto = new BaseCmd(10100508);
			con.sendMsg<BaseCmd>(proto);
		}
		
		private void rGetBackAllAuctionItem(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				SendNotification("rGetBackAllAuctionItem");
			}
		}
	}
}
