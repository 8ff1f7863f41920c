/*
 * Proxy for the faction express ranking messages on the default connection. The constructor
 * subscribes two handlers. The first turns a rank-window message into FubenRankVo entries in
 * FactionExpressUtil.lastRankList and then requests the rank window through "menuOpen". The second
 * records the page numbers and posts a Hashtable of FECarInfoListVO rows plus the remaining time
 * as "r_FERankInfo". sFERankInfo sends the page request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class FERankProxy:PureMVC.Patterns.Proxy
	
{
	public FERankProxy():base(FERankProxy.NAME)
	{
		this.connection = ConnectionManager.getConnection ("default");
		
		MsgUtil.addEventListener("80400365",OnOpenFactionExpressRankWindow);
		MsgUtil.addEventListener("50400322",rFERankInfo);
	}
	
	public static string NAME = "FERankProxy"; 
	private IConnection connection;
	
	/**阵营商车排行请求(第page页)*/
	public void sFERankInfo(int page)
	{
		Proto.Proto10400322 p = new Proto.Proto10400322 ();
		p.page_index = page;
		connection.sendMsg (p);
	}

	/**阵营商车排行返回：排行和活动剩余时间*/
	private void rFERankInfo(object obj)
	{
		// A reply with a nonzero error code is dropped, so the page state stays unchanged and no
		// notification is sent.
		if (((ByteCode)obj).getErrorCode () == 0) 
		{
			Proto.Proto50400322 p = MsgUtil.unSerialize (((ByteCode)obj).getBody (), typeof(Proto.Proto50400322)) as Proto.Proto50400322;
			FactionExpressUtil.currPage = p.page_index;
			FactionExpressUtil.allPage = p.total_page;
			List<object> list = new List<object> ();
			foreach (Proto.ProtoLeagueRank r in p.rank_set) 
			{
				FECarInfoListVO vo = new FECarInfoListVO ();
				vo.item_rank = r.item_rank;
				vo.item_name = r.item_name;
				vo.item_resource = r.item_resource;
				vo.league_id = r.league_id;
				vo.pixel_x = r.pixel_x;
				vo.pixel_y = r.pixel_y;
				list.Add (vo);
			}
			// Listeners read the rows under "rank_set" and the remaining time under "left_time".
			Hashtable data = new Hashtable ();
			data ["rank_set"] = list;
			data ["left_time"] = p.left_time;
			AppFacade.getInstance ().SendNotification ("r_FERankInfo", data);
		}
	}

	private void OnOpenFactionExpressRankWindow(object obj)
	{
		if (((ByteCode)obj).getErrorCode () == 0) 
		{
			Proto.Proto80400365 send = MsgUtil.unSerialize (((ByteCode)obj).getBody (), typeof(Proto.Proto80400365)) as Proto.Proto80400365;

			// The list is cleared first so rows from an earlier ranking do not remain. It is
			// filled before "menuOpen" is sent because FERankRooView reads it while building its
			// list.
			FactionExpressUtil.lastRankList.Clear ();
			for (int i = 0, len = send.rank_set.Count; i < len; i ++) 
			{
				FubenRankVo fubenRankVo = new FubenRankVo ();
				fubenRankVo.index = send.rank_set [i].item_rank;
				fubenRankVo.name = send.rank_set [i].item_name;
				fubenRankVo.px = send.rank_set [i].pixel_x;
				fubenRankVo.py = send.rank_set [i].pixel_y;
				FactionExpressUtil.lastRankList.Add (fubenRankVo);
			}
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionExpressRankWindow", 0, 0, null));
		}
	}
}
