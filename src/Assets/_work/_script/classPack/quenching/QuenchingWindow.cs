/*
 * Quenching window with three input slots, one result slot, a result label and a button. It embeds
 * a PlayerEquipPanel that opens on the bag tab and tags its entries with HandleType.Quenching.
 * PutIntoLeft fills the slots in order and accepts only items whose color and use_lvl match the
 * first one. onQuenchClick sends "sQuenchingItem" with the color, the level and the item
 * positions. rQuenchingItem shows the result, empties the inputs and refreshes the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 淬炼(锻造的"传承"页):从右边的装备列表放入品质、等级相同的装备,淬炼得到一件带极品属性的装备
/// </summary>
public class QuenchingWindow : Window
{
	private const int maxCount = 3;
	public PlayerEquipPanel equipPanel;
	private List<EquipImage> leftImages = new List<EquipImage>();
	private List<EquipVO> leftList = new List<EquipVO>();
	private EquipImage resultImage;
	private UILabel superLabel;
	private Button quenchBtn;
	private ButtonList buttonList;

	protected override void OnStart()
	{
		isHaveModel = true;
		initUI();
		AppFacade.getInstance().RegisterMediator(new QuenchingMediator(this));
	}

	private void initUI()
	{
		setSize(1038, 598);
		gameObject.name = "EquipInherit";
		// The loop runs 0..maxCount inclusive. Indices 0–2 become input slots at y -130, -240 and
		// -350, and index 3 becomes the result slot.
		for (int i = 0; i <= maxCount; i++)
		{
			GameObject go = new GameObject(i < maxCount ? "leftEquip" + i : "resultEquip");
			go.layer = content.layer;
			go.transform.parent = content.transform;
			EquipImage image = go.AddComponent<EquipImage>();
			image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			image.setPackImageDepth(3);
			image.showItemCount = false;
			image.ShowSingleGrid = true;
			if (i < maxCount)
			{
				image.setLocation(150, -130 - i * 110, 0);
				leftImages.Add(image);
			}
			else
			{
				image.setLocation(500, -240, 0);
				resultImage = image;
			}
		}
		superLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		superLabel.name = "superLabel";
		superLabel.pivot = UIWidget.Pivot.TopLeft;
		superLabel.transform.localPosition = new Vector3(420, -300);
		superLabel.depth = 3;

		quenchBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		quenchBtn.setText(LanUtil.getValue("107670"));
		quenchBtn.name = "quenchBtn";
		quenchBtn.setLocation(355, -475, -10);
		quenchBtn.onClick = onQuenchClick;

		GameObject obj = new GameObject();
		buttonList = obj.AddComponent<ButtonList>();
		obj.name = "ButtonList";
		obj.layer = content.layer;
		obj.transform.parent = content.transform;
		buttonList.setType(7, "EquipInherit");

		obj = new GameObject();
		equipPanel = obj.AddComponent<PlayerEquipPanel>();
		obj.name = "PlayerequipPanel";
		// Bag tab: this instance field is the tab index, not the shared selection.
		equipPanel.selectIndex = 1;
		// The type is static, so it applies to every PlayerEquipPanel until another window sets
		// it.
		PlayerEquipPanel.type = HandleType.Quenching;
		obj.transform.parent = content.transform;
		equipPanel.transform.localPosition = new Vector3(680, -55, 0);
	}

	/// <summary>
	/// 放入一件装备:品质、等级要与已放入的相同
	/// </summary>
	public void PutIntoLeft(object body)
	{
		EquipVO vo = body as EquipVO;
		// Null bodies and items that are already placed are ignored.
		if (vo == null || leftList.Contains(vo))
			return;
		if (leftList.Count >= maxCount)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("quenchingFull"));
			return;
		}
		// Every later item is compared with the first, so all placed items share one color and
		// level.
		if (leftList.Count > 0 && (leftList[0].color != vo.color || leftList[0].use_lvl != vo.use_lvl))
		{
			OperateAlert.getInstance().show(LanUtil.getValue("quenchingSame"));
			return;
		}
		// The slot index is the count before adding, so the first item goes to slot 0 and the
		// third to slot 2.
		leftImages[leftList.Count].Value = vo;
		leftList.Add(vo);
	}

	private void onQuenchClick(GameObject go)
	{
		// Clicking with no items placed sends nothing.
		if (leftList.Count == 0)
			return;
		List<ProtoPackageItem> list = new List<ProtoPackageItem>();
		foreach (EquipVO vo in leftList)
		{
			ProtoPackageItem item = new ProtoPackageItem();
			// The item id must parse as an int.
			item.item_id = int.Parse(vo.id);
			item.pkg_type = vo.packType;
			item.pkg_index = vo.index;
			list.Add(item);
		}
		Hashtable ht = new Hashtable();
		// Color and level come from the first item, which is valid because PutIntoLeft keeps all
		// items matching.
		ht["color"] = leftList[0].color;
		ht["level"] = leftList[0].use_lvl;
		ht["list"] = list;
		AppFacade.getInstance().SendNotification("sQuenchingItem", ht);
	}

	/// <summary>
	/// 淬炼成功:显示得到的装备与它的极品属性,清空放入的装备
	/// </summary>
	public void rQuenchingItem(object body)
	{
		Hashtable ht = body as Hashtable;
		EquipVO vo = MoreUtil.PackVo(ht["id"].ToString()) as EquipVO;
		List<EquipWashGroupVO> superInfo = ht["superInfo"] as List<EquipWashGroupVO>;
		string text = vo.name;
		if (superInfo != null)
		{
			vo.superInfo = superInfo;
			// Each attribute adds a line "name: +current (min-max)". For example, currPro 12,
			// minPro 5 and maxPro 20 give ": +12 (5-20)" after the name.
			foreach (EquipWashGroupVO wash in superInfo)
				text += "\n" + IntensifyUtil.switchProStringToName(wash.attribute_type) + ": +" + wash.currPro + " (" + wash.minPro + "-" + wash.maxPro + ")";
		}
		resultImage.Value = vo;
		superLabel.text = text;
		foreach (EquipImage image in leftImages)
			image.Value = null;
		leftList.Clear();
		// Re-reads the bag so the list matches its current contents.
		equipPanel.RefreshData();
	}

	public override void destroy()
	{
		// Order matters here: the mediator is removed first, then the panel is disposed (which
		// resets the shared selection), then the base teardown runs.
		AppFacade.getInstance().RemoveMediator(QuenchingMediator.NAME);
		if (equipPanel != null)
		{
			equipPanel.dispose();
			equipPanel = null;
		}
		base.destroy();
	}
}
