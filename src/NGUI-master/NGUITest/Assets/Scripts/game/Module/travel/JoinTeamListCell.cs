/*
 * Renders one row of a team list: name, leader, battle power, member count and a join button whose
 * tint shows whether joining is possible. setData fills the row from a ProtoTravelTeam. onJoin
 * sends "sPeakJoinTeam" with the team id and opens a half-second window during which a call to
 * update marks the team as applied and redraws the row.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	public class JoinTeamListCell:DragListCell
	{
		private UILabel lblName;
		private UILabel lblLeader;
		private UILabel lblServerName;
		private UILabel lblBattle;
		private UILabel lblNum;
		private UILabel lblState;
		private UISprite btn;
		private bool wait = false;
		
		protected override void createChildren ()
		{
			base.createChildren ();
			
			UISprite bg = UICreate.createUISprite(gameObject, "defaultBaseboard3", 0, -5);
			bg.SetDimensions(615,35);
			
			lblName = UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3(-247, -5,-1);
			
			lblLeader = UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblLeader.pivot = UIWidget.Pivot.Center;
			lblLeader.transform.localPosition = new Vector3(-128, -5,-1);
			
			lblBattle = UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.transform.localPosition = new Vector3(12, -5,-1);
			
			lblNum = UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblNum.pivot = UIWidget.Pivot.Center;
			lblNum.transform.localPosition = new Vector3(143, -5,-1);
			
			btn = UICreate.createUISprite(gameObject, "btn_small_default", 260, -5,onJoin,null);
			btn.depth = 1;
			btn.SetDimensions(100,34);
			lblState = UICreate.createNormalLabel(btn.gameObject,"申请加入",-42,9,100,30,21);
			
		}
		
		private void onJoin(GameObject g)
		{
			// Only a white button reacts, and setData tints it cyan when the team has 3 members or
			// the player has already applied.
			if(btn.color == Color.white)
			{
				AppFacade.getInstance().SendNotification("sPeakJoinTeam",(data as ProtoTravelTeam).team_id);
				wait = true;
				// check clears wait after 0.5 s, so update only marks the row as applied if it
				// runs within that time.
				Invoke("check",0.5f);
			}
		}
		
		private void check()
		{
			wait = false;
		}
		
		public void update()
		{
			if(wait)
			{
				(data as ProtoTravelTeam).is_apply = 1;
				setData(data);
			}
		}
		
		protected override void setData (object obj)
		{
			ProtoTravelTeam temp = obj as ProtoTravelTeam;
			lblName.text = temp.team_name;
			lblLeader.text = temp.leader_name;
			lblBattle.text = temp.team_force.ToString();
			lblNum.text = temp.teamer_amount.ToString();
			// Example: teamer_amount 3 gives cyan and 2 gives white; the applied branch below then
			// forces cyan either way.
			btn.color = temp.teamer_amount == 3 ? new Color(0,1,1) : Color.white;
			if(temp.is_apply == 1)
			{
				lblState.text = "已申请";
				btn.color = new Color(0,1,1);
				lblState.transform.localPosition = new Vector3(-33, 9, 0);
			}
		}
	}
}
