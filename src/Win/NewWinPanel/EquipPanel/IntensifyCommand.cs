/*
 * Forwards the two intensify request notifications to IntensifyProxy, passing the notification
 * body unchanged as the Hashtable the proxy reads.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class IntensifyCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		IntensifyProxy proxy = Facade.RetrieveProxy(IntensifyProxy.NAME) as IntensifyProxy;
		switch (notification.Name)
		{
			case "sGetIntensifyEquipInfo":
				proxy.sGetIntensifyEquipInfo(notification.Body);
				break;
			case "sIntensifyEquip":
				proxy.sIntensifyEquip(notification.Body);
				break;
		}
	}
}
