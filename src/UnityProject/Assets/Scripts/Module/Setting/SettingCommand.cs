/*
 * Routes five setting notifications to the matching SettingProxy request method. Only sEditSetting
 * passes its body, cast to SettingVO. Any other notification name does nothing.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SettingCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		SettingProxy proxy = Facade.RetrieveProxy(SettingProxy.NAME) as SettingProxy;
		switch (notification.Name)
		{
		case "sGetAnnouncement":
			proxy.sGetAnnouncement();
			break;
		case "S_GET_ANNOUNCE_REWARD":
			proxy.sGetAnnounceReward();
			break;
		case "sHookingData":
			proxy.sHookingData();
			break;
		case "sSettingInfo":
			proxy.sSettingInfo();
			break;
		case "sEditSetting":
			proxy.sEditSetting((SettingVO)notification.Body);
			break;
		}
	}
}
