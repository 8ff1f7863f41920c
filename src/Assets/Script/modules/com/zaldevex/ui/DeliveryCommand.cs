/*
 * Routes three delivery notifications to DeliveryProxy calls, passing the start notification's
 * body on as the car type.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class DeliveryCommand : SimpleCommand 
{
	private DeliveryProxy proxy;
	public DeliveryCommand()
	{
		// DeliveryProxy must already be registered when this command is created.
		proxy = Facade.RetrieveProxy(DeliveryProxy.NAME) as DeliveryProxy;
	}
	public override void Execute(INotification notification)
	{
		object o = notification.Body;
		string name = notification.Name;
		switch(name)
		{
		case "sEnterSelfDelivery":
			proxy.sEnterSelfDelivery();
			break;
		case "s_StartDelivery":
			proxy.sStartDelivery((int)o);
			break;
		case "s_OpenCarChooseWin":
			proxy.sOpenCarChoose();
			break;
		}
	}
}
