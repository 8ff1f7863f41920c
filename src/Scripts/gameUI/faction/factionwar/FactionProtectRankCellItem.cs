/*
 * Row cell for the faction protect ranking list, showing rank, name and fighting value from a
 * RankInfoVO. setData stores the item and uses Unity's Invoke to run the parameterless setData
 * about 0.1 seconds later. That method fills the labels and colors the row green when its name
 * equals the player's nickname.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class FactionProtectRankCellItem:DragListCell
	{
		private UILabel rankLabel;
		private UILabel nameLabel;
		private UILabel scoreLabel;
		private UISprite cellBg;

		private object data;
		public FactionProtectRankCellItem ()
		{

		}

		protected override void createChildren () {
			this.transform.localScale = Vector3.one;
			base.createChildren ();
			if(cellBg == null) {
				cellBg = UICreate.createUISprite(gameObject, "defaultBaseboard5",  303, -20);
				cellBg.SetDimensions (752,30);
			}

			if(rankLabel==null) {
				rankLabel =  UICreate.createBlackLabel(gameObject,"", 25, -20, 100, 30, 20);
				rankLabel.transform.localPosition = new Vector3(25, -20, -1);
				rankLabel.depth = 1;
				rankLabel.effectStyle = UILabel.Effect.None;
			}

			if(nameLabel==null) {
				nameLabel =  UICreate.createBlackLabel(gameObject,"", 280, -20, 100, 30, 20);
				nameLabel.transform.localPosition = new Vector3(280, -20, -1);
				nameLabel.depth = 1;
				nameLabel.effectStyle = UILabel.Effect.None;
			}

			if(scoreLabel==null) {
				scoreLabel =  UICreate.createBlackLabel(gameObject,"", 540, -20, 100, 30, 20);
				scoreLabel.transform.localPosition = new Vector3(540, -20, -1);
				scoreLabel.depth = 1;
				scoreLabel.effectStyle = UILabel.Effect.None;
			}
		}

		/// <summary>
		/// The delayed fill reads the stored field, not this argument. If another call arrives
		/// before the delay ends, the fill shows the newest item.
		/// </summary>
		protected override void setData (object data) {
			base.setData (data);
			this.data = data;
			Invoke("setData", 0.1f);
		}

		void setData () {
			rankLabel.text = (data as RankInfoVO).lastRankHang.ToString();
			nameLabel.text = (data as RankInfoVO).rankName;
			scoreLabel.text = (data as RankInfoVO).rankFighting.ToString();
			// Both branches set all three colors, so the row never keeps a color left over from
			// earlier data.
			if ((data as RankInfoVO).rankName == PlayerData.getInstance().data.nickname) {
				rankLabel.color = Color.green;
				nameLabel.color = Color.green;
				scoreLabel.color = Color.green;
			}else {
				rankLabel.color = Color.white;
				nameLabel.color = Color.white;
				scoreLabel.color = Color.white;
			}
		}

	}
}
