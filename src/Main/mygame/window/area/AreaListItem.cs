/*
 * Draws one arena opponent cell: a background, four centered labels stacked at fixed heights, and
 * a challenge button that hands the cell's AreaVo to AreaUtil.challenge. setData fills the labels
 * and blanks level and fighting for an empty slot. It also hides the button for an empty slot or
 * for the player's own role.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 竞技场上的一个对手:名次、名字、等级、战力和挑战按钮;空位和自己不可挑战
/// </summary>
public class AreaListItem : DragListCell
{
	private UILabel rankLabel;
	private UILabel nameLabel;
	private UILabel lvlLabel;
	private UILabel fightingLabel;
	private Button challengeBtn;

	protected override void createChildren()
	{
		UISprite bg = UICreate.createUISprite(gameObject, "defaultBoard6", 0, 0);
		bg.SetDimensions(200, 200);
		rankLabel = createLabel("rankLabel", 70);
		nameLabel = createLabel("nameLabel", 30);
		lvlLabel = createLabel("lvlLabel", -10);
		fightingLabel = createLabel("fightingLabel", -50);
		challengeBtn = UICreate.createButton(gameObject, "button", 0, 0, 107, 46, 22);
		challengeBtn.name = "challengeBtn";
		challengeBtn.setText(LanUtil.getValue("101621"));
		challengeBtn.setLocation(0, -85, 0);
		challengeBtn.setDepth(3);
		challengeBtn.onClick = onChallenge;
		base.createChildren();
	}

	/// <summary>
	/// Places a centered label 190 wide at the given height, at depth 2 so it sits above the
	/// background.
	/// </summary>
	private UILabel createLabel(string name, int y)
	{
		UILabel label = UICreate.createLabel(gameObject, "", 0, y, 190, 30, 20);
		label.name = name;
		label.pivot = UIWidget.Pivot.Center;
		label.depth = 2;
		return label;
	}

	protected override void setData(object v)
	{
		AreaVo vo = v as AreaVo;
		// A null or non-AreaVo value leaves the labels as they were.
		if (vo == null)
			return;
		rankLabel.text = LanUtil.getValue("110500") + vo.rank;
		nameLabel.text = vo.isEmptyData ? LanUtil.getValue("101622") : vo.data.nickname;
		lvlLabel.text = vo.isEmptyData ? "" : PlayerInfoUtil.ChangeLvl(vo.data.lvl);
		fightingLabel.text = vo.isEmptyData ? "" : LanUtil.getValue("110501") + vo.fighting;
		// The empty-slot test comes first, so vo.data is read only for filled slots.
		challengeBtn.gameObject.SetActive(!vo.isEmptyData && vo.data.roleId != PlayerData.getInstance().data.roleId);
	}

	private void onChallenge(GameObject go)
	{
		AreaUtil.challenge(data as AreaVo);
	}
}
