/*
 * Connects QuenchingWindow to two notifications: "TransEquipInfo" passes its body to PutIntoLeft,
 * and "rQuenchingItem" passes the reply hashtable built by QuenchingProxy to the window's
 * rQuenchingItem.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class QuenchingMediator:Mediator {
	
	public const string NAME="QuenchingMediator";
	
	public QuenchingMediator(object viewComponent):base(NAME,viewComponent) {
		
	}
	
	public  QuenchingWindow view{
		get{return ViewComponent as QuenchingWindow;}
	}
	
	public override IList<string> ListNotificationInterests () {
        List<string> strList = new List<string>();
		strList.Add("TransEquipInfo");
		strList.Add("rQuenchingItem");
        return strList;
    }
	
	public override void HandleNotification (INotification notification) {
		string name = notification.Name;
		object body = notification.Body;
		switch (name) {
		case "TransEquipInfo":
			view.PutIntoLeft(body);
			break;
		case "rQuenchingItem":
			view.rQuenchingItem(body);
			break;
		}
	}
}
