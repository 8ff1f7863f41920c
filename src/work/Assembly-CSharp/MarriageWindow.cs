/*
 * Marriage window: OnStart sizes it, registers its mediator, adds the social button list and asks
 * for marriage info. The reply reaches setJieYuanInfo through the mediator; the first reply builds
 * the tabbed pane and later ones update its keepsake panel.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 婚姻窗口:结缘信物一页,左边是社交的按钮列表。
/// 打开时先问结缘信息,知道是否已婚后再建这一页(已婚显示信物,未婚显示说明)
/// </summary>
public class MarriageWindow : Window
{
	private MarriageMediator mediator;
	private TabbedPane tabbed;

	protected override void OnStart()
	{
		setSize(1038, 598);
		gameObject.name = "marriage";
		mediator = new MarriageMediator(this);
		// Registered before the request below so the reply has a mediator to reach.
		AppFacade.getInstance().RegisterMediator(mediator);
		GameObject go = new GameObject("ButtonList");
		go.AddComponent<ButtonList>().setType((int)ButtonList.ListType.SOCIALIZE, "marriage");
		go.layer = content.layer;
		go.transform.parent = content.transform;
		AppFacade.getInstance().SendNotification("sJieYuanInfo");
	}

	public void setJieYuanInfo(Proto50101407 msg)
	{
		// The first reply only creates the pane with MarriageKeepsakePanel and returns without
		// passing msg on.
		if (tabbed == null)
		{
			tabbed = UICreate.createTabbedPane(gameObject);
			tabbed.styleName = "TabbedPane_Service";
			tabbed.haveFlower = 0;
			tabbed.setLocation(43, -111);
			tabbed.setSize(934, 433);
			tabbed.setBgVisible(true);
			tabbed.selectedIndex = 0;
			tabbed.appendTab<MarriageKeepsakePanel>();
			return;
		}
		MarriageKeepsakePanel panel = tabbed.getPanel<MarriageKeepsakePanel>();
		// Later replies update the panel when it exists.
		if (panel != null)
			panel.SetData(msg);
	}

	public override void destroy()
	{
		base.destroy();
		// Removes the mediator registered in OnStart so it stops receiving notifications.
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
	}
}
