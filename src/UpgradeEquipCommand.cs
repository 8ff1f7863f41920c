/*
 * Routes the two equipment upgrade request notifications to the matching UpgradeEquipProxy send
 * methods; the upgrade request passes its body through unchanged.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class UpgradeEquipCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		UpgradeEquipProxy proxy = Facade.RetrieveProxy(UpgradeEquipProxy.NAME) as UpgradeEquipProxy;
		switch (notification.Name)
		{
			case "sGetUpgradeEquipInfo":
				proxy.sGetUpgradeEquipInfo();
				break;
			case "sUpgradeEquip":
				proxy.sUpgradeEquip(notification.Body);
				break;
		}
	}
}
