/*
 * Routes auction notifications: "s…" requests go to AuctionProxy, while tab clicks and "r…"
 * replies update the auction window. The proxy is looked up once in the constructor, so
 * AuctionProxy must be registered before this mediator is created.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

/// <summary>
/// 拍卖行：把窗口(与寄售窗口)的请求交给 AuctionProxy，把代理的返回转给窗口
/// </summary>
public class AuctionMediator : Mediator
{
	public const string NAME = "AuctionMediator";

	private AuctionProxy proxy;

	public AuctionMediator(object viewComponent) : base(NAME, viewComponent)
	{
		// A null here makes every "s…" case throw later.
		proxy = Facade.RetrieveProxy(AuctionProxy.NAME) as AuctionProxy;
	}

	public AuctionWindow view
	{
		get { return ViewComponent as AuctionWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		list.Add("sAuctionSearchInfo");
		list.Add("sAuctionOnBuy");
		list.Add("sMyAuctionInfo");
		list.Add("sGetBackAuctionItem");
		list.Add("sGetLastAuctionPrice");
		list.Add("sAuctionOnSale");
		list.Add("ClickAuctionMainType");
		list.Add("ClickAuctionSubType");
		list.Add("rAuctionSearchInfo");
		list.Add("rAuctionOnBuy");
		list.Add("rAuctionOnSale");
		list.Add("rMyAuctionInfo");
		list.Add("rGetBackAuctionItem");
		list.Add("rContinueAuctionItem");
		list.Add("rGetBackAllAuctionItem");
		list.Add("rGetLastAuctionPrice");
		return list;
	}

	public override void HandleNotification(INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name)
		{
		case "sAuctionSearchInfo":
			proxy.sAuctionSearchInfo(body);
			break;
		case "sAuctionOnBuy":
			proxy.sAuctionOnBuy(body);
			break;
		case "sMyAuctionInfo":
			// Unboxing requires a boxed int body; a long, string or null body throws.
			proxy.sMyAuctionInfo((int)body);
			break;
		case "sGetBackAuctionItem":
			proxy.sGetBackAuctionItem((int)body);
			break;
		case "sGetLastAuctionPrice":
			proxy.sGetLastAuctionPrice(body);
			break;
		case "sAuctionOnSale":
			proxy.sAuctionOnSale(body);
			break;
		case "ClickAuctionMainType":
			view.OnChangeMainType(body);
			break;
		case "ClickAuctionSubType":
			view.OnSubTypeClick();
			break;
		case "rAuctionSearchInfo":
			view.setListData(body);
			break;
		case "rAuctionOnBuy":
			// A purchase refreshes the browse list, not the player's own listings.
			view.refreshList();
			break;
		case "rMyAuctionInfo":
			view.setMyListData(body);
			break;
		case "rGetLastAuctionPrice":
			// This reply goes to the consignment window's static instance and is dropped when that
			// window is not open; the body must be a Hashtable.
			if (OnSaleWindow.instance != null)
				OnSaleWindow.instance.rGetLastAuctionPrice((Hashtable)body);
			break;
		case "rAuctionOnSale":
		case "rGetBackAuctionItem":
		case "rContinueAuctionItem":
		case "rGetBackAllAuctionItem":
			// The sale, get-back, continue and get-back-all replies all lead to the same refresh
			// of the player's own list.
			view.MyRefreshList();
			break;
		}
	}
}
