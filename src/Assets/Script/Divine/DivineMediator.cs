/*
 * Connects the divine window to eleven notification names and, for each one, calls the matching
 * refresh, effect or button method on the DivineWindow held as the view component. Ten of these
 * names are sent by DivineProxy after requests and replies; UpdateMoney is not. Names that are not
 * listed fall through to the default case.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class DivineMediator : Mediator
	{
		public new const string NAME = "DivineMediator";
		
		public DivineMediator(object viewComponent) : base (NAME, viewComponent)
		{
			
		}
		/// <summary>
		/// Every handler below dereferences this, so the view component given to the constructor
		/// must be a DivineWindow.
		/// </summary>
		public DivineWindow getView
		{
			get {return ViewComponent as DivineWindow;}
		}
		
		public override IList<string> ListNotificationInterests()
		{
			List < string > arr = new List<string>();
			arr.Add("refreshPanelList");
			arr.Add("refreshPanelCost");
			arr.Add("divineOpenMode");
			arr.Add("refreshChallengeList");
			arr.Add("refreshMessageList");
			arr.Add("refreshUnusualList");
			arr.Add("showOwnItemEffect");
			arr.Add("showOwnItemEffectFirstTime");
			arr.Add("disableDivineButtons");
			arr.Add("enableDivineButtons");
			arr.Add("UpdateMoney");
			
			
			return arr;
		}
		public override void HandleNotification(INotification notification)
		{
			string n = notification.Name;
			var body = notification.Body;
			switch (n)
			{
			case "divineOpenMode":
				getView.InitUIByMode();
				break;
			case "refreshPanelList":
				getView.setPanelData();
				break;
			case "refreshPanelCost":
			// UpdateMoney shares the cost redraw with refreshPanelCost.
			case "UpdateMoney":
				getView.setPanelCostData();
				break;
			case "refreshChallengeList":
				getView.setChallengeData();
				break;
			case "refreshMessageList":
				getView.refreshMessageList();
				break;
			case "refreshUnusualList":
				getView.setUnusualPanelData();
				break;
			case "showOwnItemEffect":
				// The body is the index into DivineUtil.itemListDic that DivineProxy.rDivine
				// sends, and it must be a boxed int.
				getView.showOwnItemEffect((int)body);
				break;
			case "showOwnItemEffectFirstTime":
				getView.showOwnItemEffectFirstTime();
				break;
			case "disableDivineButtons":
				getView.disableDivineButtons();
				break;
			case "enableDivineButtons":
				getView.enableDivineButtons();
				break;
			default:
				break ;
			}
		}
	}
}
