/*
 * Routes "sPanicInfo" and "sPanicBuy" to PanicBuyingProxy, looking the proxy up once and caching
 * it. The buy body is cast to ToolVO, and other notification names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// 限时抢购:取列表、购买
	/// </summary>
	public class PanicBuyingCommand : SimpleCommand
	{
		PanicBuyingProxy proxy;

		public override void Execute(INotification notification)
		{
			if (proxy == null)
				proxy = Facade.RetrieveProxy(PanicBuyingProxy.NAME) as PanicBuyingProxy;
			switch (notification.Name)
			{
				case "sPanicInfo":
					proxy.sPanicInfo();
					break;
				case "sPanicBuy":
					proxy.sPanicBuy(notification.Body as ToolVO);
					break;
			}
		}
	}
}
