/*
 * Handles the faction traffic with the server. Each s-method sends one request on the default
 * connection. Each r-handler, registered in the constructor by reply id, drops replies whose error
 * code isn't 0 (ok), decodes with body<T>, and then updates the player's faction record, updates
 * FactionUtil's shared fields, or sends a notification with the decoded data. Paged replies are
 * wrapped by page() into pageNow, totalPages and list tables. Some replies lead to more requests,
 * such as a member operation requesting the faction info and member page 1 again. operateType
 * carries the audit code from request to reply.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// 仙盟:列表与申请、创建、我的仙盟、成员、日志、审核、捐献、技能
	/// </summary>
	public class FactionProxy : Proxy
	{
		public new const string NAME = "FactionProxy";
		private IConnection con;
		/// <summary>
		/// Code from the latest sOperationAudit call; rOperationAudit sends it on with its
		/// notification.
		/// </summary>
		private int operateType;

		public FactionProxy() : base(NAME)
		{
			con = ConnectionManager.getConnection("default");
			MsgUtil.addEventListener("50100601", rHasFaction);
			MsgUtil.addEventListener("50100602", rFactionList);
			MsgUtil.addEventListener("50100603", rJoinInFaction);
			MsgUtil.addEventListener("50100605", rCreateFaction);
			MsgUtil.addEventListener("50100606", rMyFactionInfo);
			MsgUtil.addEventListener("50100607", rMemberManager);
			MsgUtil.addEventListener("50100608", rFactionLog);
			MsgUtil.addEventListener("50100609", rFactionAudit);
			MsgUtil.addEventListener("50100610", rOperationAudit);
			MsgUtil.addEventListener("50100612", rMemberOperate);
			MsgUtil.addEventListener("50100615", rExitFaction);
			MsgUtil.addEventListener("50100617", rRecruitFaction);
			MsgUtil.addEventListener("50100618", rFactionDonate);
			MsgUtil.addEventListener("50100619", rDonateLeft);
			MsgUtil.addEventListener("50100620", rFactionSkill);
			MsgUtil.addEventListener("50100621", rLearnFactionSkill);
			MsgUtil.addEventListener("50100622", rSalaryFaction);
			MsgUtil.addEventListener("50100633", rCrystalFactionList);
			MsgUtil.addEventListener("50100634", rEnterOtherFaction);
		}

		private static bool ok(object evt)
		{
			// An error code of 0 means success; each handler returns early otherwise.
			return ((ByteCode)evt).getErrorCode() == 0;
		}

		private static T body<T>(object evt)
		{
			// Uses a direct cast rather than as, so a reply that doesn't decode to T throws
			// instead of giving null.
			return (T)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(T));
		}

		private FactionVo myFaction
		{
			// Returns the live record in PlayerData, so assignments through it change the player's
			// data directly.
			get { return PlayerData.getInstance().data.factionVo; }
		}

		// 是否有仙盟
		public void sHasFaction()
		{
			con.sendMsg(new BaseCmd(10100601));
		}

		private void rHasFaction(object evt)
		{
			if (!ok(evt)) return;
			Proto50100601 msg = body<Proto50100601>(evt);
			myFaction.index = msg.league_index;
			// A league_index of 0 means the player has no faction.
			myFaction.hasFaction = msg.league_index != 0;
			// FactionUtil.rHasFaction runs only when FactionUtil.isClickIcon is set.
			if (FactionUtil.isClickIcon)
				FactionUtil.rHasFaction();
		}

		// 仙盟列表:[页码, 0 全部/1 只要能申请的]
		public void sFactionList(List<int> args)
		{
			Proto10100602 msg = new Proto10100602();
			msg.page_index = args[0];
			msg.type = args[1];
			con.sendMsg<Proto10100602>(msg);
		}

		private void rFactionList(object evt)
		{
			if (!ok(evt)) return;
			Proto50100602 msg = body<Proto50100602>(evt);
			// Page 1 starts a new list and later pages are appended: pages 1, 2 and 3 give all
			// three, and fetching page 1 again starts over.
			if (msg.page_index == 1)
				FactionUtil.oldFactionListAllData.Clear();
			List<object> list = new List<object>();
			foreach (ProtoLeagueItem item in msg.league_set)
			{
				FactionVo vo = new FactionVo();
				vo.rank = item.rank_index;
				// indexShow starts out equal to the rank.
				vo.indexShow = item.rank_index;
				vo.index = item.league_index;
				vo.name = item.league_name;
				vo.lvl = item.league_lvl;
				vo.fighting = item.league_force;
				vo.leaderName = item.leader_name;
				vo.count = item.member_count;
				vo.isApply = item.apply_state;
				list.Add(vo);
			}
			FactionUtil.oldFactionListAllData.AddRange(list);
			Hashtable result = new Hashtable();
			result["pageNow"] = msg.page_index;
			result["totalPages"] = msg.total_page;
			result["list"] = list;
			FactionUtil.rFactionList(result);
		}

		public void sJoinInFaction(List<object> indexs)
		{
			Proto10100603 msg = new Proto10100603();
			foreach (object index in indexs)
				msg.league_set.Add((int)index);
			con.sendMsg<Proto10100603>(msg);
		}

		// 被直接接受时其余申请作废，打开仙盟
		private void rJoinInFaction(object evt)
		{
			// Only a successful reply with join_flag 1 acts; any other flag does nothing.
			if (!ok(evt) || body<Proto50100603>(evt).join_flag != 1) return;
			myFaction.hasFaction = true;
			SendNotification("rJoinInFaction");
			FactionUtil.rCreateFaction();
		}

		public void sCancelJoinInFaction(int index)
		{
			Proto10100604 msg = new Proto10100604();
			msg.league_index = index;
			con.sendMsg<Proto10100604>(msg);
		}

		public void sCreateFaction(Hashtable c)
		{
			Proto10100605 msg = new Proto10100605();
			msg.league_name = (string)c["name"];
			msg.league_intro = (string)c["intro"];
			// The keys must hold a string, a string and a boxed int, or the casts throw.
			msg.create_type = (int)c["type"];
			con.sendMsg<Proto10100605>(msg);
		}

		private void rCreateFaction(object evt)
		{
			if (!ok(evt)) return;
			myFaction.index = body<Proto50100605>(evt).league_index;
			myFaction.hasFaction = true;
			FactionUtil.rCreateFaction();
		}

		public void sMyFactionInfo()
		{
			con.sendMsg(new BaseCmd(10100606));
		}

		private void rMyFactionInfo(object evt)
		{
			if (!ok(evt)) return;
			Proto50100606 msg = body<Proto50100606>(evt);
			FactionVo vo = myFaction;
			vo.index = msg.league_index;
			// Same rule as rHasFaction: a league index of 0 means no faction.
			vo.hasFaction = msg.league_index != 0;
			vo.name = msg.league_name;
			vo.lvl = msg.league_lvl;
			vo.position = msg.position;
			vo.currentExp = msg.cur_exp;
			vo.totalExp = msg.total_exp;
			vo.rank = msg.rank_index;
			vo.leaderName = msg.leader_name;
			vo.count = msg.member_count;
			vo.intro = msg.league_intro;
			vo.leftRecruitTime = msg.recruit_left_time;
			// The contribution and auto-accept settings go to FactionUtil, not to the faction
			// record.
			FactionUtil.currentDonate = msg.contribution;
			FactionUtil.isAutoAccept = msg.auto_accept;
			FactionUtil.autoAcceptFighting = msg.auto_force;
			SendNotification("rUpdateFactionInfo");
		}

		public void sMemberManager(int page)
		{
			Proto10100607 msg = new Proto10100607();
			msg.page_index = page;
			con.sendMsg<Proto10100607>(msg);
		}

		private void rMemberManager(object evt)
		{
			if (!ok(evt)) return;
			Proto50100607 msg = body<Proto50100607>(evt);
			List<object> list = new List<object>();
			foreach (ProtoLeagueMember m in msg.member_set)
			{
				MemberItemVO vo = new MemberItemVO();
				vo.id = m.role_id;
				vo.name = m.role_name;
				vo.post = m.position;
				vo.lv = m.role_lvl;
				vo.fighting = m.role_force;
				vo.currentDonate = m.cur_contri;
				vo.totalDonate = m.total_contri;
				vo.leftTime = m.offline_time;
				vo.gender = m.role_sex;
				list.Add(vo);
			}
			// The member list uses the same page table shape as the log and audit lists.
			SendNotification("rMemberList", page(msg.page_index, msg.total_page, list));
		}

		private static Hashtable page(int pageNow, int totalPages, List<object> list)
		{
			Hashtable result = new Hashtable();
			result["pageNow"] = pageNow;
			result["totalPages"] = totalPages;
			result["list"] = list;
			return result;
		}

		public void sFactionLog(int page)
		{
			Proto10100608 msg = new Proto10100608();
			msg.page_index = page;
			con.sendMsg<Proto10100608>(msg);
		}

		private void rFactionLog(object evt)
		{
			if (!ok(evt)) return;
			Proto50100608 msg = body<Proto50100608>(evt);
			List<object> list = new List<object>();
			foreach (ProtoLeagueLog log in msg.log_set)
			{
				Hashtable item = new Hashtable();
				item["content"] = log.content;
				item["time"] = log.time;
				list.Add(item);
			}
			SendNotification("rFactionLog", page(msg.page_index, msg.total_page, list));
		}

		public void sFactionAudit(int page)
		{
			Proto10100609 msg = new Proto10100609();
			msg.page_index = page;
			con.sendMsg<Proto10100609>(msg);
		}

		private void rFactionAudit(object evt)
		{
			if (!ok(evt)) return;
			Proto50100609 msg = body<Proto50100609>(evt);
			List<object> list = new List<object>();
			foreach (ProtoLeagueApply a in msg.apply_set)
			{
				AuditItemVO vo = new AuditItemVO();
				vo.id = a.role_id;
				vo.name = a.role_name;
				vo.lv = a.role_lvl;
				vo.career = a.role_career;
				vo.gender = a.role_sex;
				vo.fighting = a.role_force;
				vo.vip = a.vip_lvl;
				vo.isOnline = a.online_flag;
				list.Add(vo);
			}
			SendNotification("rFactionAudit", page(msg.page_index, msg.total_page, list));
		}

		// 接受(1)或拒绝(2)申请
		public void sOperationAudit(List<long> ids, int type)
		{
			Proto10100610 msg = new Proto10100610();
			msg.role_set.AddRange(ids);
			msg.operate_type = type;
			// A second call before the first reply replaces this code, and the reply reports
			// whichever code is stored then.
			operateType = type;
			con.sendMsg<Proto10100610>(msg);
		}

		private void rOperationAudit(object evt)
		{
			if (!ok(evt)) return;
			SendNotification("rFactionOperationAudit", operateType);
		}

		public void sFactionAccept()
		{
			Proto10100611 msg = new Proto10100611();
			// Sends FactionUtil's current auto-accept settings, so callers set those fields first.
			msg.auto_accept = FactionUtil.isAutoAccept;
			msg.auto_force = FactionUtil.autoAcceptFighting;
			con.sendMsg<Proto10100611>(msg);
		}

		// 升降职(1)、转让盟主(2)、请离(3)
		public void sMemberOperate(long id, int type)
		{
			Proto10100612 msg = new Proto10100612();
			msg.role_id = id;
			msg.operate_type = type;
			con.sendMsg<Proto10100612>(msg);
		}

		// 职位或人数变了:重取我的仙盟和成员第一页
		private void rMemberOperate(object evt)
		{
			if (!ok(evt)) return;
			// Both are requested again, since an operation can change the player's post and the
			// member list.
			sMyFactionInfo();
			sMemberManager(1);
		}

		public void sExitFaction()
		{
			con.sendMsg(new BaseCmd(10100615));
		}

		private void rExitFaction(object evt)
		{
			if (!ok(evt)) return;
			myFaction.hasFaction = false;
			myFaction.index = 0;
			// The record is reset to no faction and a civilian post before the faction module is
			// opened again.
			myFaction.position = FactionUtil.CIVILIAN_TYPE;
			SendNotification("menuOpen", new ModuleParam("faction", -1));
		}

		public void sEditFactionIntro(string intro)
		{
			Proto10100616 msg = new Proto10100616();
			msg.league_intro = intro;
			// The intro is stored locally when the request is sent, before any reply.
			myFaction.intro = intro;
			con.sendMsg<Proto10100616>(msg);
		}

		public void sRecruitFaction()
		{
			con.sendMsg(new BaseCmd(10100617));
		}

		private void rRecruitFaction(object evt)
		{
			if (!ok(evt)) return;
			myFaction.leftRecruitTime = body<Proto50100617>(evt).recruit_left_time;
			OperateAlert.getInstance().show(LanUtil.getValue("100689"));
			SendNotification("rUpdateFactionInfo");
		}

		public void sFactionDonate(Hashtable donate)
		{
			Proto10100618 msg = new Proto10100618();
			msg.donate_type = (int)donate["type"];
			msg.count = (int)donate["count"];
			// All three Hashtable values are unboxed as int.
			msg.broadcast_flag = (int)donate["isBroadcast"];
			con.sendMsg<Proto10100618>(msg);
		}

		private void rFactionDonate(object evt)
		{
			if (!ok(evt)) return;
			Proto50100618 msg = body<Proto50100618>(evt);
			FactionUtil.currentDonate = msg.contribution;
			// The money fields are replaced with the amounts the server returns.
			PlayerData.getInstance().data.moneyData.gold = msg.gold;
			PlayerData.getInstance().data.moneyData.bind_coppper = msg.bind_copper;
			PlayerData.getInstance().data.moneyData.copper = msg.copper;
			SendNotification("rFactionDonate");
		}

		public void sDonateLeft()
		{
			con.sendMsg(new BaseCmd(10100619));
		}

		private void rDonateLeft(object evt)
		{
			if (!ok(evt)) return;
			Proto50100619 msg = body<Proto50100619>(evt);
			FactionUtil.donateCopperLeft = msg.copper_left;
			FactionUtil.donateGlodLeft = msg.gold_left;
			FactionUtil.toalCopper = msg.copper_total;
			FactionUtil.toalGlod = msg.gold_total;
			SendNotification("rDonateLeft");
		}

		public void sFactionSkill()
		{
			con.sendMsg(new BaseCmd(10100620));
		}

		// 技能 id -> 已学等级
		private void rFactionSkill(object evt)
		{
			if (!ok(evt)) return;
			Proto50100620 msg = body<Proto50100620>(evt);
			FactionUtil.currentDonate = msg.contribution;
			Hashtable skills = new Hashtable();
			foreach (ProtoPairObj skill in msg.skill_set)
				skills[skill.obj_id.ToString()] = skill.obj_value;
			SendNotification("rFactionSkill", skills);
		}

		public void sLearnFactionSkill(string id)
		{
			Proto10100621 msg = new Proto10100621();
			msg.skill_id = int.Parse(id);
			con.sendMsg<Proto10100621>(msg);
		}

		private void rLearnFactionSkill(object evt)
		{
			if (!ok(evt)) return;
			Proto50100621 msg = body<Proto50100621>(evt);
			FactionUtil.currentDonate = msg.contribution;
			Hashtable skill = new Hashtable();
			// A one-entry table with the same key and value shape as rFactionSkill.
			skill[msg.skill_id.ToString()] = msg.skill_lvl;
			SendNotification("rLearnFactionSkill", skill);
		}

		public void sSalaryFaction()
		{
			con.sendMsg(new BaseCmd(10100622));
		}

		// 领俸禄:领到或今日已领过的不再请求
		private void rSalaryFaction(object evt)
		{
			if (!ok(evt)) return;
			int hasSalary = body<Proto50100622>(evt).has_salary;
			// isGetSalary is set for any value but 3, and the raw value is sent on with the
			// notification.
			FactionUtil.isGetSalary = hasSalary != 3;
			SendNotification("rSalary", hasSalary);
		}

		public void sCrystalFactionList(int page)
		{
			Proto10100633 msg = new Proto10100633();
			msg.page_index = page;
			con.sendMsg<Proto10100633>(msg);
		}

		private void rCrystalFactionList(object evt)
		{
			if (!ok(evt)) return;
			// The decoded reply is passed on as it is, without converting it to view objects.
			SendNotification("rCrystal_FactionList", body<Proto50100633>(evt));
		}

		public void sEnterOtherFaction(int index)
		{
			Proto10100634 msg = new Proto10100634();
			msg.league_index = index;
			con.sendMsg<Proto10100634>(msg);
		}

		// 进入了别的仙盟领地:关掉列表
		private void rEnterOtherFaction(object evt)
		{
			if (!ok(evt)) return;
			SendNotification("menuOpen", new ModuleParam("factionListPopup", -1));
		}
	}
}
