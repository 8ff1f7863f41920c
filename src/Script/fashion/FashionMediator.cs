/*
 * Connects the fashion panel to the notifications that carry its data: fashion and title lists as
 * a Hashtable, the title image to show, and a bool passed to disableProPanel. FashionWindow
 * creates it around its FashionPanel, registers it on start and removes it on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;

/// <summary>
/// 时装面板的mediator:时装/称号列表、选中称号的图、属性面板的显示
/// </summary>
public class FashionMediator : PureMVC.Patterns.Mediator
{
	public const string NAME = "FashionMediator";

	public FashionMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public FashionPanel view
	{
		get { return ViewComponent as FashionPanel; }
	}

	public override IList<string> ListNotificationInterests()
	{
		// HandleNotification acts only on these three names.
		return new List<string> { "rFashionList", "setCurrentTitleImage", "disableProPanel" };
	}

	public override void HandleNotification(INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name)
		{
		case "rFashionList":
			view.setListData(body as Hashtable);
			break;
		case "setCurrentTitleImage":
			view.setCurrentTitleImage(body as TitleVo);
			break;
		case "disableProPanel":
			view.disableProPanel((bool)body);
			break;
		}
	}
}
