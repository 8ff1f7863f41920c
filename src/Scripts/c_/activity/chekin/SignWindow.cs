/*
 * On opening, the window registers SignMediator and requests the welfare info. Each
 * rGetWelfareInfo rebuilds the cells, and each rGetWelfareIndex only redraws them.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 签到:每天一格(SignItem),今天的一格可领取
/// </summary>
public class SignWindow : Window
{
	private List<SignItem> itemList = new List<SignItem>();

	protected override void OnStart()
	{
		setSize(1038, 598);
		gameObject.name = "checkin";
		AppFacade.getInstance().RegisterMediator(new SignMediator(this));
		AppFacade.getInstance().SendNotification("sGetWelfareInfo");
	}

	public void setData(List<SignVo> list)
	{
		// The old cells are destroyed first, so a repeated reply does not stack a second grid.
		foreach (SignItem item in itemList)
			Destroy(item.gameObject);
		itemList.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			GameObject go = UICreate.createGameObject(content, 0, 0, 0);
			go.name = "sign" + i;
			SignItem item = go.AddComponent<SignItem>();
			item._data = list[i];
			// Cells sit in seven columns 135 apart and rows 155 apart. For i = 8 that gives column
			// 1 and row 1, so the cell goes to (245, -265).
			item.setLocation(110 + (i % 7) * 135, -110 - (i / 7) * 155);
			itemList.Add(item);
		}
	}

	public void refresh()
	{
		foreach (SignItem item in itemList)
			item.setData();
	}

	public override void destroy()
	{
		AppFacade.getInstance().RemoveMediator(SignMediator.NAME);
		foreach (SignItem item in itemList)
			item.dispose();
		itemList.Clear();
		base.destroy();
	}
}
