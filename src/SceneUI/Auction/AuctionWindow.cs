/*
 * Hosts the auction window. On start it registers an AuctionMediator, loads AuctionConfig into the
 * static objData and builds a tab pane with AuctionPanel and MyAuctionPanel. The panels read
 * objData while they build, and AuctionPanel puts itself into the auctionPanel field. The internal
 * methods pass mediator calls on to the panels and do nothing while a panel is null. destroy
 * clears the static instance, disposes the panels, unloads the atlas and removes the mediator.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class AuctionWindow : Window
{
	private AuctionMediator mediator;
	
	public static Dictionary<string, object> objData;
	
	private TabbedPane tabbed;
	
	public static AuctionWindow instance;
	
	public AuctionWindow()
	{
		instance = this;
	}

	protected override void OnStart()
	{
		setSize(1038, 598);		
		gameObject.name = "auction";
		
		mediator = new AuctionMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		
		initUI();
	}
	
	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		AppFacade.getInstance().SendNotification("sOpenAuctionTask");
	}
	
	protected void initUI()
	{
		// With no config, no tabs are built and objData keeps its previous value.
		if (AuctionConfig.getConfig() == null) 
		{
			return;
		}
		
		// Must be set before appendTab, because AuctionPanel.initUI reads its "lvl", "color",
		// "sort", "money" and "root.child" entries.
		objData =  AuctionConfig.getConfig();

		tabbed = UICreate.createTabbedPane(gameObject);
		tabbed.styleName = "TabbedPane_Service";
		tabbed.haveFlower = 0;
		tabbed.setLocation(43, -111);
		tabbed.setSize(934, 433);
		tabbed.setBgVisible(true);
		tabbed.needDispose = false;
		tabbed.selectedIndex = 0;

		tabbed.appendTab<AuctionPanel>();
		tabbed.appendTab<MyAuctionPanel>();
	}
	
	public override void destroy()
	{
		// The static instance is cleared before anything else, so later calls through it see null.
		instance = null;
		
		base.destroy();
		if (auctionPanel != null)
		{
			auctionPanel.dispose();
			auctionPanel = null;
		}
		
		if (myAuctionPanel != null)
		{
			myAuctionPanel.dispose();
			myAuctionPanel = null;
		}
		
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("auction", "uiatlas"));
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("packView", -1, 2));
	}
	
	/// <summary>
	/// 展开大类型
	/// </summary>
	internal void OnChangeMainType(object obj)
	{
		if (auctionPanel != null)
		{
			auctionPanel.OnChangeMainType(obj);
		}
	}
	
	/// <summary>
	/// 拍卖面板数据变更
	/// </summary>
	internal void setListData(object obj)
	{
		if (auctionPanel != null)
		{
			auctionPanel.setListData(obj);
		}
	}
	
	/// <summary>
	/// 子类型点击
	/// </summary>
	internal void OnSubTypeClick()
	{
		if (auctionPanel != null)
		{
			auctionPanel.OnSubTypeClick();
		}
	}
	
	/// <summary>
	/// 我的拍卖数据变更
	/// </summary>
	internal void setMyListData(object body)
	{
		if (myAuctionPanel != null)
		{
			myAuctionPanel.setListData(body);
		}
	}
	
	internal void MyRefreshList()
	{
		if (myAuctionPanel != null)
		{
			myAuctionPanel.refreshList();
		}
	}
	
	internal void refreshList()
	{
		if (auctionPanel != null)
		{
			auctionPanel.refreshList();
		}
	}
	
	public AuctionPanel auctionPanel;
	
	public MyAuctionPanel myAuctionPanel;
}
