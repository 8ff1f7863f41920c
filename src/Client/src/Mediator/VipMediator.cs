/*
 * Passes VIP reply notifications on to the VipWindow this mediator wraps.
 * ListNotificationInterests names the "r…" replies plus "changeVipType", which VipItem sends with
 * the clicked VIP type. HandleNotification maps each name to one window method, passing the body
 * where the method takes one. "rBuyVipCard" is subscribed, but its case does nothing.
 */
using System;
using AssemblyCSharp;
using PureMVC.Interfaces;
using System.Collections.Generic;

/// <summary>
/// vip系统mediator
/// </summary>


public class VipMediator:PureMVC.Patterns.Mediator
{
	public new const string NAME = "VipMediator";

	public VipMediator (System.Object viewComponent):base(VipMediator.NAME, viewComponent)
	{
		
	}

   
    public VipWindow getView()
    {
        // Returns null when the view component is not a VipWindow, and each case below then throws
        // on the call.
        return ViewComponent as VipWindow;
    }
    /// <summary>
    /// The facade delivers only the names on this list to HandleNotification, so a new reply needs
    /// an entry here as well as a case.
    /// </summary>
    public override IList<string> ListNotificationInterests()
	{
        List<string> lists = new List<string>();
		lists.Add("rVipInfo");
        lists.Add("rGetGifts");
        lists.Add("changeVipType");
        lists.Add("rBuyVipCard");
        lists.Add("rGetFashion");
        lists.Add("rUseFashion");
        lists.Add("rGetVipPrice");
        lists.Add("rGetGiftsError");
        return lists;

	}

	public override void HandleNotification(PureMVC.Interfaces.INotification notification)
	{
		string name = notification.Name;
        object obj = notification.Body;


		switch (name)
		{
            case "rVipInfo":
                    getView().setVipInfo();
				break;
            case "rGetGifts":
       	        	getView().flyImage();
				break;
            case "rGetGiftsError":
				getView().flyImage2();
				break;
            case "rBuyVipCard":
				break;
            case "changeVipType":
                // The body is the int VIP type sent by VipItem.onAllClick; the false argument is
                // passed through unchanged.
                getView().changeInfo((int)obj, false);
				break;
            case "rGetFashion":
                getView().rGetFashion(obj);
                break;
            case "rUseFashion":
                getView().rUseFashion();
                break;
            case "rGetVipPrice":
                // The raw body goes to buyHandler, which must interpret the price reply itself.
                getView().buyHandler(obj);
                break;
		default:
			break;
		}

	}

}
