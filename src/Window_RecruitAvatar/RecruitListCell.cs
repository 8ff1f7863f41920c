/*
 * Displays one row holding either a TeamMemVo or a ProtoTeamer: name, level and combat-power
 * labels, plus one of two buttons placed at the same spot. createChildren builds the labels, both
 * buttons and a hidden highlight. setData picks the display path by data type, and selected
 * toggles the highlight. Both buttons call onInvite, which sends a different notification
 * depending on the data type.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class RecruitListCell : ListCell
    {
        UISprite bg; 
		UISprite lineBg;

        private UILabel lblName;
		private UILabel lblLvl;
		private UILabel lblBattle;
		private Button btnReceive;
		private Button btnInvite;

		protected override void createChildren ()
    	{
			lblName = UICreate.createLabel(gameObject, LanUtil.getValue("101411"), 33, -25, 100, 30, 20);
			lblName.pivot = UIWidget.Pivot.Center;			// 居中
			lblName.gameObject.name = "lblName";

			lblLvl = UICreate.createLabel(gameObject, LanUtil.getValue("102601"), 137, -25, 100, 30, 20);
			lblLvl.pivot = UIWidget.Pivot.Center;
			lblLvl.gameObject.name = "lblLvl";

			lblBattle = UICreate.createLabel(gameObject, LanUtil.getValue("102602"), 264, -25, 100, 30, 20);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.gameObject.name = "lblBattle";
			lblBattle.gameObject.transform.localPosition = new UnityEngine.Vector3(264, -25);

			// Both buttons sit at (356, -25). showMember and showFriend activate exactly one of
			// them, and both route to onInvite.
			btnReceive = UICreate.createButton(gameObject, LanUtil.getValue("102626"), 356, -25, 83, 49, 22);
			btnReceive.onClick = onInvite;
			btnReceive.setDepth(1);

			btnInvite = UICreate.createButton(gameObject, LanUtil.getValue("102627"), 356, -25, 83, 49, 22);
			btnInvite.onClick = onInvite;
			btnInvite.setDepth(2);

			// The highlight sits behind the labels (z 0.5, depth -1) and stays hidden until
			// selected(true).
			bg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 0, 0);
			bg.SetDimensions(385, 45);
			bg.transform.localPosition = new UnityEngine.Vector3(193, -25, 0.5f);
			bg.gameObject.SetActive(false);
			bg.depth = -1;
    	}

		protected override void setData(object obj)
		{
            // Any object that is not a TeamMemVo is taken as a ProtoTeamer.
            if (obj is TeamMemVo)
                showMember(obj as TeamMemVo);
            else
                showFriend(obj as Proto.ProtoTeamer);
		}

        /// <summary>
        /// Splits a packed level into lv / 1000 and lv % 1000. For example, 3045 gives 3 and 45,
        /// formatted through language entry 110215; 87 gives level 0, so the row shows just "87".
        /// </summary>
        private string ChangeLvl(int lv)
        {
            int level = lv / 1000;
            int ceng = lv % 1000;
            if (level == 0)
                return ceng.ToString();
            else
                return string.Format(LanUtil.getValue(110215), level, ceng);
        }

        private void showMember(TeamMemVo vo)
        {
            lblName.text = vo.name;
            lblLvl.text = ChangeLvl(vo.lv);
            lblBattle.text = vo.fighting.ToString();

            btnReceive.gameObject.SetActive(true);
            btnInvite.gameObject.SetActive(false);
        }

		private void showFriend(Proto.ProtoTeamer vo)
		{
			lblName.text = vo.role_name.ToString();
			lblLvl.text = ChangeLvl(vo.role_level);
			lblBattle.text = vo.role_force.ToString();
            btnReceive.gameObject.SetActive(false);
            btnInvite.gameObject.SetActive(true);
		}

		/// <summary>
		/// Plays the click sound only when a row is selected, not when it is deselected.
		/// </summary>
		public override void selected (bool b)
		{
			bg.gameObject.SetActive(b);
			if (b) {
				AudioUtil.playClickBtnSound();
			}
		}


        private void onInvite(UnityEngine.GameObject g)
        {
            // A ProtoTeamer sends its role_id to "sFubenInviteToTeam". Otherwise the data is cast
            // to TeamMemVo and its id is wrapped in a one-element list for "sFubenApplyToTeam".
            if (data is Proto.ProtoTeamer)
                AppFacade.getInstance().SendNotification("sFubenInviteToTeam", ((Proto.ProtoTeamer)data).role_id);
            else
                AppFacade.getInstance().SendNotification("sFubenApplyToTeam",new List<long>() { ((TeamMemVo)data).id });
        }




	}
}
