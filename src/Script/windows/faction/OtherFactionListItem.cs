/*
 * Draws one read-only row of a faction ranking list: the same columns as the applicable list, but
 * with no button and wider spacing. createChildren builds a separator and six labels once each.
 * setData fills them from a FactionVo and colours the whole row green with a shadow when its index
 * matches the player's own faction, and white otherwise. The shown FactionVo is kept in factionVo
 * for that comparison.
 */
using UnityEngine;
namespace AssemblyCSharp
{
		public class OtherFactionListItem:DragListCell
		{
				protected UILabel nameLabel;
				protected UILabel lvLabel;
				protected UILabel indexLabel;
				protected UILabel countLabel;
				protected UILabel fightingLabel;
				protected UILabel leaderNameLabel;
				FactionVo factionVo;
				bool isApply = false;
				protected UISprite bg1;

				public OtherFactionListItem ()
				{
				}

				protected override void createChildren ()
				{
						// Widgets are built only while their field is null, so calling
						// createChildren again reuses them; clean clears bg1, so the separator is
						// built anew.
						if (bg1 == null) {
								bg1 = UICreate.createUISprite (this.gameObject, "cutoffRule");
								bg1.depth = NGUITools.CalculateNextDepth (gameObject);
								bg1.transform.localPosition = new Vector3 (180, -25, 0);
								bg1.SetDimensions (1077, 2);
						}

						if (this.indexLabel == null) {
								this.indexLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.indexLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.indexLabel.name = "indexLabel";
								this.indexLabel.transform.localPosition = new Vector3 (-4, -2.0f, 0);
								this.indexLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.indexLabel.effectStyle = UILabel.Effect.None;
						}
						if (this.nameLabel == null) {
								this.nameLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.nameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.nameLabel.name = "nameLabel";
								this.nameLabel.transform.localPosition = new Vector3 (65, -2.0f, 0);
								this.nameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.nameLabel.effectStyle = UILabel.Effect.None;
						}
						if (this.lvLabel == null) {
								this.lvLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.lvLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.lvLabel.name = "lvLabel";
								this.lvLabel.transform.localPosition = new Vector3 (245, -2.0f, 0);
								this.lvLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.lvLabel.effectStyle = UILabel.Effect.None;
						}
						if (this.countLabel == null) {
								this.countLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.countLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.countLabel.name = "countLabel";
								this.countLabel.transform.localPosition = new Vector3 (493, -2.0f, 0);
								this.countLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.countLabel.effectStyle = UILabel.Effect.None;
				
						}
						if (this.fightingLabel == null) {
								this.fightingLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.fightingLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.fightingLabel.name = "fightingLabel";
								// Only this label gets an explicit centre pivot, so x 638 marks
								// its middle.
								this.fightingLabel.pivot = UIWidget.Pivot.Center;
								this.fightingLabel.transform.localPosition = new Vector3 (638, -2.0f, 0);
								this.fightingLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.fightingLabel.effectStyle = UILabel.Effect.None;
						} 
						if (this.leaderNameLabel == null) {
								this.leaderNameLabel = UICreate.createLabel (this.gameObject, "label", 0, 0);
								this.leaderNameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.leaderNameLabel.name = "leaderNameLabel";
								this.leaderNameLabel.transform.localPosition = new Vector3 (350, -2.0f, 0);
								this.leaderNameLabel.depth = NGUITools.CalculateNextDepth (gameObject);
								this.leaderNameLabel.effectStyle = UILabel.Effect.None;
								// This blue is replaced on every setData, which sets all six label
								// colours to green or white.
								this.leaderNameLabel.color = HtmlUtil.fontBule; 
						}   
						base.createChildren ();
				}

				protected override void setData (object v)
				{
						// Null or non-FactionVo input leaves the row unchanged. The count reads
						// members over FactionUtil.maxMember(lvl), e.g. "12/30" for 12 members and
						// a maximum of 30.
						FactionVo vo = v as FactionVo;
						if (vo == null)
								return;
						factionVo = vo;
						this.indexLabel.text = vo.rank.ToString ();       
						this.nameLabel.text = vo.name.ToString ();
						this.lvLabel.text = vo.lvl.ToString ();
						this.leaderNameLabel.text = vo.leaderName.ToString ();
						this.countLabel.text = vo.count + "/" + FactionUtil.maxMember (vo.lvl);
						this.fightingLabel.text = vo.fighting.ToString ();
						// The player's faction index is read on every fill, so a reused row is
						// recoloured from the current data.
						if (factionVo.index == PlayerData.getInstance ().data.factionVo.index) {
								this.indexLabel.color = Color.green;
								this.nameLabel.color = Color.green;
								this.lvLabel.color = Color.green;
								this.leaderNameLabel.color = Color.green;
								this.countLabel.color = Color.green;
								this.fightingLabel.color = Color.green;
								this.indexLabel.effectStyle = UILabel.Effect.Shadow;
								this.nameLabel.effectStyle = UILabel.Effect.Shadow;
								this.lvLabel.effectStyle = UILabel.Effect.Shadow;
								this.leaderNameLabel.effectStyle = UILabel.Effect.Shadow;
								this.countLabel.effectStyle = UILabel.Effect.Shadow;
								this.fightingLabel.effectStyle = UILabel.Effect.Shadow;
								
						} else {
								// White marks every faction other than the player's.
								this.indexLabel.color = Color.white;
								this.nameLabel.color = Color.white;
								this.lvLabel.color = Color.white;
								this.leaderNameLabel.color = Color.white;
								this.countLabel.color = Color.white;
								this.fightingLabel.color = Color.white;
						}
				}

				/// <summary>
				/// Only bg1 is cleared; the labels stay assigned for reuse.
				/// </summary>
				public override void clean ()
				{
						bg1 = null;
				}
		}
}
