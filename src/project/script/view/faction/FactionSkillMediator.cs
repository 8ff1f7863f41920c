/*
 * PureMVC mediator for FactionSkillWindow that subscribes to four skill notifications and passes
 * each body to the matching window method. Each body must be of the type the handler casts it to,
 * or the cast throws.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FactionSkillMediator : Mediator
{
	public const string NAME  =  "FactionSkillMediator";
	
	public FactionSkillMediator(object viewComponent):base(NAME,viewComponent){
		
	}


	public FactionSkillWindow view {
		get {
			return ViewComponent as FactionSkillWindow;
		}
	}
	
	public override IList<String> ListNotificationInterests ()
	{
		List<string> list = new List<string>();
		list.Add ("clickFactionSkill");
		list.Add ("rFactionSkill");
		list.Add ("rLearnFactionSkill");
		list.Add ("initFactionSkillItem");
		
		return list;
	}
	public override void HandleNotification(INotification notification){
		
		string type = notification.Name;
		
		object body = notification.Body;
		
		switch(type){
		case "clickFactionSkill":
			// The body is the FactionSkillItemVO that a skill cell sends when it is clicked or
			// learned.
			view.returnClickSkill((FactionSkillItemVO)body);
			break;
			
		case "rFactionSkill":
			view.returnSkills((Hashtable)body);
			break;
			
		case "rLearnFactionSkill":
			view.returnUpgradeSkills((Hashtable)body);
			break;
			
		case "initFactionSkillItem":
			view.returnInitItem((string)body);
			break;
		}
		
	}
}
