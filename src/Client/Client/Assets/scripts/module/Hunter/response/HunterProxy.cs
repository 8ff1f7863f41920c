/*
 * Sends the hunting-ground requests (enter, shop info, shop purchase, rank) on the default
 * connection and handles the enter reply. That reply's time, score, count and three item lists are
 * written into the static HunterPanelData, then a "rEnterHunter" notification goes out. After that
 * the on-screen HunterPanel is either created under MainPanel.topLeft or, if it already exists,
 * refreshed from the stored data.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 猎魔:进入猎魔场(返回的积分、道具写进 HunterPanelData,任务栏位置显示猎魔面板),兑换商店与排行的请求
/// </summary>
public class HunterProxy : Proxy
{
	public static string NAME = "HunterProxy";
	IConnection con;

	public HunterProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		// The enter reply is the only message this class listens for; shop and rank replies are
		// not handled here.
		MsgUtil.addEventListener("50403001", rEnterHunter);
	}

	public void sEnterHunter(object body)
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10403001));
	}

	public void sGetShopInfo(object body)
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10403002));
	}

	public void sBuyShopItem(Proto11403003 msg)
	{
		con.sendMsg<Proto11403003>(msg);
	}

	public void sGetRank(Proto10403004 msg)
	{
		con.sendMsg<Proto10403004>(msg);
	}

	private void rEnterHunter(object evt)
	{
		// A nonzero error code leaves HunterPanelData and the panel untouched.
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50403001 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50403001)) as Proto50403001;
		HunterPanelData.time = msg.left_time;
		HunterPanelData.score = msg.score;
		HunterPanelData.count = msg.count;
		HunterPanelData.dic[1] = toItems(msg.score_list);
		HunterPanelData.dic[0] = toItems(msg.tool_list);
		HunterPanelData.dic[2] = toItems(msg.back_list);
		SendNotification("rEnterHunter");
		// The data is stored first, so an existing panel's SetData and SetSelfData see this
		// reply's values.
		if (HunterPanel.instance == null)
			UICreate.create<HunterPanel>(MainPanel.topLeft, 0, -50).name = "hunterPanel";
		else
		{
			HunterPanel.instance.SetData();
			HunterPanel.instance.SetSelfData(HunterPanelData.time);
		}
	}

	/// <summary>
	/// Converts protocol items to HunterPanelItemVO in list order: index is the position, num
	/// becomes a string, and x and y become pos. An empty list gives an empty result.
	/// </summary>
	private List<object> toItems(List<ProtoHunterItem> items)
	{
		List<object> list = new List<object>();
		for (int i = 0; i < items.Count; i++)
		{
			HunterPanelItemVO vo = new HunterPanelItemVO();
			vo.index = i;
			vo.name = items[i].name;
			vo.num = items[i].num.ToString();
			vo.pos = new Vector2(items[i].x, items[i].y);
			list.Add(vo);
		}
		return list;
	}
}
