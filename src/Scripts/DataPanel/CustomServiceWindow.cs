/*
 * Builds the customer service window. It registers a FeedBackMediator that routes server replies
 * to the tab panels, adds the social button list, and appends the feedback and reply tabs. destroy
 * disposes the feedback panel before tearing down the window and removing the mediator.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 客服窗口:留言、客服回复两页,左边是社交的按钮列表
/// </summary>
public class CustomServiceWindow : Window
{
	public TabbedPane tabbed;
	private FeedBackMediator mediator;

	protected override void OnStart()
	{
		setSize(1038, 598);
		gameObject.name = "customService";
		mediator = new FeedBackMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		GameObject go = new GameObject("ButtonList");
		go.AddComponent<ButtonList>().setType((int)ButtonList.ListType.SOCIALIZE, "customService");
		go.layer = content.layer;
		go.transform.parent = content.transform;

		tabbed = UICreate.createTabbedPane(gameObject);
		tabbed.styleName = "TabbedPane_Service";
		tabbed.haveFlower = 0;
		tabbed.setLocation(43, -111);
		tabbed.setSize(934, 433);
		tabbed.setBgVisible(true);
		tabbed.needDispose = false;
		tabbed.selectedIndex = 0;
		tabbed.appendTab<FeedBackPanel>();
		tabbed.appendTab<ReplyPanel>();
	}

	public override void destroy()
	{
		tabbed.getPanel<FeedBackPanel>().dispose();	//没提交的留言存成草稿
		base.destroy();
		// The mediator is removed by its registered name, so no more notifications are routed to
		// this window.
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
	}
}
