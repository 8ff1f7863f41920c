/*
 * Renders one row of the faction express ranking list inside a DragList. createChildren builds a
 * background sprite and the labels once, guarded by null checks, and then hands off to the base
 * cell. setData later fills the labels from a FubenRankVo. It maps index, name, px and py to the
 * rank, name, score and award columns in that order, the same order as the headers FERankRooView
 * draws above the list.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FERankListCell : DragListCell 
{

	private UISprite bgSprite;
	private UILabel tempLable;
	private UILabel indexLabel;
	private UILabel nameLabel;
	private UILabel scoreLabel;
	private UILabel awardLabel;

	/// <summary>
	/// Each widget is built only while its field is null, so a second call reuses what exists
	/// instead of stacking duplicates. Each CalculateNextDepth call returns a depth above the
	/// widgets already under gameObject, so labels created after the background draw on top of it.
	/// </summary>
	protected override void createChildren()
	{

		if (bgSprite == null) {
			bgSprite = UICreate.createUISprite (gameObject, "defaultBoard6", 174, 0, null, null);
			bgSprite.name = "BgSprite";
			bgSprite.SetDimensions(861, 40);
			bgSprite.depth = NGUITools.CalculateNextDepth(gameObject);
		}

		if (tempLable == null) {
			tempLable = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 20);
			tempLable.pivot = UIWidget.Pivot.Center;
			tempLable.transform.localPosition = new Vector3(-163, 22, 0);
			tempLable.name = "tempLable";
			UICreate.addlabelShadow (tempLable);
		}

		if (indexLabel == null) {
			indexLabel = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
			indexLabel.pivot = UIWidget.Pivot.Center;
			indexLabel.fontSize = 22;
			indexLabel.transform.localPosition = new Vector3(-163, 0, 0);
			indexLabel.name = "IndexLabel";
			indexLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			UICreate.addlabelShadow (indexLabel);
		}

		if (nameLabel == null) {
			nameLabel = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
			nameLabel.pivot = UIWidget.Pivot.Center;
			nameLabel.fontSize = 22;
			nameLabel.transform.localPosition = new Vector3(-1, 0, 0);
			nameLabel.name = "NameLabel";
			nameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			UICreate.addlabelShadow (nameLabel);
		}

		if (scoreLabel == null) {
			scoreLabel = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
			scoreLabel.pivot = UIWidget.Pivot.Center;
			scoreLabel.fontSize = 22;
			scoreLabel.transform.localPosition = new Vector3(181, 0, 0);
			scoreLabel.name = "ScoreLabel";
			scoreLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			UICreate.addlabelShadow (scoreLabel);
		}

		if (awardLabel == null) {
			awardLabel = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
			awardLabel.pivot = UIWidget.Pivot.Center;
			awardLabel.fontSize = 22;
			awardLabel.transform.localPosition = new Vector3(392, 0, 0);
			awardLabel.name = "AwardLabel";
			awardLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			UICreate.addlabelShadow (awardLabel);
		}

		base.createChildren ();
	}

	/// <summary>
	/// Data that is not a FubenRankVo, including null, is ignored, and the labels keep their
	/// previous text.
	/// </summary>
	protected override void setData (object data)
	{
		var rankVo = data as FubenRankVo;
		if (rankVo == null)
			return;

		indexLabel.text = rankVo.index.ToString ();
		nameLabel.text = rankVo.name.ToString();
		scoreLabel.text = rankVo.px.ToString();
		awardLabel.text = rankVo.py.ToString ();
	}

	public override void clean ()
	{
		bgSprite = null;
		indexLabel = null;
		nameLabel = null;
		scoreLabel = null;
		awardLabel = null;
	}
}
