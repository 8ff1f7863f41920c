/*
 * Builds the data for one floor of the four-floor team dungeon from the "fuben" config. When the
 * player's level is high enough, it also points the team window at that floor. GetInfo records the
 * chosen floor on the shared singleton, and FubenTeam rebuilds from that recorded floor, so
 * GetInfo must be called first; otherwise floor 0 is used.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 镇魔塔：组队副本 28100 的四层（人间、荆棘、血海、鬼狱），配置在 fuben 配置的 28100 下
/// </summary>
public class MagicInfoControl
{
	public const int FUBEN_ID = 28100;
	public static readonly string[] names = { "人间", "荆棘", "血海", "鬼狱" };

	private static MagicInfoControl instance;

	private int select;

	public static MagicInfoControl Instance
	{
		get
		{
			if (instance == null)
				instance = new MagicInfoControl();
			return instance;
		}
	}

	public TowerVO GetInfo(int select)
	{
		this.select = select;
		object config = ConfigManager.getInstance().getMiniJson("fuben");
		TowerVO vo = new TowerVO();
		vo.select = select;
		// Each floor's dungeon id steps by 10 from a one-based floor number: select 2 gives 28100
		// + 3 * 10 = 28130.
		vo.fubenId = FUBEN_ID + (select + 1) * 10;
		vo.name = JsonUtil.getString(config, FUBEN_ID + ".name") + "·" + names[select];
		// The level key is one-based ("lvl3" for select 2), while the award list below is indexed
		// from zero.
		vo.lvl = JsonUtil.getInt(config, FUBEN_ID + ".lvl" + (select + 1));
		vo.award = JsonUtil.getMiniObject(config, FUBEN_ID + ".award." + select) as List<object>;
		return vo;
	}

	/// <summary>
	/// 选中的一层够等级时，组队窗口打开到这一层
	/// </summary>
	public bool FubenTeam()
	{
		TowerVO vo = GetInfo(select);
		if (PlayerData.getInstance().data.lvl < vo.lvl)
		{
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue("102336"), vo.lvl));
			return false;
		}
		FuBenTeamWindow.selectedId = vo.fubenId;
		FuBenTeamWindow.grade = select;
		FuBenTeamWindow.myData = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fuben"), FUBEN_ID.ToString()) as Dictionary<string, object>;
		return true;
	}
}
