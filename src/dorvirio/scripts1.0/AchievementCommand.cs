/*
 * Routes the two achievement notifications to AchievementProxy, found on first use; the award
 * notification's body must be the achievement id as an int.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class AchievementCommand : SimpleCommand
{
	private AchievementProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
			proxy = Facade.RetrieveProxy(AchievementProxy.NAME) as AchievementProxy;
		switch (notification.Name)
		{
			case "sGetAchievementInfo":
				proxy.sGetAchievementInfo();
				break;
			case "sGetAchievementAward":
				proxy.sGetAchievementAward((int)notification.Body);
				break;
		}
	}
}
