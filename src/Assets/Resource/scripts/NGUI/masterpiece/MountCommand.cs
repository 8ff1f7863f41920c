/*
 * Sends mount notifications on to MountProxy. The proxy is fetched from the facade on first use
 * and kept. The notification name chooses the send method, and the body is cast to int or
 * Proto11400152 where one is needed.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MountCommand : SimpleCommand
{
		private MountProxy proxy;

		public override void Execute(INotification notification)
		{
				object param = notification.Body;
				string name = notification.Name;
				if (proxy == null)
				{
						proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
				}
				
				// A name with no matching case does nothing; a body of the wrong type throws at
				// its cast.
				switch (name)
				{
				case "sGetMountInfo":
						//请求坐骑信息
						proxy.sMountInfo();
						break;
				case "sSitonMount":
						//骑乘坐骑
						proxy.sSitonMount();
						break;
				case "sGetOffMount":
						//卸下坐骑
						proxy.sGetoffMount();
						break;
				case "sChooseMount":
						//选择坐骑
						proxy.sChooseMount((int)param);
						break;
				case "sMountEvolution":
						//进阶坐骑
						proxy.sMountEvolution((int)param);
						break;	
				case "S_PANEL_MONEY"://刷新货币
						proxy.sPanelMoney ((Proto.Proto11400152)param);
						break;
				case "sGetMounIllusion":
						//请求坐骑幻化界面信息
						proxy.sGetMountIllusionInfo();
						break;
				case "sSelectMountIllusion":
						//选择坐骑幻化(开始使用)
						proxy.sSelectMountIllusion((int)param);
						break;
				case "sRelieveMountIllusion":
						//解除坐骑幻化
						proxy.sRelieveMountIllusion ();
						break;
				}
		}
}
