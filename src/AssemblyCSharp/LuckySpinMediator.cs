/*
 * Registers a LuckySpinWindow view under NAME. Its interest list is empty, so HandleNotification
 * is never given a notification to act on.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class LuckySpinMediator : Mediator
{
    public const string NAME = "LuckySpinMediator";

	public LuckySpinMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

    public LuckySpinWindow getView()
    {
        // Null when the view component is not a LuckySpinWindow.
        return ViewComponent as LuckySpinWindow;
    }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>{};
	}
	
	public override void HandleNotification(INotification notification)
	{
        string name = notification.Name;
        object b = notification.Body;
	}
}
