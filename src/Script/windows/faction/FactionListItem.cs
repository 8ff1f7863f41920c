/*
 * Draws one row of a draggable faction list with an apply button that sends join and cancel
 * requests. createChildren builds a separator, six labels and the button once each. setData fills
 * them from a FactionVo and sets the button from its isApply field: 0 shows text "100603", 1 shows
 * "100604", and any other value shows "100603" with the button disabled. A click flips the local
 * isApply flag, and updateApply sends "sJoinInFaction" or "sCancelJoinInFaction". apply and
 * unApply set the same state from outside without sending anything.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
		public class FactionListItem:DragListCell
		{
				UILabel nameLabel;
				UILabel lvLabel;
				UILabel indexLabel;
				UILabel countLabel;
				UILabel fightingLabel;
				UILabel leaderNameLabel;
				Button inBtn;
				/// <summary>
				/// The inverse of the row data: true when vo.isApply is 0, meaning the next click
				/// will apply, and false when it is 1.
				/// </summary>
				bool isApply = false;
				UISprite bg1;

				public FactionListItem ()
				{
				}

				protected override void createChildren ()
				{
						// Each child is created only while its field is null, so repeated calls
						// keep existing widgets; clean clears bg1, so the separator is built again
						// on the next call.
						if (bg1 == null) {
								bg1 = UICreate.createUISprite (this.gameObject, "cutoffRule");	
								bg1.depth = NGUITools.CalculateNextDepth (gameObject);
								bg1.transform.localPosition = new Vector3 (337, -29.0f, 0.05f);
								bg1.SetDimensions (787, 2);
						}
						if (this.indexLabel == null) {
								this.indexLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.indexLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.indexLabel.name = "indexLabel";
								this.indexLabel.transform.localPosition = new Vector3 (-3, -2.0f, 0);
								this.indexLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.indexLabel.effectStyle = UILabel.Effect.None;
						}
						if (this.nameLabel == null) {
								this.nameLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.nameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.nameLabel.name = "nameLabel";
								this.nameLabel.transform.localPosition = new Vector3 (60, -2.0f, 0);
								this.nameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.nameLabel.effectStyle = UILabel.Effect.None;
						}
						if (this.lvLabel == null) {
								this.lvLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.lvLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.lvLabel.name = "lvLabel";
								this.lvLabel.transform.localPosition = new Vector3 (193, -2.0f, 0);
								this.lvLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.lvLabel.effectStyle = UILabel.Effect.None;
						}
						if (this.countLabel == null) {
								this.countLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.countLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.countLabel.name = "countLabel";
								this.countLabel.transform.localPosition = new Vector3 (404, -2.0f, 0);
								this.countLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.countLabel.effectStyle = UILabel.Effect.None;

						}
						if (this.fightingLabel == null) {
								this.fightingLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.fightingLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.fightingLabel.name = "fightingLabel";
								this.fightingLabel.transform.localPosition = new Vector3 (480, -2.0f, 0);
								this.fightingLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.fightingLabel.effectStyle = UILabel.Effect.None;
						}
						if (this.leaderNameLabel == null) {
								this.leaderNameLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.leaderNameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.leaderNameLabel.name = "leaderNameLabel";
								this.leaderNameLabel.transform.localPosition = new Vector3 (255, -2.0f, 0);
								this.leaderNameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.leaderNameLabel.effectStyle = UILabel.Effect.None;
						}  

						if (this.inBtn == null) {
								inBtn = UICreate.createButton (this.gameObject, "button", 0, 0);
								inBtn.setText (LanUtil.getValue ("100603"));
								inBtn.setLocation (638.0f, 0, 0);
								inBtn.name = "inBtn";
								inBtn.setSize (111, 47);
								inBtn.onClick = this.onBtnClick;
								// UIDragPanelContents lets a drag that starts on the button also
								// move the list's panel.
								inBtn.gameObject.AddComponent<UIDragPanelContents> ();
								inBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
								inBtn.effectStyle (UILabel.Effect.None, new Color (0x60 / 255.0f, 0x24 / 255.0f, 0x00, 1));
						}  
						base.createChildren ();
				}

				/// <summary>
				/// Trace for a row with vo.isApply 0: setData leaves isApply true, the click flips
				/// it to false and updateApply takes the join branch; a second click flips it back
				/// and cancels.
				/// </summary>
				private void onBtnClick (GameObject go)
				{
						this.isApply = !this.isApply;
						this.updateApply ();
				}

				private void updateApply ()
				{
						// vo is the object passed to setData, so its isApply changes wherever that
						// object is shared.
						FactionVo vo = this.data as FactionVo;
						if (this.isApply == true) {
								//				有申请消息的时候，button显示为申请   
								vo.isApply = 0;
								this.inBtn.setText (LanUtil.getValue ("100603"));
								// Cancel sends the bare index, while join below wraps the index in
								// a List<object>.
								AppFacade.getInstance ().SendNotification ("sCancelJoinInFaction", vo.index);
						} else {
								vo.isApply = 1;
								this.inBtn.setText (LanUtil.getValue ("100604"));
								List<object> arr = new List<object> ();
								arr.Add (vo.index); 
								AppFacade.getInstance ().SendNotification ("sJoinInFaction", arr);
						}
				}

				/// <summary>
				/// Marks the row as applied without sending, matching the state after a join click.
				/// </summary>
				public void apply ()
				{
						this.isApply = false;
						FactionVo vo = this.data as FactionVo;
						vo.isApply = 1;
						this.inBtn.setText (LanUtil.getValue ("100604"));
				}

				/// <summary>
				/// Marks the row as not applied without sending, matching the state after a cancel
				/// click.
				/// </summary>
				public void unApply ()
				{
						this.isApply = true;
						FactionVo vo = this.data as FactionVo;
						vo.isApply = 0;
						this.inBtn.setText (LanUtil.getValue ("100603"));
						
				}



				/// <summary>
				/// Null or non-FactionVo input is ignored and the previous row stays. The count
				/// shows members over FactionUtil.maxMember for the level, e.g. 12 members with a
				/// maximum of 30 shows "12/30".
				/// </summary>
				protected override void setData (object v)
				{
						FactionVo vo = v as FactionVo;
						if (vo == null)
								return;
						this.data = v;
						this.indexLabel.text = vo.rank.ToString ();       
						this.nameLabel.text = vo.name.ToString ();
						this.lvLabel.text = vo.lvl.ToString ();
						this.leaderNameLabel.text = vo.leaderName.ToString ();
						this.countLabel.text = vo.count + "/" + FactionUtil.maxMember (vo.lvl);
						this.fightingLabel.text = vo.fighting.ToString ();
						if (vo.isApply == 0) {
								this.inBtn.setText (LanUtil.getValue ("100603"));
								inBtn.enable = true;
						} else if (vo.isApply == 1) {
								this.inBtn.setText (LanUtil.getValue ("100604"));
								inBtn.enable = true;
						} else {
								this.inBtn.setText (LanUtil.getValue ("100603"));
								inBtn.enable = false;
						}
						// Set after the button setup so the click toggle starts from the received
						// state; a value of 2 gives false, but the button is disabled then.
						this.isApply = vo.isApply == 0 ? true : false;
						// Moves the button to y -2 on every fill, slightly lower than the y 0 used
						// in createChildren.
						inBtn.setLocation (638.0f, -2, 0);
				}

				/// <summary>
				/// False only for rows whose isApply was neither 0 nor 1 at the last setData.
				/// </summary>
				public bool canApply ()
				{
						return inBtn.enable;
				}

				/// <summary>
				/// Only bg1 is cleared; the labels and button stay assigned and are reused by the
				/// next createChildren.
				/// </summary>
				public override void clean ()
				{
						bg1 = null;
				}
		}
}
