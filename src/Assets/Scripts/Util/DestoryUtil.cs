/*
 * Each helper does nothing for a null list and skips null or already destroyed entries. It tears
 * down the rest and then clears the list; components go by destroying their whole GameObject, and
 * icon buttons go through their own dispose.
 */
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
			// Object.Destroy takes effect at the end of the frame, so the objects still exist
			// until then even though the list is already empty.
			if (mb != null) Object.Destroy(mb.gameObject);
		}
		list.Clear();
	}

	/// <summary>
	/// 释放列表里的图标按钮并清空列表
	/// </summary>
	public static void disposeCustomButton(List<AssemblyCSharp.CustomInlayButton> list)
	{
		if (list == null) return;
		foreach (AssemblyCSharp.CustomInlayButton btn in list)
		{
			if (btn != null) btn.dispose();
		}
		list.Clear();
	}

	/// <summary>
	/// 销毁列表里的图并清空列表
	/// </summary>
	public static void disposeUISprite(List<UISprite> list)
	{
		if (list == null) return;
		foreach (UISprite sprite in list)
		{
			if (sprite != null) Object.Destroy(sprite.gameObject);
		}
		list.Clear();
	}

	/// <summary>
	/// 销毁列表里的装备格子并清空列表
	/// </summary>
	public static void disposeEquipImage(List<EquipImage> list)
	{
		if (list == null) return;
		foreach (EquipImage image in list)
		{
			if (image != null) Object.Destroy(image.gameObject);
		}
		list.Clear();
	}
}
