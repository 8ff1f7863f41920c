/*
 * Routes the two compound request notifications to CompoundProxy. The info request turns its body
 * into an int type, and the compound request passes its body through unchanged.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class CompoundCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		CompoundProxy proxy = Facade.RetrieveProxy(CompoundProxy.NAME) as CompoundProxy;
		switch (notification.Name)
		{
			case "sGetCompoundInfo":
				proxy.sGetCompoundInfo(Convert.ToInt32(notification.Body));
				break;
			case "sCompoundItem":
				proxy.sCompoundItem(notification.Body);
				break;
		}
	}
}
