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
	}

	public void sGetActivityListInfo()
	{
		BaseCmd msg = new BaseCmd(10401001);
		con.sendMsg<BaseCmd>(msg);
	}

	private void rGetActivityListInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
		{
			Proto50401001 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50401001)) as Proto50401001;
			List<object> list = new List<object>();
			ActivityUtil.actList.Clear();
			for (int i = 0; i < msg.act_set.Count; i++)
			{
				ActivityListVO vo = new ActivityListVO();
				vo.index = msg.act_set[i].act_id;
				vo.state = msg.act_set[i].state;
				vo.currTimes = msg.act_set[i].curr_times;
				vo.left_time = msg.act_set[i].left_time;
				ActivityUtil.actList[vo.index] = vo;
				list.Add(vo);
			}
			Hashtable data = new Hashtable();
			data["list"] = list;
			SendNotification("rGetActivityListInfo", data);
		}
	}

	public void sClickActivity(int actId)
	{
		Proto10401002 msg = new Proto10401002();
		msg.act_id = actId;
		con.sendMsg<Proto10401002>(msg);
	}
}
