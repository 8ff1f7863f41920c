/*
 * Sends ranking page and single-record requests on the default connection and turns the replies
 * into notifications. page tracks the last page that returned records, and the next-page request
 * builds on it.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 排行榜:各榜的名次列表(分页)和榜上一条记录的模型外观
/// </summary>
public class RankingProxy : Proxy
{
	public static string NAME = "RankingProxy";
	IConnection con;
	int page;	//已取到的页

	public RankingProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100701", rGetHangList);
		MsgUtil.addEventListener("50100702", rGetSingleInfo);
	}

	// rankType:榜的类型;isFirstTime 为 0 时取第一页,为 1 时取下一页
	public void sGetHangList(object body)
	{
		Hashtable ht = body as Hashtable;
		Proto10100701 msg = new Proto10100701();
		msg.rank_type = (int)ht["rankType"];
		// With page 3 loaded, isFirstTime 1 requests page 4 and isFirstTime 0 requests page 1.
		msg.page = (int)ht["isFirstTime"] == 0 ? 1 : page + 1;
		con.sendMsg<Proto10100701>(msg);
	}

	private void rGetHangList(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100701 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100701)) as Proto50100701;
		List<object> list = new List<object>();
		foreach (ProtoRankRecord r in msg.rank_list)
			list.Add(toVo(r, msg.rank_type));
		// An empty reply leaves page unchanged, so the next request asks for the same page again.
		if (list.Count > 0)
			page = msg.page;
		Hashtable data = new Hashtable();
		data["rankType"] = msg.rank_type;
		// A reply for page 1 gives 0, so the window replaces its list; page 2 or later gives 1, so
		// the rows are appended.
		data["dataType"] = msg.page > 1 ? 1 : 0;	//1:下一页,加在列表后
		data["list"] = list;
		data["rankRecord"] = msg.my_rank;
		SendNotification("rGetRankList", data);
	}

	// 榜上的一条记录 -> 窗口显示用的 RankInfoVO
	public static RankInfoVO toVo(ProtoRankRecord r, int rankType)
	{
		RankInfoVO vo = new RankInfoVO();
		vo.rankType = rankType;
		vo.rankHang = r.rank;
		vo.lastRankHang = r.last_rank;
		vo.rankName = r.name;
		vo.rankFighting = r.value;
		vo.rankPlayerID = r.role_id;
		vo.otherID = r.other_id;
		vo.kill = r.kill;
		return vo;
	}

	/// <summary>
	/// The reply arrives through rGetSingleInfo and becomes the window's model notification.
	/// </summary>
	public void sGetSingleInfo(RankInfoVO vo)
	{
		Proto10100702 msg = new Proto10100702();
		msg.rank_type = vo.rankType;
		msg.role_id = vo.rankPlayerID;
		msg.other_id = vo.otherID;
		con.sendMsg<Proto10100702>(msg);
	}

	private void rGetSingleInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		SendNotification("rSetRankingModel", MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100702)));
	}
}
