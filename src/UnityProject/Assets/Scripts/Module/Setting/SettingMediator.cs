/*
 * Forwards three server-reply notifications to the SettingWindow given at construction. The
 * announcement reply passes its body, the Hashtable built in SettingProxy.rGetAnnouncement. The
 * reward reply and the performance-settings reply pass nothing. For the performance reply,
 * SettingProxy has already stored the new settings in SettingData before it is sent.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace Com.Game.Module
{
	/// <summary>
	/// 设置窗口的中介:公告内容、公告奖励领取、性能设置的回复交给SettingWindow
	/// </summary>
	public class SettingMediator : Mediator
	{
		/// <summary>
		/// new hides Mediator.NAME, so registration and RemoveMediator lookups use this string.
		/// </summary>
		public new const string NAME = "SettingMediator";

		public SettingMediator(SettingWindow view) : base(NAME, view)
		{
		}

		public SettingWindow getView()
		{
			return this.ViewComponent as SettingWindow;
		}

		public override IList<string> ListNotificationInterests()
		{
			return new List<string> { "rGetAnnouncement", "rGetAnnounceReward", "rGetPerformaceSet" };
		}

		public override void HandleNotification(INotification notification)
		{
			switch (notification.Name)
			{
				case "rGetAnnouncement":
					getView().rGetAnnouncement(notification.Body);
					break;
				case "rGetAnnounceReward":
					getView().rGetReward();
					break;
				case "rGetPerformaceSet":
					getView().GetPerformaceSet();
					break;
			}
		}
	}
}
