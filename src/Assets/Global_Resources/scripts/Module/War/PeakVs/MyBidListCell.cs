/*
 * Renders one row of the player's bet history in a drag list: createChildren builds a background
 * and two centred labels once, and setData fills them from the ProtoTravelPeakBet passed in as
 * object.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

namespace AssemblyCSharp
{
	public class MyBidListCell : DragListCell
	{
		private UILabel lblRound;
		private UILabel lblDetail;
		
		protected override void createChildren ()
		{
			base.createChildren ();
			
			UISprite sprBg = UICreate.createUISprite (gameObject, "defaultBaseboard3", 0, -5);
			sprBg.SetDimensions (615, 35);
			
			lblRound = UICreate.createNormalLabel (gameObject, "");
			lblRound.pivot = UIWidget.Pivot.Center;
			lblRound.transform.localPosition = new Vector3 (-199 - 5, -3 - 5, 0);
			
			lblDetail = UICreate.createNormalLabel (gameObject, "", 0, 0, 425);
			lblDetail.pivot = UIWidget.Pivot.Center;
			lblDetail.transform.localPosition = new Vector3 (77 - 5, -3 - 5, 0);
		}
		
		protected override void setData (object obj)
		{
			ProtoTravelPeakBet data = obj as ProtoTravelPeakBet;
			
			lblRound.text = string.Format ("{0}强赛", data.promot_turns);
			
			// State 1 shows the bet as still running; any other state reuses the stake {1} as the
			// amount gained when state is 2 and lost otherwise.
			if (data.state == 1)
				lblDetail.text = string.Format ("下注【{0}】{1}铜钱,进行中...", data.team_name, data.copper);
			else
				lblDetail.text = string.Format ("下注【{0}】{1}铜钱,{2}{1}铜钱", data.team_name, data.copper, data.state == 2 ? "获得" : "损失");
		}
	}
}
