/*
 * Sends the two check-in commands over the default connection and handles their replies. Both
 * replies update the shared WelfareUtil fields before notifying, and the info reply also turns
 * each item into a SignVo for SignWindow.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 签到:签到信息(11401201)与领取今天的奖励(11401202)
/// </summary>
public class WelfareProxy : Proxy
{
	public static string NAME = "WelfareProxy";
	private IConnection con;

	public WelfareProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51401201", rGetWelfareInfo);
		MsgUtil.addEventListener("51401202", rGetWelfareIndex);
	}

	public void sGetWelfareInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11401201));
	}

	private void rGetWelfareInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51401201 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51401201)) as Proto51401201;
		WelfareUtil.currentIndex = msg.current_index;
		WelfareUtil.award = msg.award;
		List<SignVo> list = new List<SignVo>();
		for (int i = 0; i < msg.item_list.Count; i++)
		{
			ProtoSignItem item = msg.item_list[i];
			SignVo vo = new SignVo();
			// index is the item's position in the reply list.
			vo.index = i;
			vo.toolVo = MoreUtil.PackVo(item.id.ToString());
			vo.toolVo.counts = item.amount;
			vo.toolVo.bind = item.bind;
			// The VIP fields are set only for a positive vip_lvl, so items without one keep the
			// SignVo defaults. need_show_lvl follows the same rule.
			if (item.vip_lvl > 0)
			{
				vo.vipLvl = item.vip_lvl;
				vo.countNum = item.count_num;
			}
			if (item.need_show_lvl > 0)
				vo.needShowLvl = item.need_show_lvl;
			list.Add(vo);
		}
		SendNotification("rGetWelfareInfo", list);
	}

	public void sGetWelfareIndex()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11401202));
	}

	private void rGetWelfareIndex(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		// This reply carries only the new index and award flag and no item list, so the view is
		// told just to refresh.
		Proto51401202 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51401202)) as Proto51401202;
		WelfareUtil.currentIndex = msg.current_index;
		WelfareUtil.award = msg.award;
		SendNotification("rGetWelfareIndex");
	}
}
