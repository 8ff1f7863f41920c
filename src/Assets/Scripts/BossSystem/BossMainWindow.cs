/*
 * Shows a BOSS window with five tabs. Each tab asks the server for one floor via sBossInfo. When
 * BossMediator forwards the matching rBossInfo, setData hands that floor to the BossBasePanel.
 * currentSelect is static, so the window reopens on the last selected tab.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// BOSS 系统窗口：五页 BOSS（页号 1-5，BOSS 的 color 为页号减一），打开时选中 currentSelect 页，
/// 每页向服务器要列表，在 BOSS 页（BossBasePanel）里显示
/// </summary>
public class BossMainWindow : Window
{
	public static int currentSelect = 0;	//打开时选中的页
	public static int depth;				//BOSS 页列表的深度
	public static BossMainWindow instance;
	public List<UISprite> point_list = new List<UISprite>();	//各页的提示红点

	private static readonly string[] pages = { "精英BOSS", "野外BOSS", "BOSS之家", "BOSS所在地", "VIP BOSS" };
	private BossBasePanel panel;
	private BossMediator mediator;

	public BossMainWindow()
	{
		instance = this;
	}

	protected override void OnStart()
	{
		setBGStyle("cellbg1");
		setSize(1038, 598);
		depth = getParentDepth() + 1;
		for (int i = 0; i < pages.Length; i++)
		{
			// Tabs are spaced 150 apart starting at x 140, so tab 4 sits at 740.
			Button tab = UICreate.createButton(content, pages[i], 140 + i * 150, -20, 140, 48, 22);
			tab.name = "tab" + i;
			tab.onClick = onTab;
			point_list.Add(UICreate.createUISprite(tab.gameObject, "tipsIcon", 60, 18));
		}
		panel = UICreate.create<BossBasePanel>(content, 0, -50);
		panel.name = "BossBasePanel";
		panel.init();
		mediator = new BossMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		select(currentSelect);
	}

	private void onTab(GameObject go)
	{
		// Tab names are "tab" followed by the index, so Substring(3) recovers the index: "tab3"
		// gives 3.
		select(int.Parse(go.name.Substring(3)));
	}

	private void select(int index)
	{
		currentSelect = index;
		// Floors are one-based while tab indices start at zero, so tab 0 requests floor 1.
		AppFacade.getInstance().SendNotification("sBossInfo", index + 1);
	}

	public void setData(int floor)
	{
		// Drops replies for a floor that is no longer selected. For example, after a switch to tab
		// 1 a late reply for floor 1 is ignored, and only floor 2 is shown.
		if (floor != currentSelect + 1)
			return;
		Hashtable hs = new Hashtable();
		hs.Add("floor", floor);
		panel.rEnterBossPage(hs);
	}

	public void showBossModel()
	{
		panel.showBossModel();
	}

	public override void destroy()
	{
		panel.dispose();
		panel.clean();
		base.destroy();
		// The mediator is removed when the window closes, so rBossInfo no longer reaches a
		// destroyed panel.
		AppFacade.getInstance().RemoveMediator(BossMediator.NAME);
		instance = null;
	}
}
