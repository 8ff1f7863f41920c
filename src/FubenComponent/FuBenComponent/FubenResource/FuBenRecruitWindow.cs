/*
 * Routes two notifications to a FuBenRecruitWindow. teamRequestUpdate refreshes the recruit list
 * from player data. rFubenTeamFriend hands its body, cast to a List<ProtoTeamer>, to updateFriend.
 * The name given to the constructor is the one the window later uses to remove this mediator.
 */
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
    public class FuBenRecruitMediator : Mediator
    {
		public const string NAME = "FuBenRecruitMediator";
		
		public FuBenRecruitMediator(string mediatorName = null, Component viewComponent = null)
			: base(mediatorName, viewComponent){

		}
		
		public FuBenRecruitWindow view
		//获取UI面板
		{
			get
			{
                // This is null when the view component is not a FuBenRecruitWindow.
                return ViewComponent as FuBenRecruitWindow;
			}
		}
		
		public override IList<string> ListNotificationInterests() {
			List<string> interests = new List<string>();
			interests.Add("rFubenTeamFriend");
			interests.Add("teamRequestUpdate");

            return interests;

		}

        public override void HandleNotification(INotification notification)
        {
            string notificationName = notification.Name;
            object notificationBody = notification.Body;

            switch (notificationName)
            {
                case "teamRequestUpdate":
                    view.updateRecruit();
                    break;
                case "rFubenTeamFriend":
                    view.updateFriend(notificationBody as List<ProtoTeamer>);
                    break;
            }
        }
    }
}
