/*
 * Handles the client side of the faction fighting activity. Public s-methods send requests over
 * the default connection. The handlers registered in the constructor decode incoming messages into
 * PureMVC notifications. Every handler ignores a message whose error code is non-zero, so a
 * failure produces no notification at all. Both ranking replies are reshaped into a Hashtable with
 * currPage, totalPage, itemList and an optional myInfo entry. The on-handlers for fight events
 * store data in FactionFightingUtil and AreaUtil or open windows directly, so the fight UI reads
 * that shared state rather than a notification body. A successful registration chains straight
 * into first-page requests for both ranking lists.
 */
namespace AssemblyCSharp
{
	using System.Collections;
	using System.Collections.Generic;

	public class FactionFightingProxy : PureMVC.Patterns.Proxy
	{
		public static string NAME = "FactionFightingProxy";

		/// <summary>
		/// Fetched once in the constructor; every request method below sends through this same
		/// connection.
		/// </summary>
		private IConnection con;

		public FactionFightingProxy() : base(NAME)
		{
			this.con = ConnectionManager.getConnection("default");

			// Listeners are added here, so no reply is handled until this proxy has been
			// constructed.
			MsgUtil.addEventListener("50100629", this.rRegisterFactionFighting);
			MsgUtil.addEventListener("50100630", this.rEnterFactionFighting);
			MsgUtil.addEventListener("50400306", this.rGetFactionFightingPlayerList);
			MsgUtil.addEventListener("50400307", this.rGetFactionFightingFactionList);
			MsgUtil.addEventListener("50400308", this.rOpenFactionFightingWindow);
			MsgUtil.addEventListener("50400309", this.rGetFactionFightingAward);
			MsgUtil.addEventListener("50400310", this.rCloseFactionFightingWindow);
			MsgUtil.addEventListener("50400311", this.rGetFactionFightingState);
			MsgUtil.addEventListener("80400336", this.onFactionFightingResultListNoti);
			MsgUtil.addEventListener("80400337", this.onEnterFactionFighting);
			MsgUtil.addEventListener("80400338", this.onFactionFightingResult);
			MsgUtil.addEventListener("80400339", this.onAcceptFactionFightingPlayer);
			MsgUtil.addEventListener("80400340", this.onUpdateFighterData);
		}
		
