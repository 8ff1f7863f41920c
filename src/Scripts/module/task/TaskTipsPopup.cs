/*
 * Lazy singleton. The first getInstance creates an object named TaskTipsPopup, and later calls
 * return the same component.
 */
using UnityEngine;

/// <summary>
/// 主线任务做完后，提示去做日常或试炼任务
/// </summary>
public class TaskTipsPopup : Popup
{
	private static TaskTipsPopup instance;

	public static TaskTipsPopup getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<TaskTipsPopup>();
			go.name = "TaskTipsPopup";
		}
		return instance;
	}
}
