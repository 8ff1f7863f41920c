/*
 * Two-tab map window. OnStart registers MapWorldMediator and creates one button and one panel per
 * entry in tabPanelType, with only tabIndex shown. Tab clicks, and showMap from the mediator, go
 * through showTab, which hides the current panel before showing the new one. destroy removes the
 * mediator and disposes every panel.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 地图窗口("mapWorld"):当前地图、世界地图两页;世界地图里打开一个场景时换到当前地图页看它
/// </summary>
public class MapWorldWindow : Window
{
	private CustomInlayButton[] tab;
	private BasePanel[] tabPanel;
	/// <summary>
	/// Order sets tab indices: 0 is CurrentMapPanel, which showMap and dartMove cast tabPanel[0]
	/// to.
	/// </summary>
	private Type[] tabPanelType = { typeof(CurrentMapPanel), typeof(MapWorldPanel) };
	private int tabIndex = 0;

	protected override void OnStart()
	{
		setSize(1038, 598);
		AppFacade.getInstance().RegisterMediator(new MapWorldMediator(this));
		tab = new CustomInlayButton[tabPanelType.Length];
		tabPanel = new BasePanel[tabPanelType.Length];
		for (int i = 0; i < tabPanelType.Length; i++)
		{
			// The button is named by its index so onTabClick can parse it back; y is -148 for tab
			// 0 and -223 for tab 1.
			tab[i] = UICreate.createCustomInlayButton(gameObject, i.ToString(), "button", "button", "", 90, -148 - 75 * i, onTabClick, "setting");
			// Tab labels use consecutive text ids starting at 105519.
			tab[i].setText(LanUtil.getValue(105519 + i), false);
			tab[i].setSize(122, 55);
			tab[i].setDepth(2);
			GameObject panelGo = UICreate.createGameObject(content, 150, 0, 0);
			panelGo.name = tabPanelType[i].Name;
			tabPanel[i] = panelGo.AddComponent(tabPanelType[i]) as BasePanel;
			tabPanel[i].depth = getParentDepth() + 1;
			// Only the tab at tabIndex (0 at start) begins active.
			panelGo.SetActive(i == tabIndex);
		}
	}

	private void onTabClick(GameObject go)
	{
		showTab(int.Parse(go.name));
	}

	public void showTab(int index)
	{
		tabPanel[tabIndex].gameObject.SetActive(false);
		tabIndex = index;
		tabPanel[tabIndex].gameObject.SetActive(true);
	}

	/// <summary>
	/// 在当前地图页看场景 sceneId
	/// </summary>
	public void showMap(int sceneId)
	{
		// Switches to tab 0 first, so the requested scene is shown on a visible panel.
		showTab(0);
		(tabPanel[0] as CurrentMapPanel).changeMap(sceneId);
	}

	// 当前地图页上商车的位置
	public void dartMove(UsData vo)
	{
		(tabPanel[0] as CurrentMapPanel).dartMove(vo);
	}

	public override void destroy()
	{
		// The mediator is removed first, so no notification reaches panels while they are being
		// disposed.
		AppFacade.getInstance().RemoveMediator(MapWorldMediator.NAME);
		if (tabPanel != null)
			foreach (BasePanel panel in tabPanel)
				panel.dispose();
		base.destroy();
	}
}
