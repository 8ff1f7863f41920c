/*
 * Lets FuBenListWindow redraw its remaining counts: every "rFubenList" notification, whatever its
 * body, calls refresh on the window it was given.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// 副本列表：副本剩余次数变了时刷新
	/// </summary>
	public class FuBenListMediator : Mediator
	{
		public const string NAME = "FuBenListMediator";

		public FuBenListMediator(FuBenListWindow view) : base(NAME, view)
		{
		}

		public override IList<string> ListNotificationInterests()
		{
			return new List<string> { "rFubenList" };
		}

		public override void HandleNotification(INotification notification)
		{
			(ViewComponent as FuBenListWindow).refresh();
		}
	}
}
