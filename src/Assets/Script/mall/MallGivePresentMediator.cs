/*
 * Passes PureMVC notifications on to the present-giving window. A money update recalculates its
 * total price. A friend chosen in the friend popup, or a friend lookup reply, sets the recipient
 * name. A give-present reply closes the window.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class MallGivePresentMediator:Mediator
	{
		public new const string NAME = "MallGivePresentMediator";
		
		public MallGivePresentMediator (object viewComponent): base(NAME, viewComponent){
			
		}
		
		public MallGivePresentWindow view {
			get {
				return ViewComponent as MallGivePresentWindow;
			}
		}
		
		override public IList<string> ListNotificationInterests() {
			List<string> arr = new List<string>();
			arr.Add("UpdateMoney");
			arr.Add("sClickFriendItem");
			arr.Add("rFindFriendInfo");
			arr.Add("rMallGivePresent");
			return arr;
		}
		
		override public void HandleNotification( INotification notification ) {
			string name = notification.Name;
            object data = notification.Body;
			
			switch ( name ) {
			case "UpdateMoney":
				view.setTotalPrice();
				break;
			case "sClickFriendItem":
				// A click counts only when the popup records "mallGive" as its opener. The popup
				// is then destroyed before the recipient name is set.
				if (FriendPopup.WhichOneOpenMe == "mallGive")
				{
					FriendPopup.friendPopUp.destroy();
					view.setTargetName(data);
				}
				break;
            case "rFindFriendInfo":
				view.setTargetName(data);
                break;
			case "rMallGivePresent":
				view.destroy();
				break;
			}
		}
	}
}
