using System.Collections.Generic;

/// <summary>
/// 任务
/// </summary>
public class TaskVO
{
	public int id;
	public int state;					//2 可接 3 已接 4 可完成
	public int type;					//1 主线
	public int acceptNPC;				//接任务的 NPC
	public int completeNPC;				//交任务的 NPC
	public List<NodeValue> childList = new List<NodeValue>();	//子任务进度
	public int trial_lvl;				//试炼塔层数，0 不是试炼任务
	public bool isFuben;
	public int fubenID;
	public TaskTrackVO track_accept;	//接任务后的追踪
	public string npcTalkText = "";		//NPC 的对话
	public TaskAwardVO award = new TaskAwardVO();	//奖励

	public TaskVO(int id, int state)
	{
		this.id = id;
		this.state = state;
	}

	/// <summary>
	/// 当前的追踪
	/// </summary>
	public TaskTrackVO traceVO
	{
		get { return track_accept; }
	}
}
