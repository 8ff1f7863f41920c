/*
 * Connects a FlauntWindow to PureMVC. When the "rGetFlauntInfo" notification arrives, its body is
 * cast to FlauntVO and passed to the window's setData.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;


public class FlauntMediator : PureMVC.Patterns.Mediator
{
	public new const string NAME = "FlauntMediator";


	public FlauntMediator(object viewComponent):base(NAME, viewComponent) { }
	
	/// <summary>
	/// The as cast gives null if the component is not a FlauntWindow.
	/// </summary>
	public FlauntWindow view { get { return (ViewComponent as FlauntWindow); } }
	
	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string>();
		list.Add("rGetFlauntInfo");//查看列表玩家信息
		return list;
	}
	
	public override void HandleNotification (INotification notification)
	{
		string type = notification.Name;
		object obj = notification.Body;
		switch (type) {
		case "rGetFlauntInfo"://查看列表玩家信息
			view.setData(obj as FlauntVO);
			break;
		}
    }
	
	
	
}
