/*
 * Mediator for HunterAwardWindow that declares two notification interests and does nothing when
 * they arrive. Registering it has no effect beyond the registration itself.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using Proto;

class HunterAwardMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "HunterAwardMediator";

    public HunterAwardMediator(object viewComponent)
        : base(NAME, viewComponent)
	{
		
		
	}
	
	
	public HunterAwardWindow getView()
	{
		return (this.ViewComponent as HunterAwardWindow);
	}
	
	/// <summary>
	/// 返回需要处理的事件列表
	/// </summary>
	/// <returns></returns>
	public override IList<string> ListNotificationInterests ()
	{
		List<string> lst = new List<string>();
        lst.Add("rOtherPetMountInfo");
        lst.Add("rGetOtherInfo");
		
		return lst;
	}
	
	/// <summary>
	/// 事件处理中心
	/// </summary>
	/// <param name="notification"></param>
	public override void HandleNotification (INotification notification)
	{
        string name = notification.Name;
        object obj = notification.Body;
	}
}
