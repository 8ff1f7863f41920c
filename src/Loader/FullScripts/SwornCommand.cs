/*
 * Sends sworn request notifications on to SwornProxy, looking the proxy up on first use and
 * keeping it. Bodies are cast by type: sSworn needs a bool, sChangeOath a string and
 * sDrawSwornMissionAward an int chest index. Names not listed do nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

using Proto;

public class SwornCommand : SimpleCommand {
	
	SwornProxy proxy;

	public override void Execute(INotification notification) {
		base.Execute(notification);
		
		string name = notification.Name;
		object body = notification.Body;
		
		if (proxy == null) {
			proxy = Facade.RetrieveProxy(SwornProxy.NAME) as SwornProxy;
		}
			
		switch (name) {
		case "sSworn":			//开始结义
			proxy.sSworn((bool)body);
			break;
		case "sOpenSwornPanel":	//请求打开结义面板
			proxy.sOpenSwornPanel();
			break;
		case "sChangeOath":		//请求修改结义血语
			proxy.sChangeOath((string)body);
			break;
		case "sGiveWine":		//赠送结义御酒
			proxy.sGiveWine(body);
			break;
		case "sPartCompany":	//解除结义
			proxy.sPartCompany();
			break;
		case "sEasyFormTeam":	//快捷组队
			proxy.sEasyFormTeam();
			break;
		case "sOpenSwornMissionPanel":	//请求打开结义任务面板
			proxy.sOpenSwornMissionPanel();
			break;
		case "sDrawSwornMissionAward":	//领取任务宝箱
			proxy.sDrawSwornMissionAward((int)body);
			break;
			
		}
	}
}
