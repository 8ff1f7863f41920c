/*
 * Routes outgoing s-notifications to the matching TrainingProxy send method and casts the body to
 * int where a value is needed. Other names do nothing.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class TrainingCommand : SimpleCommand
{
	private TrainingProxy proxy;

	public override void Execute (INotification notification)
	{
		base.Execute (notification);
		string name = notification.Name;
		object obj = notification.Body;
		if (proxy == null)
		{
			// The proxy is looked up once on first use and then cached.
			proxy = Facade.RetrieveProxy(TrainingProxy.NAME) as TrainingProxy;
		}

		switch (name)
		{
		case "sDirect":
			{
				proxy.sDirect((int)obj);
			}
			break;
		case "sYungong":
			{
				proxy.sYungong((int)obj);
			}
			break;
		case "sShougong":
			{
				proxy.sShougong();
			}
			break;
		case "sXianqiExchange":
			{
				proxy.sXianqiExchange((int)obj);
			}
			break;
		case "sTrainingInfo":
			{
				proxy.sTrainingInfo();
			}
			break;
		}
	}
}
