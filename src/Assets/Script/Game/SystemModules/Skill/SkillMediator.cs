/*
 * Forwards PureMVC skill notifications to the SkillWindow it wraps. It declares five notification
 * names, and HandleNotification casts each body to what the matching window method expects before
 * calling it: a List<int> for a scheme update and a boxed int skill id for equip, select and
 * upgrade.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SkillMediator : Mediator
{
    public new const string NAME = "SkillMediator";
	public SkillMediator(System.Object viewComponent):base(NAME, viewComponent)
	{
	}
	
	public SkillWindow getView()
    {
		// Every handler calls members on this result, so the view component passed to the
		// constructor must be a SkillWindow.
		return ViewComponent as SkillWindow;
	}
	
	public override IList<string> ListNotificationInterests()
    {
   		List<string> list = new List<string>();
		list.Add("rSkillList");
        list.Add("updateSkillScheme");
        list.Add("updateSkillEquipState");
        list.Add("sSelectSkill");
        list.Add("rSkillUpgrade");
		return list;
	}
	
	public override void HandleNotification(INotification notification)
    {
		string name = notification.Name;
        object body = notification.Body;
        
		switch(name)
        {
			case "rSkillList":
                getView().SetSkillData();
                break;
            case "updateSkillScheme":
                // The `as` cast gives null when no list body is sent, and UpdateSkillScheme then
                // falls back to SkillDataCenter.skillIDList.
                getView().UpdateSkillScheme(body as List<int>);
                break;
            case "updateSkillEquipState":
                // Unboxing with (int) requires a boxed int body; a null or differently typed body
                // throws here.
                getView().UpdateSkillEquipState((int)body);
                break;
            case "sSelectSkill":
                getView().SetSelectedSkill((int)body);
                break;
            case "rSkillUpgrade":
                getView().rSkillUpgrade((int)body);
                break;
        }
	}
}
