/*
 * Requests achievement info and claims awards on the default connection. Info replies become VOs
 * in an achList notification, and a successful claim simply asks for the info again so the rows
 * redraw with their new status.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 成就:成就信息(11401101)与领奖(11401102)
/// </summary>
public class AchievementProxy : Proxy
{
	public static string NAME = "AchievementProxy";
	private IConnection con;

	public AchievementProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51401101", rGetAchievementInfo);
		MsgUtil.addEventListener("51401102", rGetAchievementAward);
	}

	public void sGetAchievementInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11401101));
	}

	private void rGetAchievementInfo(object evt)
	{
		// On a nonzero error code nothing is sent, so the view keeps its old data.
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51401101 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51401101)) as Proto51401101;
		List<object> achList = new List<object>();
		foreach (ProtoAchievement item in msg.ach_list)
		{
			AchievementListItemVO vo = new AchievementListItemVO();
			vo.id = item.id;
			vo.type = item.type;
			vo.is_done = item.is_done;
			vo.award_status = item.award_status;
			vo.progress = item.progress;
			achList.Add(vo);
		}
		Hashtable data = new Hashtable();
		data["achList"] = achList;
		data["pro_value"] = msg.pro_value;
		SendNotification("rGetAchievementInfo", data);
	}

	public void sGetAchievementAward(int id)
	{
		Proto11401102 msg = new Proto11401102();
		msg.id = id;
		con.sendMsg<Proto11401102>(msg);
	}

	private void rGetAchievementAward(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		// Nothing in the award reply is used here; the fresh info reply brings the new
		// award_status and pro_value.
		sGetAchievementInfo();
	}
}
