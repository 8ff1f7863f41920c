/*
 * Sends the activity-list request and the join request over the default connection. It turns the
 * list reply and the server push into ActivityListVO lists, which it republishes as notifications.
 * Both replies pass through toList, which also writes every entry into the shared
 * ActivityUtil.actList by activity id. The full reply clears that map first, while a push only
 * overwrites the ids it carries.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 活动列表与参加活动
/// </summary>
public class ActivityProxy : Proxy
{
	public const string NAME = "ActivityProxy";
	IConnection con;

	public ActivityProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50401001", rGetActivityListInfo);
		MsgUtil.addEventListener("80401001", rRefreshActivityList);
	}

	public void sGetActivityListInfo()
	{
		BaseCmd msg = new BaseCmd(10401001);
		con.sendMsg<BaseCmd>(msg);
	}

	private void rGetActivityListInfo(object evt)
	{
		// A reply with a nonzero error code is dropped, and neither actList nor the window
		// changes.
		if (((ByteCode)evt).getErrorCode() == 0)
		{
			Proto50401001 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50401001)) as Proto50401001;
			ActivityUtil.actList.Clear();
			List<ActivityListVO> refreshList = toList(msg.act_set);
			Hashtable data = new Hashtable();
			// These are the same VOs, boxed as object items for the window list, while refreshList
			// carries them typed.
			data["list"] = refreshList.ConvertAll(vo => (object)vo);
			data["refreshList"] = refreshList;	// 主界面的活动图标
			SendNotification("rGetActivityListInfo", data);
		}
	}

	// 活动状态变化的推送:活动窗口与主界面的活动图标更新
	private void rRefreshActivityList(object evt)
	{
		Proto80401001 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80401001)) as Proto80401001;
		Hashtable data = new Hashtable();
		data["refreshList"] = toList(msg.act_set);
		SendNotification("rRefreshActivityList", data);
	}

	private List<ActivityListVO> toList(List<ProtoActivity> act_set)
	{
		List<ActivityListVO> list = new List<ActivityListVO>();
		for (int i = 0; i < act_set.Count; i++)
		{
			ActivityListVO vo = new ActivityListVO();
			vo.index = act_set[i].act_id;
			vo.state = act_set[i].state;
			vo.currTimes = act_set[i].curr_times;
			vo.left_time = act_set[i].left_time;
			ActivityUtil.actList[vo.index] = vo;
			list.Add(vo);
		}
		return list;
	}

	public void sClickActivity(int actId)
	{
		Proto10401002 msg = new Proto10401002();
		msg.act_id = actId;
		con.sendMsg<Proto10401002>(msg);
	}
}
