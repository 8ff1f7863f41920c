/*
 * Static state and lookups shared by the faction express screens. FERankProxy writes currPage,
 * allPage and lastRankList from server replies, and FERankRooView reads lastRankList. The four
 * WithCarType methods map Bronze, Silver and Gold to an atlas path or to localized text, and
 * return an empty string for any other value.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactionExpressUtil 
{
	public static int currPage = 1;//当前页
	public static int allPage = 1;//总页数
	public static List<FECarInfoVO> positionList = new List<FECarInfoVO>();


	public static bool ClickRankRoad = false;//点击排行榜跳转

	public static string factionName = "";

	/// <summary>
	/// FERankProxy fills this list with FubenRankVo entries, and FERankRooView passes it as is to
	/// DragList.setListData.
	/// </summary>
	public static List<object> lastRankList = new List<object> ();

	public static string SpriteNameWithCarType(FactionExpressCarType type)
	{
		string res = "";
		switch (type) {
		case FactionExpressCarType.Bronze:
			res = UrlManager.ModuleAtlasPath ("factionExpress", "greenCar", "uiatlas");
			break;

		case FactionExpressCarType.Silver:
			res = UrlManager.ModuleAtlasPath ("factionExpress", "blueCar", "uiatlas");
			break;

		case FactionExpressCarType.Gold:
			res = UrlManager.ModuleAtlasPath ("factionExpress", "goldCar", "uiatlas");
			break;
		}

		return res;
	}

	public static string TitleNameWithCarType(FactionExpressCarType type)
	{
		string res = "";
		switch (type) {
		case FactionExpressCarType.Bronze:
			res = LanUtil.getValue(102406);
			break;
		case FactionExpressCarType.Silver:
			res = LanUtil.getValue(102407);
			break;
		case FactionExpressCarType.Gold:
			res = LanUtil.getValue(102408);
			break;

		}
		return res;
	}
		
	public static string LevelStringWithCarType(FactionExpressCarType type)
	{
		string res = "";
		switch (type) {
		case FactionExpressCarType.Bronze:
			res = LanUtil.getValue(102403);
			break;
		case FactionExpressCarType.Silver:
			res = LanUtil.getValue(102404);
			break;
		case FactionExpressCarType.Gold:
			res = LanUtil.getValue(102405);
			break;
		}
		return res;
	}

	public static string CostStringWithCarType(FactionExpressCarType type)
	{
		string res = "";
		switch (type) {
		case FactionExpressCarType.Bronze:
			res = LanUtil.getValue(102400);
			break;
		case FactionExpressCarType.Silver:
			res = LanUtil.getValue(102401);
			break;
		case FactionExpressCarType.Gold:
			res = LanUtil.getValue(102402);
			break;
		}
		return res;
	}

	/// <summary>
	/// A type of 1 moves forward and -1 moves back, clamped to the range 1 to allPage; any other
	/// value resets to page 1. With currPage 3 and allPage 3, type 1 gives 4, which is clamped back
	/// to 3. The result is also stored in currPage.
	/// </summary>
	public static int CalcPageNum(int type)
	{
		if (type == 1) {
			currPage++;
			currPage = currPage > allPage ? allPage : currPage;
		}else if (type == -1) {
			currPage--;
			currPage = currPage < 1 ? 1 : currPage;
		}else {
			currPage = 1;
		}
		return currPage;
	}
}
