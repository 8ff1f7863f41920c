/*
 * OnStart builds the window: a pack button list, 40 cells in a five-column grid and a sort button.
 * It then registers the mediator, requests warehouse info and opens the bag beside the window. The
 * reply reaches refresh through the mediator. destroy removes the mediator before the base
 * teardown.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 仓库窗口:左边分页按钮(背包类),仓库的格子(点开取出,点未开启的格子开启),整理按钮;
/// 打开时背包(packView)在旁边打开,点背包里的物品可存入
/// </summary>
public class WarehouseWindow : Window
{
	public const int MAX_COUNT = 40;
	private WarehouseMediator mediator;
	private ButtonList buttonList;
	private List<PackImage> cells = new List<PackImage>();
	private Button sortBtn;

	protected override void OnStart()
	{
		setSize(510, 598);
		name = "Warehouse";
		GameObject go = new GameObject("ButtonList");
		buttonList = go.AddComponent<ButtonList>();
		go.layer = content.layer;
		go.transform.parent = content.transform;
		buttonList.transform.localPosition = new Vector3(-127, -7, 0);
		buttonList.setType(ButtonListConst.PACK, "Warehouse");

		for (int i = 0; i < MAX_COUNT; i++)
		{
			PackImage cell = UICreate.create<PackImage>(content);
			cell.name = "cell" + i;
			cell.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			// Five cells per row, 90 px apart across and 60 px apart down; cell 7 sits at
			// (75+2*90, -60-1*60) = (255, -120).
			cell.setLocation(75 + i % 5 * 90, -60 - i / 5 * 60);
			cell.ShowSingleGrid = true;
			cell.cellType = 22;
			cells.Add(cell);
		}
		sortBtn = UICreate.createButton(content, LanUtil.getValue(100201), 255, -560, 125, 54, 22);
		sortBtn.name = "sortBtn";
		sortBtn.onClick = delegate(GameObject g) { AppFacade.getInstance().SendNotification("sSortWarehouse", WarehouseProxy.PACK_TYPE); };

		// The mediator is registered before the info request so that the rWarehouseInfo reply
		// finds a listener.
		mediator = new WarehouseMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("sWarehouseInfo");
		ShowWin.getInstance().showCoexistWins("Warehouse", "packView", 23);
	}

	/// <summary>
	/// 显示仓库:开启的格子放物品(按仓库序号),其余加锁,点锁住的格子开启到那一格
	/// </summary>
	public void refresh()
	{
		for (int i = 0; i < cells.Count; i++)
		{
			IToolVO vo;
			WarehouseUtil.items.TryGetValue(i, out vo);
			cells[i].Value = vo;
			// With openCount 20, cells 0 to 19 are open and cells 20 to 39 are locked.
			bool locked = i >= WarehouseUtil.openCount;
			cells[i].lockImg(locked);
			// A per-iteration copy, so each click delegate captures its own slot index and not the
			// shared loop variable.
			int index = i;
			// Open cells get a null handler, which clears any enable handler left from an earlier
			// refresh.
			cells[i].onClick = locked ? delegate(GameObject g) { AppFacade.getInstance().SendNotification("sEnableWarehouse", index); } : (UIEventListener.VoidDelegate)null;
		}
	}

	public override void destroy()
	{
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("packView", -1, 2));
		base.destroy();
	}
}
