/*
 * Builds the body of the faction express ranking window. It creates two background group sprites,
 * a title bar, a description label, four column headers and a DragList of FERankListCell rows.
 * CreateSubviews feeds the list from FactionExpressUtil.lastRankList once, so the list shows
 * whatever FERankProxy stored before the window opened. DestroySubviews drops the widget
 * references and disposes the list.
 */
using UnityEngine;
using AssemblyCSharp;

public class FERankRooView : MonoBehaviour 
{
	private UISprite titleBg;
	private UILabel descLabel;
	private groupSprite rankBg;
	private groupSprite listBg;

	private UILabel t_index;
	private UILabel t_name;
	private UILabel t_score;
	private UILabel t_award;
	public DragList dragList;

	/// <summary>
	/// Widgets are created back to front. Each CalculateNextDepth call gives a depth above
	/// everything already under gameObject, so the backgrounds lie beneath the title bar and the
	/// labels.
	/// </summary>
	public void CreateSubviews () 
	{
		rankBg = UICreate.creategroupSprite (gameObject, "defaultBoard3", 88, -278, 1, 1, 1, 2, 32, 25, null);
		rankBg.setSize (928, 477);
		rankBg.name = "rankBGSprite";
		rankBg.depth = NGUITools.CalculateNextDepth (gameObject);

		listBg = UICreate.creategroupSprite(gameObject, "defaultBaseboard1", 87, -284, 1, 1, 0, 2, 84, 46, null);
		listBg.SetDimensions(900, 401);
		listBg.name = "ListBGSprite";
		listBg.depth = NGUITools.CalculateNextDepth (gameObject);

		titleBg = UICreate.createUISprite (gameObject, "titleBg6", 82, -63, null, null);
		titleBg.SetDimensions (874, 36);
		titleBg.name = "TitleBGSprite";
		titleBg.depth = NGUITools.CalculateNextDepth (gameObject);

		descLabel = UICreate.createLabel (gameObject, LanUtil.getValue (102415), 0, 0, 100, 30, 20);
		descLabel.pivot = UIWidget.Pivot.Center;
		descLabel.fontSize = 20;
		descLabel.transform.localPosition = new Vector3(430, -500, 0);
		descLabel.name = "DescLabel";
		descLabel.depth = NGUITools.CalculateNextDepth (gameObject);

		// From left to right the headers run index, name, score and award, the same order in which
		// FERankListCell writes its labels.
		t_index = UICreate.createLabel (gameObject, LanUtil.getValue (102416), 0, 0, 100, 30, 20);
		t_index.pivot = UIWidget.Pivot.Center;
		t_index.fontSize = 22;
		t_index.transform.localPosition = new Vector3(-252, -65, 0);
		t_index.name = "T_Index";
		t_index.depth = NGUITools.CalculateNextDepth (gameObject);
		UICreate.addlabelShadow (t_index);

		t_name = UICreate.createLabel (gameObject, LanUtil.getValue (102417), 0, 0, 100, 30, 20);
		t_name.pivot = UIWidget.Pivot.Center;
		t_name.fontSize = 22;
		t_name.transform.localPosition = new Vector3(-99, -65, 0);
		t_name.name = "T_Name";
		t_name.depth = NGUITools.CalculateNextDepth (gameObject);
		UICreate.addlabelShadow (t_name);
		
		t_score = UICreate.createLabel (gameObject, LanUtil.getValue (102418), 0, 0, 100, 30, 20);
		t_score.pivot = UIWidget.Pivot.Center;
		t_score.fontSize = 22;
		t_score.transform.localPosition = new Vector3(93, -65, 0);
		t_score.name = "T_Score";
		t_score.depth = NGUITools.CalculateNextDepth (gameObject);
		UICreate.addlabelShadow (t_score);

		t_award = UICreate.createLabel (gameObject, LanUtil.getValue (102419), 0, 0, 100, 30, 20);
		t_award.pivot = UIWidget.Pivot.Center;
		t_award.fontSize = 22;
		t_award.transform.localPosition = new Vector3(305, -65, 0);
		t_award.name = "T_Award";
		t_award.depth = NGUITools.CalculateNextDepth (gameObject);
		UICreate.addlabelShadow (t_award);

		// The offsets are written as sums. The viewport vector evaluates to (175, -167, 902, 406),
		// the location to (-89, -119, 0), and the cell x offset passed to setCell to 176.
		dragList = new DragList(gameObject, new Vector4(40+135, -284+117, 902, 406), DragList.Horizontal,"dragList");
		dragList.setLocation(40 - 129, -284 + 165, 0);
		dragList.setCell<FERankListCell>(65,890,1, 1, 40 + 136, 0);
		dragList.depth = PopupUtil.getNewDepth();
		dragList.setListData (FactionExpressUtil.lastRankList);
	}

	public void DestroySubviews () 
	{
		titleBg = null;
		descLabel = null;
		rankBg = null;
		listBg = null;
		t_index = null;
		t_name = null;
		t_score = null;
		t_award = null;
		// dispose runs only when the list exists, so calling this before CreateSubviews does not
		// touch a null list.
		if (dragList != null) {
			dragList.dispose ();
		}
	}
}
