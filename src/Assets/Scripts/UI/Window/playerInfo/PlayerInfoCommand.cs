/*
 * Routes only "sSlaughter" to PlayerInfoProxy.sSlaughter; any other notification name does nothing
 * here.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 人物窗口的请求
/// </summary>
public class PlayerInfoCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		PlayerInfoProxy proxy = Facade.RetrieveProxy(PlayerInfoProxy.NAME) as PlayerInfoProxy;
		if (notification.Name == "sSlaughter")
			proxy.sSlaughter();
	}
}
