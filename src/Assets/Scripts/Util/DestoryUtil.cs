using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 销毁界面对象
/// </summary>
public class DestoryUtil
{
	/// <summary>
	/// 销毁列表里各组件的对象并清空列表
	/// </summary>
	public static void disposeMonoBehaviour(List<MonoBehaviour> list)
	{
		if (list == null) return;
		foreach (MonoBehaviour mb in list)
		{
			if (mb != null) Object.Destroy(mb.gameObject);
		}
		list.Clear();
	}
}
