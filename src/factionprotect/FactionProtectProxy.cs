/*
 * Sends faction protect requests on the default connection and turns the replies into
 * notifications. The ranking page lives in FactionWarUtil: it is read when requesting and
 * overwritten by each reply. A server push with the running event's time, wave, monsters and mode
 * goes straight to the tip panel, not through a notification.
 */
namespace AssemblyCSharp
{
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// 仙盟守护：信息、开启、进入、排行，和进行中的波数
	/// </summary>
	public class FactionProtectProxy : PureMVC.Patterns.Proxy
	{
		public static string NAME = "FactionProtectProxy";

		private IConnection con;

		public FactionProtectProxy() : base(NAME)
		{
			this.con = ConnectionManager.getConnection("default");

			MsgUtil.addEventListener("50400312", this.rFactionProtectWinInfo);
			MsgUtil.addEventListener("50400313", this.rOpenFactionProtect);
			MsgUtil.addEventListener("50400315", this.rFactionProtectRank);
			// 80400380 has no matching request here; it is handled whenever the server pushes it.
			MsgUtil.addEventListener("80400380", this.onFactionProtectInfo);
		}

		//请求仙盟守护信息。
		public void sFactionProtectWinInfo()
		{
			this.con.sendMsg(new BaseCmd(10400312));
		}
		//返回仙盟守护信息：状态和难度。
		private void rFactionProtectWinInfo(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto50400312 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto50400312)) as Proto.Proto50400312;
				Hashtable data = new Hashtable();
				data["state"] = vo.state;
				data["mode"] = vo.mode;
				this.SendNotification("rFactionProtectWinInfo", data);
			}
		}
		//请求开启仙盟守护。
		public void sOpenFactionProtect(int mode)
		{
			Proto.Proto10400313 cmd = new Proto.Proto10400313();
			cmd.mode = mode;
			this.con.sendMsg(cmd);
		}
		//开启成功后刷新信息。
		private void rOpenFactionProtect(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				// A successful open asks for the info again so the window sees the new state.
				this.sFactionProtectWinInfo();
			}
		}
		//请求进入仙盟守护。
		public void sEnterFactionProtect()
		{
			this.con.sendMsg(new BaseCmd(10400314));
		}
		//请求仙盟守护排行的当前页。
		public void sFactionProtectRank()
		{
			Proto.Proto10400315 cmd = new Proto.Proto10400315();
			// The request uses whatever page FactionWarUtil holds, so callers move through pages
			// by changing it first.
			cmd.page_index = FactionWarUtil.page;
			this.con.sendMsg(cmd);
		}
		//返回仙盟守护排行。
		private void rFactionProtectRank(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto50400315 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto50400315)) as Proto.Proto50400315;
				FactionWarUtil.page = vo.page_index;
				FactionWarUtil.totalPage = vo.total_page;
				List<object> list = new List<object>();
				foreach (Proto.ProtoProtectRank r in vo.rank_set)
				{
					RankInfoVO item = new RankInfoVO();
					// The rank goes into lastRankHang, while rankHang keeps its default.
					item.lastRankHang = r.rank;
					item.rankName = r.name;
					item.rankFighting = r.score;
					list.Add(item);
				}
				this.SendNotification("rFactionProtectRank", list);
			}
		}
		//仙盟守护进行中：剩余时间、波数、怪物、难度。
		private void onFactionProtectInfo(object evt)
		{
			Proto.Proto80400380 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400380)) as Proto.Proto80400380;
			// The tip panel is updated directly through its singleton.
			FactionProtectTipPanel.getInstance().setData(vo.left_time, vo.wave, vo.monster, vo.mode);
		}
	}
}
