/*
 * Mediator that passes nine faction notifications to FactionWindow methods. It casts each body to
 * the type that method takes: a Hashtable for lists, logs and audits, a MemberItemVO for the menu,
 * and an int for the audit result, fight state and salary.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 仙盟窗口:把仙盟代理的返回交给窗口和它的各页
/// </summary>
public class FactionMediator : Mediator
{
	/// <summary>
	/// `new` hides the base NAME, and this string is the name the mediator is registered under.
	/// </summary>
	public new const string NAME = "FactionMediator";

	public FactionMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public FactionWindow getView()
	{
		// The result is null when the view is not a FactionWindow, so every handler below would
		// then throw.
		return ViewComponent as FactionWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		list.Add("rUpdateFactionInfo");
		list.Add("rMemberList");
		list.Add("showFactionMenu");
		list.Add("rHideFactionMenu");
		list.Add("rFactionLog");
		list.Add("rFactionAudit");
		list.Add("rFactionOperationAudit");
		list.Add("rGetFactionFightingState");
		list.Add("rSalary");
		return list;
	}

	public override void HandleNotification(INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name)
		{
		case "rUpdateFactionInfo":
			getView().rUpdateFactionInfo();
			break;
		case "rMemberList":
			// A body of any other type makes these casts throw InvalidCastException, and the int
			// casts require a boxed int.
			getView().rMemberList((Hashtable)body);
			break;
		case "showFactionMenu":
			// This notification carries no "r" prefix but is handled by rShowFactionMenu.
			getView().rShowFactionMenu((MemberItemVO)body);
			break;
		case "rHideFactionMenu":
			getView().hideFactionMenu();
			break;
		case "rFactionLog":
			getView().rFactionLog((Hashtable)body);
			break;
		case "rFactionAudit":
			getView().rFactionAudit((Hashtable)body);
			break;
		case "rFactionOperationAudit":
			getView().rFactionOperationAudit((int)body);
			break;
		case "rGetFactionFightingState":
			getView().rGetFactionFightingState((int)body);
			break;
		case "rSalary":
			getView().rSalary((int)body);
			break;
		}
	}
}
