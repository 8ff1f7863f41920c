/*
 * Carries one task change. The constructor sets the id, update type and state, and addNode appends
 * progress entries in call order, leaving each node's type null.
 */
using System.Collections.Generic;

/// <summary>
/// 任务的一次更新：增加、删除或进度变化
/// </summary>
public class TaskUpdateVO
{
	public int id;
	public int updateType;				//TaskControl.U_ADD U_DEL U_UPD
	public int state;
	public List<NodeValue> childList = new List<NodeValue>();

	public TaskUpdateVO(int id, int updateType, int state)
	{
		this.id = id;
		this.updateType = updateType;
		this.state = state;
	}

	/// <summary>
	/// 加一个子任务进度
	/// </summary>
	public void addNode(int index, int progress, int value)
	{
		NodeValue node = new NodeValue();
		node.index = index;
		node.progress = progress;
		node.value = value;
		childList.Add(node);
	}
}
