/*
 * Links the trial-task selection window to notifications: it subscribes only to "rTrialTaskInfo"
 * and passes that notification's body, cast to Proto51400347, to the window's setData.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using UnityEngine;

public class ChooseTaskMediator : Mediator {
	public new const string NAME = "ChooseTaskMediator";

	public ChooseTaskMediator (object viewComponent)
		: base(NAME,viewComponent)
	{
	}

	/// <summary>
	/// 得到窗体
	/// </summary>
	/// <returns>窗体对象</returns>
	public ChooseTaskWindow getView() {
		return ViewComponent as ChooseTaskWindow;
	}

	/// <summary>
	/// 此模块关注的notification
	/// </summary>
	/// <returns>通知列表</returns>
	public override IList<string> ListNotificationInterests() {
		
		List<string> a=new List<string>();
		a.Add ("rTrialTaskInfo");
		return a;
	}
	
	/// <summary>
	/// 收到关注的notification后，处理
	/// </summary>
	/// <param name="notification">要处理的notification</param>
	public override void HandleNotification (INotification notification) {
		
		string name = notification.Name;
		object body = notification.Body;
		
		switch (name) {
		case "rTrialTaskInfo":
			// The as cast turns a body of any other type into null.
			getView().setData(body as Proto51400347);
			break;
		}
	}
}
