/*
 * PureMVC mediator that subscribes a FactionShopWindow to shop and pack notifications.
 * HandleNotification forwards each notification to one view method, casting the body to the type
 * that method takes.
 */
using System.Collections.Generic;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using AssemblyCSharp;


public class FactionShopMediator: Mediator {
	public const string NAME="FactionShopMediator";
	
	public FactionShopMediator(object viewComponent):base(NAME,viewComponent) {
		
	}
	
	/// <summary>
	/// The as cast gives null when the view component is not a FactionShopWindow, and every forward
	/// then throws.
	/// </summary>
	public FactionShopWindow view{
		get{
			return ViewComponent as FactionShopWindow;
		}
	}
	
	public override IList<string> ListNotificationInterests() {
		IList<string> notificationList=new List<string>();
		notificationList.Add("rGetFactionShopInfo");
		notificationList.Add("initFactionShopItem");
		
		notificationList.Add("rGetPackInfo");
		notificationList.Add("rPackSort");
		notificationList.Add("RefreshPackItem");
		notificationList.Add("UpdateMoney");
		notificationList.Add("onBagSelected");
		notificationList.Add("packListItemInitFinish");

		
		return notificationList;
	}
	
	public override void HandleNotification(INotification notification){
		string name=notification.Name;
		object body=notification.Body;
		switch(name){
		case "rGetFactionShopInfo":
			// The Hashtable, string and int casts throw on a body of the wrong type, and the int
			// unbox also throws on null.
			view.returnLeftCount((Hashtable)body);
			break;
		case "initFactionShopItem":
			view.returnInitItem((string)body);
			break;
		case "rGetPackInfo":
			view.rGetPackInfo();
			break;
		case "rPackSort":
			view.rPackSort();
			break;
		case "RefreshPackItem":
			// Unlike the other casts, as passes null to updateItems when the body is not an
			// UpdateVO.
			view.updateItems (body as UpdateVO);
			break;
		case "UpdateMoney":
			view.updateMoney ();
			break;
		case "onBagSelected":
			view.updateSale((int)body);
			break;
		case "packListItemInitFinish":
			view.listItemInitOver();
			break;
		}
	}
}
