/*
 * Builds the sworn window, registers SwornMediator and requests the sworn panel data. Whenever
 * tabbed is still null, setSwornPanel creates the tabbed pane with SwornPanel and
 * SwornMissionPanel and returns. Later calls pass the message on to SwornPanel.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 结义窗口:结义面板、结义任务两页,左边是社交的按钮列表。
/// 打开时先问结义信息,知道是否已结义后再建两页(结义面板按是否已结义建不同的内容)
/// </summary>
public class SwornWindow : Window
{
	private SwornMediator mediator;
	private TabbedPane tabbed;

	protected override void OnStart()
	{
		setSize(1038, 598);
		gameObject.name = "Sworn";
		mediator = new SwornMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		GameObject go = new GameObject("ButtonList");
		go.AddComponent<ButtonList>().setType((int)ButtonList.ListType.SOCIALIZE, "Sworn");
		// The button list takes content's layer and parent, so it is drawn as part of the window.
		go.layer = content.layer;
		go.transform.parent = content.transform;
		// The request is sent only after the mediator is registered.
		AppFacade.getInstance().SendNotification("sOpenSwornPanel");
	}

	private void createTabs()
	{
		tabbed = UICreate.createTabbedPane(gameObject);
		tabbed.styleName = "TabbedPane_Service";
		tabbed.haveFlower = 0;
		tabbed.setLocation(43, -111);
		tabbed.setSize(934, 433);
		tabbed.setBgVisible(true);
		tabbed.needDispose = false;
		tabbed.selectedIndex = 0;
		tabbed.appendTab<SwornPanel>();
		tabbed.appendTab<SwornMissionPanel>();
	}

	public void setSwornPanel(Proto50101702 msg)
	{
		if (tabbed == null)
		{
			createTabs();
			return;
		}
		SwornPanel panel = tabbed.getPanel<SwornPanel>();
		if (panel != null)
			panel.setData(msg);
	}

	public void returnSwornPanel()
	{
		tabbed.selectedIndex = 0;
	}

	public void setSwornMissionPanel(Proto50101707 msg)
	{
		// tabbed must exist, which means setSwornPanel has run, before this method or
		// returnSwornPanel is called.
		SwornMissionPanel panel = tabbed.getPanel<SwornMissionPanel>();
		if (panel != null)
			panel.setData(msg);
	}

	public void showTips()
	{
		TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110730), LanUtil.getValue(110732), 510, 350, 20, 0, 0, true);
	}

	public override void destroy()
	{
		base.destroy();
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
	}
}
