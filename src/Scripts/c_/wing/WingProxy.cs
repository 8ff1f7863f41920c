/*
 * Talks to the server for wing data over the "default" connection and fills the static WingVO
 * state. Each s* method sends a request. The matching r* listener registered in the constructor
 * decodes the reply, updates WingVO or PlayerData, and raises an "R_" notification for
 * WingMediator. A separate pushed message starts the first-equip full-screen effect.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Patterns;
using Proto;

public class WingProxy : Proxy
{
	public static string NAME = "WingProxy";
	private IConnection con;
	/// <summary>
	/// Holds the level sent with the last upgrade request, so the reply can tell whether the wing
	/// was just activated.
	/// </summary>
	private int level;

	public WingProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51401901", rGetWingInfo);
		MsgUtil.addEventListener ("51401902", rLvlUpWing);
		MsgUtil.addEventListener ("51401903", rChangeWing);
		MsgUtil.addEventListener ("80401304", firstEquipWing);
	}

	public void sGetWingInfo ()
	{
		BaseCmd cmd = new BaseCmd (11401901);
		con.sendMsg (cmd);
	}

	/// <summary>
	/// A successful reply replaces WingVO's current wing, skill and whole wing list.
	/// "R_GetWingInfo" is sent even when the error code is non-zero, so the window then redraws
	/// from the earlier WingVO state.
	/// </summary>
	private void rGetWingInfo (object evt)
	{
		ByteCode byteCode = (ByteCode)evt;
		if (byteCode.getErrorCode () == 0) {
			Proto51401901 info = MsgUtil.unSerialize (byteCode.getBody (), typeof(Proto51401901)) as Proto51401901;
			WingVO.currentWingId = info.curr_wing_id;
			WingVO.wingSkillId = info.wing_skill;
			WingVO.wingSkillLvl = info.wing_skill_level;
			int count = info.wing_list.Count;
			WingVO.wingInfoList = new List<WingInfo> ();
			for (int i = 0; i < count; i++) {
				WingInfo wingInfo = new WingInfo ();
				wingInfo.wingId = info.wing_list [i].wing_id;
				wingInfo.wingLvl = info.wing_list [i].wing_level;
				wingInfo.wingProcess = info.wing_list [i].wing_process;
				WingVO.wingInfoList.Add (wingInfo);
			}
		}
		AppFacade.getInstance ().SendNotification ("R_GetWingInfo");
	}

	/// <summary>
	/// Expects a Hashtable whose "id", "autoBuy" and "wingLevel" entries are boxed ints. A missing
	/// key or a different type throws on unboxing.
	/// </summary>
	public void sLvlUpWing (object obj)
	{
		Proto11401902 cmd = new Proto11401902 ();
		Hashtable param = obj as Hashtable;
		cmd.wing_id = (int)param ["id"];
		cmd.auto_buy = (int)param ["autoBuy"];
		level = (int)param ["wingLevel"];
		con.sendMsg (cmd);
	}

	private void rLvlUpWing (object evt)
	{
		ByteCode byteCode = (ByteCode)evt;
		if (byteCode.getErrorCode () == 0) {
			Proto51401902 info = MsgUtil.unSerialize (byteCode.getBody (), typeof(Proto51401902)) as Proto51401902;
			WingInfo wingInfo = new WingInfo ();
			WingVO.lastLvl = level;
			wingInfo.wingId = info.wing_id;
			wingInfo.wingLvl = info.wing_level;
			wingInfo.wingProcess = info.wing_process;
			// A wing going from level 0 to 1 is new, so it is appended to the list.
			// WingWindow.rLvlUpWing then writes it at position wingId-1, which assumes wings are
			// held in id order. Failed replies send no notification.
			if (WingVO.lastLvl == 0 && info.wing_level == 1)
				WingVO.wingInfoList.Add (wingInfo);
			AppFacade.getInstance ().SendNotification ("R_LvlUpWing", wingInfo);
		}
	}

	public void sChangeWing (int id)
	{
		Proto11401903 cmd = new Proto11401903 ();
		cmd.wing_id = id;
		con.sendMsg (cmd);
	}

	private void rChangeWing (object evt)
	{
		ByteCode byteCode = (ByteCode)evt;
		if (byteCode.getErrorCode () == 0) {
			Proto51401903 info = MsgUtil.unSerialize (byteCode.getBody (), typeof(Proto51401903)) as Proto51401903;
			WingVO.currentWingId = info.wing_id;
			PlayerData.getInstance ().data.wingId = info.wing_id;
			// Copies the worn wing's level into player data. A wing not in the list gives level 0.
			WingInfo worn = WingVO.wingInfoList.Find (w => w.wingId == info.wing_id);
			PlayerData.getInstance ().data.wingLvl = worn != null ? worn.wingLvl : 0;
			AppFacade.getInstance ().SendNotification ("R_ChangeWing");
		}
	}

	private void firstEquipWing (object evt)
	{
		ByteCode byteCode = (ByteCode)evt;
		if (byteCode.getErrorCode () == 0) {
			Proto80401304 info = MsgUtil.unSerialize (byteCode.getBody (), typeof(Proto80401304)) as Proto80401304;
			// 140 and the wing id are passed to the effect constructor as given.
			GlobalVar.fullscreenEffect = new FirstEquipWingEffect (UrlManager.ModelPath ("wingAnimationGRP", "effects/newbie"), 140, info.wing_id);
		}
	}
}
