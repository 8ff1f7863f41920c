/*
 * Exchanges divination messages with the server. Send methods write requests to the default
 * connection. Handlers registered in the constructor decode each reply into DivineUtil's static
 * fields and then notify the mediator. The info reply rebuilds the item lists and costs. The
 * divination reply looks up won items by index in that list, so an info reply must come first. A
 * refresh reply only asks for info again.
 */
using Proto;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	public class DivineProxy : Proxy
	{
		private IConnection con;
		public static string NAME = "DivineProxy";
		public DivineProxy() : base(NAME)
		{
			con = ConnectionManager.getConnection("default");
			MsgUtil.addEventListener("50401801", rDivineInfo);
			MsgUtil.addEventListener("50401802", rDivine);
			MsgUtil.addEventListener("50401804", rDivineRefresh);
			MsgUtil.addEventListener("80401801", rDivineRecord);
		}

		//占卜面板
		public void sDivineInfo()
		{
			con.sendMsg(new BaseCmd(10401801));
		}

		private void rDivineInfo(object evt)
		{
			if (((ByteCode)evt).getErrorCode() != 0)
				return;
			Proto50401801 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50401801)) as Proto50401801;
			DivineUtil.itemListDic.Clear();
			DivineUtil.ownItemListDic.Clear();
			foreach (ProtoPairObj item in msg.item_list)
			{
				ToolVO vo = MoreUtil.getVoById(item.obj_id.ToString());
				// Items keep reply order, so their positions match the indices used by own_list
				// and by rDivine.
				vo.counts = item.obj_value;
				DivineUtil.itemListDic.Add(vo);
			}
			foreach (int index in msg.own_list)
				DivineUtil.ownItemListDic.Add(DivineUtil.itemListDic[index]);
			DivineUtil.unusualItemListDic = DivineUtil.getUnusualItem();
			DivineUtil.divineLeftTimes = msg.left_times;
			DivineUtil.divineMaxTimes = msg.max_times;
			DivineUtil.vipFreeTimes = msg.vip_free_times;
			DivineUtil.currentMoneyCost = msg.once_money;
			DivineUtil.currentItemCost = msg.once_item;
			DivineUtil.allMoneyCost = msg.all_money;
			DivineUtil.allItemCost = msg.all_item;
			DivineUtil.refreshMoneyCost = msg.refresh_money;
			DivineUtil.refreshItemCost = msg.refresh_item;
			DivineUtil.needItem = msg.once_item;
			// divineOpenMode is sent on the first reply and whenever the mode changes, and always
			// before the list refreshes.
			if (DivineUtil.currentMode != msg.mode || DivineUtil.isFirst)
			{
				DivineUtil.currentMode = msg.mode;
				SendNotification("divineOpenMode");
			}
			SendNotification("refreshPanelList");
			SendNotification("refreshPanelCost");
			SendNotification("refreshChallengeList");
			SendNotification("refreshUnusualList");
			if (DivineUtil.isFirst)
			{
				DivineUtil.isFirst = false;
				SendNotification("showOwnItemEffectFirstTime");
			}
		}

		//占卜:占一次或全占,占得的物品飘字提示
		public void sDivine(bool all)
		{
			Proto10401802 msg = new Proto10401802();
			msg.all = all ? 1 : 0;
			con.sendMsg<Proto10401802>(msg);
			SendNotification("disableDivineButtons");
		}

		private void rDivine(object evt)
		{
			// This runs before the error check, so a failed divination still unlocks the buttons
			// that sDivine disabled.
			SendNotification("enableDivineButtons");
			if (((ByteCode)evt).getErrorCode() != 0)
				return;
			Proto50401802 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50401802)) as Proto50401802;
			// Each won index adds the item to the owned and pending-tip lists, lowers the left
			// times and raises playcounts; for example, two indices lower divineLeftTimes by 2.
			foreach (int index in msg.index_list)
			{
				ToolVO vo = DivineUtil.itemListDic[index];
				DivineUtil.ownItemListDic.Add(vo);
				DivineUtil.lastTimeOwnItemList.Add(vo);
				DivineUtil.divineLeftTimes--;
				DivineUtil.playcounts++;
				SendNotification("showOwnItemEffect", index);
			}
			DivineUtil.ShowAwardItemsTips();
			SendNotification("refreshPanelCost");
			SendNotification("refreshChallengeList");
		}

		//刷新面板上的物品
		public void sDivineRefresh()
		{
			con.sendMsg(new BaseCmd(10401804));
		}

		private void rDivineRefresh(object evt)
		{
			// A successful refresh changes no local state; it only requests info again, and that
			// reply redraws the panel.
			if (((ByteCode)evt).getErrorCode() == 0)
				sDivineInfo();
		}

		private void rDivineRecord(object evt)
		{
			Proto80401801 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80401801)) as Proto80401801;
			DivineUtil.InsertMessage(msg.record);
			SendNotification("refreshMessageList");
		}
	}
}
