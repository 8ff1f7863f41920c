/*
 * Base task item. A click passes this object to onSelect when one is set, and destroying the item
 * clears Instance only if Instance points here.
 */
using UnityEngine;

// 任务栏里的任务项; Instance 为当前主线任务的那一项
public class TaskCell : MonoBehaviour
{
	public static TaskCell Instance;

	public TaskVO data;
	public UIEventListener.VoidDelegate onSelect;

	// 点击任务项: 回调 onSelect(本物体, 名为任务id)
	public void onClick(GameObject go)
	{
		if (onSelect != null)
			onSelect(gameObject);
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}
}