		//请求报名天地宝库。
		public void sRegisterFactionFighting()
		{
			// The command carries only its id and no body.
			BaseCmd cmd =new BaseCmd (10100629);
			this.con.sendMsg(cmd);
		}
		//返回请求天地宝库结果。
		private void rRegisterFactionFighting(object evt)
		{
			// On success the proxy notifies first, then refreshes page 1 of both lists so the
			// window shows fresh rankings after signing up.
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				this.SendNotification("rRegisterFactionFighting");
				//第一次请求帮派列表
				this.sGetFactionFightingFactionList (1);
				//第一次请求个人列表
				this.sGetFactionFightingPlayerList (1);
			}
		}
		//请求进入天地宝库。
		public void sEnterFactionFighting()
		{
			BaseCmd cmd =new BaseCmd (10100630);
			this.con.sendMsg(cmd);
		}
		//返回进入天地宝库结果。
		private void rEnterFactionFighting(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				//打开view
				AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam ("activity",-1,2,null));
				this.SendNotification("rEnterFactionFighting");
			}
		}
		//请求获取天地宝库个人对战信息。
		public void sGetFactionFightingPlayerList(int page)
		{
			Proto.Proto10400306 cmd = new Proto.Proto10400306 ();
			// Pages are 1-based: registration asks for 1 and the window starts its paging at 1.
			cmd.page_index=page;
			this.con.sendMsg(cmd);
		}
		//返回获取天地宝库个人对战信息结果。
		private void rGetFactionFightingPlayerList(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				// The as-cast yields null if the decoded object is not of this type.
				Proto.Proto50400306 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto50400306))as Proto.Proto50400306;
				// Payload keys read by the window: currPage and totalPage are copied straight from
				// the reply, itemList holds the converted rows, and myInfo is optional.
				Hashtable data=new Hashtable ();
				data["currPage"] = vo.page_index;
				data["totalPage"] = vo.total_page;


				FactionFightingPersonListItemVO vo2;
				List<object> list = new List<object>();
				// Rows are copied field by field in the order received, so the list keeps the
				// reply's ordering.
				for (int i = 0; i< vo.role_set.Count;i++)
				{
					Proto.ProtoLMRole vo1=vo.role_set[i];
					vo2 = new FactionFightingPersonListItemVO();
					vo2.rank = vo1.rank_index;
					vo2.playerId = vo1.role_id;
					vo2.playerName = vo1.role_name;
					vo2.factionName = vo1.league_name;
					vo2.force = vo1.role_force;
					vo2.score = vo1.fight_score;
					list.Add(vo2);
				}
				// myInfo is only set when the reply includes the player's own row. Reading a
				// missing Hashtable key returns null, which the window treats as "hide my row".
				if(vo.self_role!=null)
				{
					vo2 = new FactionFightingPersonListItemVO();
					vo2.rank = vo.self_role.rank_index;
					vo2.playerId = vo.self_role.role_id;
					vo2.playerName = vo.self_role.role_name;
					vo2.factionName = vo.self_role.league_name;
					vo2.force = vo.self_role.role_force;
					vo2.score = vo.self_role.fight_score;
					data["myInfo"] = vo2;
				}

				data["itemList"] = list;
				this.SendNotification("rGetFactionFightingPlayerList",data);
			}
		}
		//请求获取天地宝库帮派对战信息。
		public void sGetFactionFightingFactionList(int page)
		{
			Proto.Proto10400307 cmd = new Proto.Proto10400307 ();
			cmd.page_index = page;
			this.con.sendMsg(cmd);
		}
		//返回获取天地宝库帮派对战信息结果。
		private void rGetFactionFightingFactionList(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto50400307 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto50400307))as Proto.Proto50400307;

				// Same payload shape as the player list, but with faction rows.
				Hashtable data=new Hashtable ();
				data["currPage"] = vo.page_index;
				data["totalPage"] = vo.total_page;

				FactionFightingFactionListItemVO vo2;
				List<object> list = new List<object>();
				for (int i = 0; i< vo.league_set.Count;i++)
				{
					Proto.ProtoMarLeague vo1=vo.league_set[i];
					vo2 = new FactionFightingFactionListItemVO();
					vo2.rank = vo1.rank;
					vo2.factionId = vo1.league_id;
					vo2.leaderName = vo1.leader_name;
					vo2.factionName = vo1.league_name;
					vo2.factionForce = vo1.league_force;
					vo2.factionScore = vo1.league_score;
					list.Add(vo2);
				}
				if(vo.self_league!=null)
				{
					vo2 = new FactionFightingFactionListItemVO();
					vo2.rank = vo.self_league.rank;
					vo2.factionId = vo.self_league.league_id;
					vo2.leaderName = vo.self_league.leader_name;
					vo2.factionName = vo.self_league.league_name;
					vo2.factionForce = vo.self_league.league_force;
					vo2.factionScore = vo.self_league.league_score;
					data["myInfo"] = vo2;
				}
				data["itemList"] = list;
				this.SendNotification("rGetFactionFightingFactionList",data);
			}
		}
		//请求打开天地宝库界面。
		public void sOpenFactionFightingWindow()
		{
			BaseCmd cmd =new BaseCmd (10400308);
			this.con.sendMsg(cmd);
		}
		//返回打开天地宝库界面结果。
		private void rOpenFactionFightingWindow(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto50400308 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto50400308))as Proto.Proto50400308;
				Hashtable data=new Hashtable ();
				// The flags are passed through unchanged as 0/1 values.
				data["hadSign"] = vo.sign_flag; // 是否已经报名 0；否；1；是。
				data["hadAward"] = vo.reward_flag; //是否已经领取奖励 0；否；1；是。
				data["leftTime"] = vo.left_time; //剩余时间。
				this.SendNotification("rOpenFactionFightingWindow",data);
			}
		}
		//请求领取天地宝库奖励。
		public void sGetFactionFightingAward()
		{
			BaseCmd cmd =new BaseCmd (10400309);
			this.con.sendMsg(cmd);
		}
		//返回领取天地宝库奖励结果
		private void rGetFactionFightingAward(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				this.SendNotification("rGetFactionFightingAward");
			}
		}
		//请求关闭天地宝库界面。
		public void sCloseFactionFightingWindow()
		{
			BaseCmd cmd =new BaseCmd (10400310);
			this.con.sendMsg(cmd);
		}
		//返回关闭天地宝库界面结果。
		private void rCloseFactionFightingWindow(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				this.SendNotification("rCloseFactionFightingWindow");
			}
		}
		//请求获取天地宝库活动开启状态。
		public void sGetFactionFightingState()
		{
			BaseCmd cmd =new BaseCmd (10400311);
			this.con.sendMsg(cmd);
		}
		//返回获取天地宝库活动开启状态结果。
		private void rGetFactionFightingState(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto50400311 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto50400311))as Proto.Proto50400311;
				// The notification body is the raw open_flag value, not a Hashtable.
				this.SendNotification("rGetFactionFightingState",vo.open_flag); //活动开启状态 0：未开启；1：已开启。
			}
		}

		//请求天地宝库战斗请求通知变更。
		private void onFactionFightingResultListNoti(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto80400336 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400336))as Proto.Proto80400336;

				// One fight record is built per message. It is stored at the front of the shared
				// result list, and the notification itself carries no body.
				Hashtable data=new Hashtable ();
				data["winnerID"] = vo.win_id; 
				data["winnerName"] = vo.win_name; 
				data["winnerFaction"] = vo.win_league;

				data["loserID"] = vo.lose_id; 
				data["loserName"] = vo.lose_name; 
				data["loserFaction"] = vo.lose_league;

				data["fightState"] = vo.fight_state; //0胜，1败。

				FactionFightingUtil.addResultList(data);
				this.SendNotification("onFactionFightingResultListNoti");
			}
		}
		//请求进入天地宝库。
		private void onEnterFactionFighting(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto80400337 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400337))as Proto.Proto80400337;

				// A new VO replaces any previous one, so its hp/mp fields stay at their defaults
				// until onUpdateFighterData fills them.
				FactionFightingVO fightingData = new FactionFightingVO ();

				fightingData.leftTime = vo.left_time; //剩余时间。

				fightingData.currState = vo.martial_state; //1准备中阶段 2对决阶段。

				fightingData.totalTime = vo.total_time; //总时长 单位sec。

				fightingData.aID = vo.first_role.role_id;
				fightingData.aName = vo.first_role.role_name;
				fightingData.aSex = vo.first_role.role_sex;
				fightingData.aForce = vo.first_role.role_force;
				fightingData.aCarrer = vo.first_role.role_career;

				fightingData.bID = vo.second_role.role_id;
				fightingData.aLv = vo.first_role.role_level;
				fightingData.bLv = vo.second_role.role_level;
				fightingData.bName = vo.second_role.role_name;
				fightingData.bSex = vo.second_role.role_sex;
				fightingData.bForce = vo.second_role.role_force;
				fightingData.bCarrer = vo.second_role.role_career;

				// This must be assigned before isInFightingScene runs, because that method only
				// switches to the fight layout when fightingData is non-null.
				FactionFightingUtil.fightingData = fightingData;

				FactionFightingUtil.isInFightingScene();

				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam ("faction",0,2,null));
			}
		}
		//请求天地宝库战斗结果。
		private void onFactionFightingResult(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto80400338 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400338))as Proto.Proto80400338;
				// 1 sets isWin to true and 2 sets it to false, each with its own alert. 0 shows an
				// alert but leaves isWin as it was. Any other value shows no alert.
				switch(vo.result_state)
				{
				case 0:
					OperateAlert.getInstance().show(LanUtil.getValue("104824"));
					break;
				case 1:
					OperateAlert.getInstance().show(LanUtil.getValue("104825"));
					AreaUtil.isWin=true;
					break;
				case 2:
					OperateAlert.getInstance().show(LanUtil.getValue("104826"));
					AreaUtil.isWin=false;
					break;
				}
				// These AreaUtil result fields are set to -1 before the result window is shown.
				AreaUtil.addnima=-1;
				AreaUtil.addExp=-1;
				AreaUtil.resultRank=-1;
				AreaUtil.rankChange=-1;
				// This reuses the result-list notification name and sends no body.
				this.SendNotification("onFactionFightingResultListNoti");

				//显示胜负界面
				if(AreaUtil.isWin)
				{
					//播放胜利声音
					AudioManager.play("areako",false);
				}
				else
				{
					//播放失败声音
					AudioManager.play("areaYouLose",false);
				}
				AreaKo.getInstance().showWindow(AreaUtil.isWin);
			}
		}
		//请求接受天地宝库队员。
		private void onAcceptFactionFightingPlayer(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto80400339 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400339))as Proto.Proto80400339;
				// left_time is handed straight to the countdown window.
				FactionFightingCountDownWindow.getInstance().showWindow(vo.left_time);

			}
		}
		//帮派地图信息刷新
		private void onUpdateFighterData(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == 0)
			{
				Proto.Proto80400340 vo = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400340))as Proto.Proto80400340;
				// The VO is created here if this update arrives before any enter message, so the
				// fields below always have an object to write to.
				if(FactionFightingUtil.fightingData==null)
				{
					FactionFightingUtil.fightingData=new FactionFightingVO();
				}
				// Only the hp/mp fields are overwritten; names, ids and timers from the enter
				// message are kept.
				FactionFightingUtil.fightingData.aHp=vo.first_cur_blood;
				FactionFightingUtil.fightingData.aMaxHp=vo.first_total_blood;
				FactionFightingUtil.fightingData.aMp=vo.first_cur_magic;
				FactionFightingUtil.fightingData.aMaxMp=vo.first_total_magic;
				FactionFightingUtil.fightingData.bHp=vo.second_cur_blood;
				FactionFightingUtil.fightingData.bMaxHp=vo.second_total_blood;
				FactionFightingUtil.fightingData.bMp=vo.second_cur_magic;
				FactionFightingUtil.fightingData.bMaxMp=vo.second_total_magic;
				this.SendNotification("onUpdateFighterData");
			}
		}
	}
}
