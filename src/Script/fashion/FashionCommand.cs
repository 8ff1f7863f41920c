/*
 * Passes fashion and title notifications on to the matching FashionProxy request, casting the body
 * to what each request needs: an int type or id, a TitleVo, or a ToolVO. Names not listed in the
 * switch are ignored.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 时装与称号相关指令:时装页打开时("rFashionInfo",类型)取这一类时装
/// </summary>
public class FashionCommand : SimpleCommand
{
	private FashionProxy proxy;

	public override void Execute(INotification notification)
	{
		object body = notification.Body;
		// Looked up on the first Execute and kept for later calls on the same instance; the facade
		// must already hold a FashionProxy.
		if (proxy == null)
			proxy = Facade.RetrieveProxy(FashionProxy.NAME) as FashionProxy;
		switch (notification.Name)
		{
		case "rFashionInfo":
			proxy.sFashionList((int)body);
			break;
		case "sGetTitleInfo":
			proxy.sTitleInfo();
			break;
		case "sChooseTitle":
			proxy.sChooseTitle(body as TitleVo);
			break;
		case "sDropTitle":
			proxy.sDropTitle(body as TitleVo);
			break;
		case "sGetOneTitle":
			proxy.sOneTitle((int)body);
			break;
		case "sBuyFashionDirectly":
			proxy.sBuyFashionDirectly((int)body);
			break;
		case "sChangeFashionToForever":
			proxy.sChangeFashionToForever(body as ToolVO);
			break;
		}
	}
}
