/*
 * Renders one applicant row in a request list and lets the user accept or refuse it. setData shows
 * a ProtoTeamer's name, level and force. Each button sends the same notification with a different
 * decision code.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
	//申请列表cell
	public class RequestListCell:DragListCell
	{
		private	UILabel lblName;//名字
		private	UILabel lblLvl;//等级
		private	UILabel lblBattle;//战斗力
		
		protected override void createChildren ()
		{
			base.createChildren ();
            UISprite line = UICreate.createUISprite(this.gameObject, "cutoffRule", 0, -23);
            line.SetDimensions(615, 2);

            lblName = UICreate.createNormalLabel(this.gameObject, "", 0 , 0, 180, 30, 20);
            lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition=new Vector3 (-222,-3f,0);

            lblLvl = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 150, 30, 20);
            lblLvl.pivot = UIWidget.Pivot.Center;
			lblLvl.transform.localPosition=new Vector3(-82,-3f,0);

            lblBattle = UICreate.createNormalLabel(this.gameObject, "", 59, 8, 100, 30, 20);
            lblBattle.pivot = UIWidget.Pivot.Center;
            lblBattle.transform.localPosition = new Vector3(61, -3f, 0);

			//按钮
			Button btnAccept=UICreate.createButton (this.gameObject, "同意", 178, 0, 84,34,22);
			btnAccept.setDepth (1);
			btnAccept.onClick = onAccept;

			// The variable is reused for the second button, and each button keeps its own onClick
			// handler.
			btnAccept=UICreate.createButton (this.gameObject,"拒绝", 268, 0, 84,34,22);
			btnAccept.setDepth (1);
			btnAccept.onClick = onRefuse;
		}

		protected override void setData (object data)
		{
			ProtoTeamer team = data as ProtoTeamer;
            lblName.text = team.role_name;
			lblLvl.text = transLvl (team.role_level);
			lblBattle.text = team.role_force + "";
		}

		private string transLvl(int lvl)
		{
			// Levels above 1000 are split into lvl/1000 and lvl%1000 for a localized template, so
			// 2015 gives 2 and 15. Otherwise lvl%1000 is followed by a localized suffix.
			if (lvl > 1000) 
			{
				return string.Format(LanUtil.getValue("100362"),lvl/1000,lvl%1000);
			}
			return lvl % 1000+LanUtil.getValue("100363");
		}

		//同意
		private void onAccept(GameObject g)
		{
			// The payload holds the role id as a string, the decision code "1" for accept, and the
			// row's data object. That object is read from the inherited data member, not from a
			// setData argument.
			AppFacade.getInstance ().SendNotification("rPeakResponseRequest",
				new List<object>(){(data as ProtoTeamer).role_id.ToString (),"1",data});
		}

		//拒绝
		private void onRefuse(GameObject g)
		{
			// Uses the same notification and payload shape as accept, with code "2" for refuse.
			AppFacade.getInstance ().SendNotification("rPeakResponseRequest",
				new List<object>(){(data as ProtoTeamer).role_id.ToString (),"2",data});
		}
	}
}
