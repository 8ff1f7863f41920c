/*
 * Looks up ChangeNameProxy on each call and passes the body on; the body must be a List<string> of
 * slot index and new name, or the cast throws.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 改名卡的请求交给 ChangeNameProxy
/// </summary>
public class ChangeNameCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		ChangeNameProxy proxy = Facade.RetrieveProxy(ChangeNameProxy.NAME) as ChangeNameProxy;
		switch (notification.Name)
		{
		case "sChangeRoleNameByCard":
			proxy.sChangeRoleNameByCard((List<string>)notification.Body);
			break;
		case "sRenameFaction":
			proxy.sRenameFaction((List<string>)notification.Body);
			break;
		}
	}
}
