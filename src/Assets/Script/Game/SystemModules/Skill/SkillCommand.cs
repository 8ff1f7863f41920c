/*
 * Routes skill notifications to SkillProxy, which is looked up on the first Execute and then
 * cached. The body is cast according to the name: an int for an upgrade, a Hashtable for scheme
 * and position changes.
 */
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SkillCommand : SimpleCommand
{
	SkillProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(SkillProxy.NAME) as SkillProxy;
		}
		switch (notification.Name)
		{
		case "sSkillList":
			proxy.sSkillList();
			break;
		case "sSkillUpgrade":
			proxy.sSkillUpgrade((int)b);
			break;
		case "sChangeScheme":
			proxy.sChangeScheme((Hashtable)b);
			break;
		case "sChangePos":
			proxy.sChangePos((Hashtable)b);
			break;
		}
	}
}
