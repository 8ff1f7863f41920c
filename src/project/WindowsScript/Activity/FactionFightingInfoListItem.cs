/*
 * One centred label per list row, filled from the four battle-report fields of a Hashtable; any
 * other data leaves the row unchanged.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 天地宝库战报的一行：胜者击败了败者
/// </summary>
public class FactionFightingInfoListItem : DragListCell
{
	private UILabel infoLabel;

	protected override void createChildren()
	{
		base.createChildren();
		infoLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		infoLabel.name = "infoLabel";
		infoLabel.pivot = UIWidget.Pivot.Center;
		infoLabel.transform.localPosition = Vector3.zero;
		infoLabel.depth = 2;
	}

	protected override void setData(object v)
	{
		Hashtable data = v as Hashtable;
		if (data == null)
			return;
		// The arguments fill format slots 0 to 3 in order: winner name, winner faction, loser
		// name, loser faction.
		infoLabel.text = string.Format(LanUtil.getValue("100819"), data["winnerName"], data["winnerFaction"], data["loserName"], data["loserFaction"]);
	}
}
