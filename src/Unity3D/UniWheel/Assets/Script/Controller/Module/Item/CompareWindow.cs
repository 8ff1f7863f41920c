/*
 * Shows the equipped item in dressData beside the item detail window for comparison. dressData
 * must be set before OnStart runs. OnStart hosts the content on a child object, using
 * MountEquipCompareItem for mount equipment and CompareItem otherwise. setBGsize fits the window
 * to a given content height.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 物品详情旁对比身上同部位装备的窗口;打开时记在 instance,物品详情关闭时一起关闭
/// </summary>
public class CompareWindow : Window
{
	public static CompareWindow instance;
	private const int width = 350;
	// 身上同部位的装备
	public EquipVO dressData;
	private CompareItem compareItem;

	protected override void OnStart()
	{
		instance = this;
		z = -600;
		btnClose.gameObject.SetActive(false);
		setSize(width, 100);
		setBGStyle("cellbg1");
		GameObject go = new GameObject("CompareItem");
		go.transform.parent = transform;
		go.transform.localPosition = new Vector3(0, 0, -0.1f);
		go.transform.localScale = Vector3.one;
		// 坐骑装备用坐骑装备的对比面板
		if (ToolUtil.isMountEquip(dressData.id))
		{
			go.AddComponent<MountEquipCompareItem>().setDatas(dressData, this);
			// For mount equipment, compareItem stays null.
			return;
		}
		compareItem = go.AddComponent<CompareItem>();
		compareItem.setDatas(dressData, this);
	}

	// 内容排好后按高度定窗口大小,放在物品详情左边
	public void setBGsize(int _height)
	{
		setSize(width, _height + 10);
		// With width 350, the x offset is -350*3/2 - 10 = -535.
		setLocation(-width * 3 / 2 - 10, h / 2, -10f);
	}

	public override void destroy()
	{
		instance = null;
		base.destroy();
	}
}
