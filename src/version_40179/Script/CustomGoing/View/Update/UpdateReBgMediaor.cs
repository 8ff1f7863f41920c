/*
 * Connects UpdateReBgWindow to PureMVC notifications: it subscribes to rResourceRewardState and
 * RupdateState and forwards each to the window it wraps.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
namespace AssemblyCSharp
{
public class UpdateReBgMediaor:Mediator
{
	public new const string NAME = "UpdateReBgMediaor";
	
	public UpdateReBgMediaor(object viewComponent):base(NAME,viewComponent)
	{
		
	}
	
	public UpdateReBgWindow getView()
	{
		return this.ViewComponent as UpdateReBgWindow;
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		list.Add("rResourceRewardState");
        list.Add("RupdateState");
		return list;
	}
	
	public override void HandleNotification(INotification notification)
	{
		string key = notification.Name;
		object value = notification.Body;
		switch (key)
		{
			case "rResourceRewardState":
				// The body must be a boxed int; the unboxing cast throws for any other type.
				getView().rInfo((int)value);
				break;
            case "RupdateState":
                getView().refreshState();
                break;
		}
	}

}
}
