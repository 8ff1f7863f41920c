/*
 * Links the rank window to the PureMVC notifications. It listens only for "r_GetWelkinRankInfo"
 * and then tells its window to refill itself from TowardsWelkinVO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;


public class TowardsWelkinRankMediator : Mediator
{
	  public new const string NAME = "TowardsWelkinMediator";
	
	  
	  public TowardsWelkinRankMediator(object viewCompontent):base(NAME, viewCompontent)
	  {
	  }
      public TowardsWelkinRankWin getView()
	  {
		  // Returns null if the view component is not a TowardsWelkinRankWin.
		  return ViewComponent as TowardsWelkinRankWin;
	  }

      public override IList<String> ListNotificationInterests()
	  {
          List<String> notiList = new List<String>();
        notiList.Add("r_GetWelkinRankInfo");
		  return notiList;
	  }
	
	public override void HandleNotification(INotification notification)
	{ 
		string name = notification.Name;
		object body = notification.Body;
		switch(name)
		{
        case "r_GetWelkinRankInfo":
    			getView().SetData();
    			break;
		}
	}
}
