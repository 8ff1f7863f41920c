using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 锻造窗口旁的身上装备:按部位(1..12)列出穿着的装备,点一件选中它并通知窗口(selectPlayerEquip)
/// </summary>
public class PlayerEquipPanel : PlayerEquipBase
{
	public static HandleType type;
	public int showType;
	private List<ToolImage> images = new List<ToolImage>();

	protected override void OnStart()
	{
		RefreshData();
	}

	public void RefreshData()
	{
		foreach (ToolImage image in images)
			image.Clean();
		images.Clear();
		int row = 0;
		for (int part = 1; part <= 12; part++)
		{
			EquipVO vo;
			if (!PlayerInfoUtil.equipList.TryGetValue(part, out vo))
				continue;
			ToolImage image = UICreate.create<ToolImage>(gameObject);
			image.name = "equip" + part;
			image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			image.setLocation(row % 2 * 90, -row / 2 * 90, 0);
			image.Value = vo;
			UIEventListener.Get(image.gameObject).onClick = onEquipClick;
			images.Add(image);
			row++;
		}
	}

	private void onEquipClick(GameObject go)
	{
		EquipVO vo = go.GetComponent<ToolImage>().Value as EquipVO;
		selectIndex = vo.index;
		AppFacade.getInstance().SendNotification("selectPlayerEquip", vo);
	}

	public override void dispose()
	{
		foreach (ToolImage image in images)
			image.Clean();
		images.Clear();
	}
}
