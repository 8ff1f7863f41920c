/*
 * Holds static state shared by the proxy and the window: the newest-first fight result list, the
 * current fight VO and a robot id. isInFightingScene rearranges the UI for the current scene. In
 * scene 30102, and only when fightingData is set, it closes open windows, shows the fight panel
 * and turns the player and pet. Otherwise it restores the top menu. The robot removal and the
 * scene 30101 window check run afterwards in every case, so callers should set fightingData first.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
namespace AssemblyCSharp
{
	public class FactionFightingUtil
	{
		public static List<object> resultList = new List<object>();
		public static FactionFightingVO fightingData=null;
		/// <summary>
		/// A value of 0 means no robot to remove.
		/// </summary>
		public	static long otherRobotId=0;

		private static Vector3 pos;
		public FactionFightingUtil ()
		{
		}
		public static void addResultList(Hashtable data)
		{
			// Inserting at index 0 keeps the latest result first in the list.
			resultList.Insert(0,data);
		}

		public static void isInFightingScene ()
		{
			if (PlayerData.getInstance ().data.sceneId == 30102 && fightingData != null) {
				NewBieUtil.closeAllWin();
				AppFacade.getInstance ().SendNotification ("hideTopMenu",false);
				AppFacade.getInstance ().SendNotification ("hideNpcHead");
				// instance is checked before getInstance is called, because getInstance would
				// create a new window if none existed.
				if(FactionFightingWindow.instance !=null && FactionFightingWindow.getInstance().isShow)
					FactionFightingWindow.getInstance().destroy();
				if(FactionFightingCountDownWindow.instance !=null &&FactionFightingCountDownWindow.getInstance().isShow)
					FactionFightingCountDownWindow.getInstance().destroy();
				AppFacade.getInstance ().SendNotification ("showFightingInfoPanel");
				//设置方向
				if(GlobalVar.player!=null)
				{
					// Facing depends on the x position, for example x = 800 gives -5 and x = 1200
					// gives 170. The pet is handled the same way.
					if(GlobalVar.player._currentPoint.x<1000f)
					{
						GlobalVar.player.direction = -5;
					}
					else
					{
						GlobalVar.player.direction = 170;
					}
					if(GlobalVar.player.pet!=null)
					{
						if(GlobalVar.player.pet._currentPoint.x<1000f)
						{
							GlobalVar.player.pet.direction = -5;
						}
						else
						{
							GlobalVar.player.pet.direction = 170;
						}
					}
				}
			} else {
				AppFacade.getInstance().SendNotification ("hideTopMenu",true);
				AppFacade.getInstance ().SendNotification ("hideFightingInfoPanel");
			}
			if (otherRobotId != 0) {
				ThingUtil.removeThing (otherRobotId);
			}
			// This check is independent of the branch above.
			if(PlayerData.getInstance().data.sceneId==30101){
				FactionFightingWindow.getInstance().showWindow();
				TaskAndTeamPanel.instance.Hide(true);
			}
		}
	}
}
