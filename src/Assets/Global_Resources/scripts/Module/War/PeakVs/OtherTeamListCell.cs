/*
 * Draws one row of the other-teams list: createChildren lays out a background, five centred labels
 * and a view button, setData fills the labels from a ProtoTravelTeam, and the button opens the
 * team-info module for that row's team.
 */
using AssemblyCSharp;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	public class OtherTeamListCell : DragListCell
	{
		private UILabel lblName;
		private UILabel lblLeader, lblServerName, lblBattle, lblNum;

		protected override void createChildren ()
		{
			base.createChildren ();
			//背景图
			UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("peakVS", "itemBg","uiatlas")).SetDimensions (1023, 38);
			//战队名称
			lblName = UICreate.createNormalLabel (gameObject, "", 0, 0, 200);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (-423, 0, -1);
			//战队队长
			lblLeader = UICreate.createNormalLabel (gameObject, "", 0, 0, 200);
			lblLeader.pivot = UIWidget.Pivot.Center;
			lblLeader.transform.localPosition = new Vector3 (-238, 0, -1);
			//平均战力
			lblBattle = UICreate.createNormalLabel (gameObject, "", 0, 0, 150);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.transform.localPosition = new Vector3 (-46, 0, -1);
			//服务器
			lblServerName = UICreate.createNormalLabel (gameObject, "", 0, 0, 150);
			lblServerName.pivot = UIWidget.Pivot.Center;
			lblServerName.transform.localPosition = new Vector3 (115, 0, -1);
			//战队人数
			lblNum = UICreate.createNormalLabel (gameObject, "", 0, 0, 150);
			lblNum.pivot = UIWidget.Pivot.Center;
			lblNum.transform.localPosition = new Vector3 (276, 0, -1);
			//查看按钮
			Button btn = UICreate.createButton (gameObject, "查看", 440, 0, 84, 34, 22);
			btn.setDepth (1);
			btn.onClick = onInfo;
			
		}
		
		private void onInfo (GameObject g)
		{
			// Opens the team-info module and then requests details for this row's team_id, read by
			// casting the cell's data member back to ProtoTravelTeam.
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("peakVsTeamInfo"));
			AppFacade.getInstance ().SendNotification ("sPeakTeamInfo", (data as ProtoTravelTeam).team_id);
		}

		protected override void setData (object obj)
		{
			ProtoTravelTeam data = obj as ProtoTravelTeam;
			
			lblName.text = data.team_name;
			lblLeader.text = data.leader_name;
			// Power and member count are numbers converted to text, while name, leader and server
			// are shown as sent.
			lblBattle.text = data.team_force.ToString ();
			lblServerName.text = data.server_name;
			lblNum.text = data.teamer_amount.ToString ();
		}
	}
}
