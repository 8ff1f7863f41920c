/*
 * Opens the friend window. On start it registers a FriendMediator, then builds a social ButtonList
 * under the content and a tabbed pane of five panels in the page order of FriendUtil's window
 * constants. The static instance lets other code reach the open window. destroy clears the
 * instance and the selection, then removes the mediator.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 好友窗口:好友、查找好友、黑名单、仇人、好友管理五页,左边是社交的按钮列表
/// </summary>
public class FriendWindow : Window
{
	public static FriendWindow instance;

	public FriendItem currentSelect;	//选中的玩家

	private FriendMediator mediator;
	public TabbedPane tabbed;
	private ButtonList buttonList;

	public FriendWindow()
	{
		instance = this;
	}

	protected override void OnStart()
	{
		setSize(1038, 598);
		gameObject.name = "friend";
		mediator = new FriendMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		initUI();
	}

	private void initUI()
	{
		GameObject go = new GameObject("ButtonList");
		buttonList = go.AddComponent<ButtonList>();
		// The ButtonList is built by hand rather than through UICreate, so its layer is copied
		// from content to be drawn by the same NGUI camera.
		go.layer = content.layer;
		go.transform.parent = content.transform;
		buttonList.setType((int)ButtonList.ListType.SOCIALIZE, "friend");

		tabbed = UICreate.createTabbedPane(gameObject);
		tabbed.styleName = "TabbedPane_Service";
		tabbed.haveFlower = 0;
		tabbed.setLocation(43, -111);
		tabbed.setSize(934, 433);
		tabbed.setBgVisible(true);
		tabbed.needDispose = false;
		tabbed.selectedIndex = 0;
		tabbed.appendTab<FriendPanel>();
		tabbed.appendTab<FindFriend>();
		tabbed.appendTab<BlackFriend>();
		tabbed.appendTab<FoesPanel>();
		tabbed.appendTab<FriendManager>();
	}

	/// <summary>
	/// 看玩家信息时隐藏左边的按钮列表,回来时再显示
	/// </summary>
	public void SetButtonListShow(bool isShow)
	{
		buttonList.gameObject.SetActive(isShow);
	}

	public override void destroy()
	{
		instance = null;
		currentSelect = null;
		base.destroy();
		// The mediator is removed by its MediatorName, which is FriendMediator.NAME, so replies
		// stop reaching the closed window's panels.
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
	}
}
