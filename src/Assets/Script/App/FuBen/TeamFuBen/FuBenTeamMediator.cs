/*
 * Connects a FuBenTeamWindow to PureMVC notifications by subscribing to five names and turning
 * each into a call on the window. rFubenSwitch acts only for a member who has a team and is not
 * its leader. Its body is read as a numeric string, stored as the window's selected id and grade,
 * and passed to changeFuben2. A scene change destroys the window.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;


namespace AssemblyCSharp 
{
	public class FuBenTeamMediator : Mediator 
	{
		public const string NAME = "FuBenTeamMediator";
		
		public FuBenTeamMediator(object viewComponent = null):base(NAME, viewComponent)
		{
		}
		
		public FuBenTeamWindow view
		{
			get
			{
				// This is null when the view component is not a FuBenTeamWindow.
				return ViewComponent as FuBenTeamWindow;
			}
		}
		
		public override IList<string> ListNotificationInterests() 
		{
			List<string> interests = new List<string>();
			interests.Add("rTeamInfo");
			interests.Add("rFubenPrepareUpdate");
			interests.Add("rFubenSwitch");
			interests.Add("rSceneChanged");
            interests.Add("rTeamLeftTimes");
            return interests;
		}

        public override void HandleNotification(INotification notification)
        {
            string notificationName = notification.Name;
            object notificationBody = notification.Body;

            switch (notificationName)
            {
                case "rTeamInfo":
                    view.updateTeam();
                    break;
                case "rFubenPrepareUpdate":
                    view.updateState(notificationBody as Proto.Proto80100404);
                    break;
                case "rFubenSwitch":
                    if (PlayerData.getInstance().data.teamVo != null && PlayerData.getInstance().data.teamVo.hasTeam && !PlayerData.getInstance().data.teamVo.isLeager)
                    {
                        // Example: body 28123 gives selectedId 28123 and grade 2, taken from the
                        // fourth character. The body must have at least four digit characters for
                        // Substring and int.Parse to succeed.
                        FuBenTeamWindow.selectedId = int.Parse(notificationBody.ToString());
                        FuBenTeamWindow.grade = int.Parse(notificationBody.ToString().Substring(3, 1));
                        view.changeFuben2(int.Parse(notificationBody.ToString()));
                    }
                    break;
                case "rSceneChanged":
                    view.destroy();
                    break;
				case "rTeamLeftTimes":
					view.setLeftTimes(notificationBody as List<Proto.ProtoFBUseTimes>);
					break;
            }
        }
	}
}
