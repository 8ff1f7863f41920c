/*
 * Builds four centred label columns per row and fills them from a FactionFightingPersonListItemVO;
 * any other value leaves the row unchanged.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 天地宝库个人排行的一行：排名、玩家、仙盟、积分
/// </summary>
public class FactionFightingPersonListItem : DragListCell
{
	private UILabel rankLabel;
	private UILabel nameLabel;
	private UILabel factionLabel;
	private UILabel scoreLabel;

	protected override void createChildren()
	{
		base.createChildren();
		// The x offsets -190, -80, 40 and 173 set the left-to-right order: rank, name, faction,
		// score.
		rankLabel = createColumn("rankLabel", -190);
		nameLabel = createColumn("nameLabel", -80);
		factionLabel = createColumn("factionLabel", 40);
		scoreLabel = createColumn("scoreLabel", 173);
	}

	/// <summary>
	/// Each column is a centred label at depth 2, placed at x on the row's middle line.
	/// </summary>
	private UILabel createColumn(string name, int x)
	{
		UILabel l = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		l.name = name;
		l.pivot = UIWidget.Pivot.Center;
		l.transform.localPosition = new Vector3(x, 0, 0);
		l.depth = 2;
		return l;
	}

	protected override void setData(object v)
	{
		FactionFightingPersonListItemVO vo = v as FactionFightingPersonListItemVO;
		if (vo == null)
			return;
		rankLabel.text = vo.rank.ToString();
		nameLabel.text = vo.playerName;
		factionLabel.text = vo.factionName;
		scoreLabel.text = vo.score.ToString();
	}
}
