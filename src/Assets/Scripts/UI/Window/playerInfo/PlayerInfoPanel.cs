/*
 * Draws worn equipment and total combat power from PlayerData. The live panel is kept in a static
 * instance, which OnDestroy clears only while it still points to this panel. Start makes one
 * ToolImage per body part and calls refreshList, and the update and effect methods all reload
 * equipment from PlayerData.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 人物信息面板（人物模型和属性），打开时记在 instance；身上各部位的装备(点开为 imageType 类型的物品详情)与战力
/// </summary>
public class PlayerInfoPanel : MonoBehaviour
{
	public static PlayerInfoPanel instance;

	// 装备格子的类型(物品详情的窗口类型)
	public int imageType = -1;
	private Dictionary<int, ToolImage> equipImages = new Dictionary<int, ToolImage>();
	private UILabel forceLabel;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// Parts run from 1 to partLabel.Length - 1. Parts 1-6 go in a left column at x = -200 and
		// later ones on the right at x = 200, each column stepping down 80 from y = 200, so part 7
		// is at (200, 200).
		for (int part = 1; part < ToolUtil.partLabel.Length; part++)
		{
			ToolImage image = UICreate.create<ToolImage>(gameObject);
			image.name = "equip" + part;
			image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			image.setLocation(part <= 6 ? -200 : 200, 200 - (part - 1) % 6 * 80, 0);
			image.ShowSingleGrid = true;
			image.cellType = imageType;
			equipImages[part] = image;
		}
		forceLabel = UICreate.createLabel(gameObject, "", 0, -300, 200, 30, 20);
		forceLabel.name = "forceLabel";
		forceLabel.pivot = UIWidget.Pivot.Center;
		refreshList();
	}

	/// <summary>
	/// 重新显示身上所有装备与战力
	/// </summary>
	public void refreshList()
	{
		foreach (int part in equipImages.Keys)
			updateEquip(part);
		updateForce();
	}

	public void updateEquip(int index)
	{
		ToolImage image;
		if (!equipImages.TryGetValue(index, out image))
			return;
		EquipVO vo;
		// A part with nothing worn sets the image value to null.
		PlayerData.getInstance().data.equipList.TryGetValue(index, out vo);
		image.Value = vo;
	}

	public void updateForce()
	{
		if (forceLabel == null)
			return;
		double force = 0;
		foreach (EquipVO vo in PlayerData.getInstance().data.equipList.Values)
			force += IntensifyUtil.GetForce(vo);
		forceLabel.text = LanUtil.getValue(105452) + (int)force;
	}

	public void changeForce()
	{
		updateForce();
	}

	// 升级特效后的装备、时装换过的模型、精炼特效:都重新显示装备
	public void upgradeEffect2(int index)
	{
		updateEquip(index);
	}

	public void changeModel()
	{
		refreshList();
	}

	public void RefineEffect(int id)
	{
		refreshList();
	}

	public void dispose()
	{
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
