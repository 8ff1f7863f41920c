/*
 * Lazy singleton mapping NPC id to a task state. notifiAllNPC clears and rebuilds the map from
 * TaskControl's two lists. Because acceptedList is walked second, its states win over acceptList
 * for an NPC that appears in both.
 */
using System.Collections.Generic;

/// <summary>
/// NPC 头顶的任务状态：哪个 NPC 有可接（2）或可交的任务
/// </summary>
public class NpcStateControl
{
	private static NpcStateControl instance;
	private Dictionary<int, int> npcStates = new Dictionary<int, int>();

	public static NpcStateControl getInstance()
	{
		if (instance == null)
			instance = new NpcStateControl();
		return instance;
	}

	/// <summary>
	/// 按任务列表重排所有 NPC 的状态：可接的任务看接任务的 NPC，其余看交任务的 NPC
	/// </summary>
	public void notifiAllNPC()
	{
		npcStates.Clear();
		foreach (TaskVO task in TaskControl.getInstance().acceptList)
			updateNPCState(task.acceptNPC, task.state);
		foreach (TaskVO task in TaskControl.getInstance().acceptedList)
			updateNPCState(task.completeNPC, task.state);
	}

	public void updateNPCState(int npcId, int state)
	{
		npcStates[npcId] = state;
	}

	public void delNPCState(int npcId, int state)
	{
		int old;
		// The entry is removed only when the stored state equals state, so a call with a different
		// state leaves it in place.
		if (npcStates.TryGetValue(npcId, out old) && old == state)
			npcStates.Remove(npcId);
	}
}
