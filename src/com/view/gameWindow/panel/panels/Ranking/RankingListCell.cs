/*
 * Draws one ranking row and keeps the selection in RankDataCenter. select turns off the previously
 * selected cell's highlight, records this cell and its rank, lights this row and asks for the
 * model. The player's own row is marked isMySelf, which skips auto-selection and, when set before
 * the children are built, clicks as well.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 排行榜的一行:名次、名字、榜上的数值;点中时选中并显示这条记录的模型。窗口下方自己的名次也用它(不可点)
/// </summary>
public class RankingListCell : DragListCell
{
	private UISprite bgSprite;
	private UISprite selectSprite;	//选中框
	private UILabel hangLabel;		//名次
	private UILabel nameLabel;
	private UILabel valueLabel;		//榜上比的数值(战力、等级……)
	private bool isMySelf = false;	//自己的名次

	protected override void createChildren()
	{
		bgSprite = UICreate.createUISprite(gameObject, "defaultBoard6", 0, 0);
		bgSprite.name = "BgSprite";
		bgSprite.SetDimensions(436, 50);
		selectSprite = UICreate.createUISprite(gameObject, "hangBtnClick", 0, 0);
		selectSprite.name = "SelectSprite";
		selectSprite.SetDimensions(436, 50);
		selectSprite.depth = 1;
		selectSprite.gameObject.SetActive(false);
		hangLabel = createLabel("HangLabel", -160);
		nameLabel = createLabel("NameLabel", -20);
		valueLabel = createLabel("ValueLabel", 140);
		// The click handler is wired only if isMySelf is already true when the children are built.
		if (!isMySelf)
			onClick = onCellClick;
		base.createChildren();
	}

	private UILabel createLabel(string name, int x)
	{
		UILabel label = UICreate.createLabel(gameObject, "", x, 0, 100, 30, 20);
		label.name = name;
		label.pivot = UIWidget.Pivot.Center;
		label.depth = 2;
		return label;
	}

	protected override void setData(object v)
	{
		RankInfoVO vo = v as RankInfoVO;
		if (vo == null)
			return;
		// A rank of 0 or less shows localized text instead of a number.
		hangLabel.text = vo.rankHang > 0 ? vo.rankHang.ToString() : LanUtil.getValue("100383");
		nameLabel.text = vo.rankName;
		valueLabel.text = vo.rankFighting.ToString();
		//第一名默认选中,显示它的模型
		if (!isMySelf && vo.rankHang == 1 && RankDataCenter.currentSelectedIndex == -1)
			select(vo);
	}

	/// <summary>
	/// 自己在 rankType 榜上的记录,record 为 null 时未上榜
	/// </summary>
	public void mySelfSetData(ProtoRankRecord record, int rankType)
	{
		isMySelf = true;
		// A null record becomes an empty one, so the row is still drawn with the player's name and
		// id.
		RankInfoVO vo = RankingProxy.toVo(record ?? new ProtoRankRecord(), rankType);
		vo.rankName = PlayerData.getInstance().data.nickname;
		vo.rankPlayerID = PlayerData.getInstance().data.roleId;
		setValue(vo);
	}

	private void onCellClick(GameObject go)
	{
		AudioUtil.playClickBtnSound();
		RankInfoVO vo = data as RankInfoVO;
		// Clicking the row whose rank is already selected does nothing.
		if (vo != null && vo.rankHang != RankDataCenter.currentSelectedIndex)
			select(vo);
	}

	private void select(RankInfoVO vo)
	{
		// Only one cell stays highlighted, because the old one is switched off before this one is
		// stored.
		if (RankDataCenter.currentSelectedIndexCell != null)
			RankDataCenter.currentSelectedIndexCell.resetSelecte(false);
		RankDataCenter.currentSelectedIndex = vo.rankHang;
		RankDataCenter.currentSelectedIndexCell = this;
		resetSelecte(true);
		AppFacade.getInstance().SendNotification("sSetRankingModel", vo);
	}

	public void resetSelecte(bool light)
	{
		if (selectSprite != null)
			selectSprite.gameObject.SetActive(light);
	}
}
