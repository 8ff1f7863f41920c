/*
 * Fills a TaskVO's table-driven fields from the task config keyed by id. It overwrites the earlier
 * values and clears goods first, so running it again on the same task does not duplicate rewards.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 任务工具
/// </summary>
public class TaskUtil
{
	/// <summary>
	/// 按任务表（task）填上任务的固定信息：类型、接交 NPC、副本、试炼层数、追踪、奖励
	/// </summary>
	public static void autoFill(TaskVO task)
	{
		object config = ConfigManager.getInstance().getMiniJson("task");
		string id = task.id.ToString();
		task.type = JsonUtil.getInt(config, id + ".type");
		task.acceptNPC = JsonUtil.getInt(config, id + ".accept_npc");
		task.completeNPC = JsonUtil.getInt(config, id + ".complete_npc");
		task.trial_lvl = JsonUtil.getInt(config, id + ".trial_lvl");
		task.fubenID = JsonUtil.getInt(config, id + ".fuben_id");
		// A task counts as a dungeon task exactly when fuben_id is nonzero.
		task.isFuben = task.fubenID != 0;
		task.track_accept = new TaskTrackVO(JsonUtil.getString(config, id + ".track_accept"));
		object award = JsonUtil.getMiniObject(config, id + ".award");
		task.award.gold = JsonUtil.getInt(award, "gold");
		task.award.copper = JsonUtil.getInt(award, "copper");
		task.award.experience = JsonUtil.getInt(award, "experience");
		task.award.goods.Clear();
		// A missing or non-list goods entry gives no goods. Each good's keys 0, 1 and 2 give cid,
		// count and bind. Only gold, copper, experience and goods are read, so the other award
		// fields keep their values.
		foreach (object good in (JsonUtil.getMiniObject(award, "goods") as List<object>) ?? new List<object>())
		{
			TaskGoodVO vo = new TaskGoodVO();
			vo.cid = JsonUtil.getInt(good, "0");
			vo.count = JsonUtil.getInt(good, "1");
			vo.bind = JsonUtil.getInt(good, "2");
			task.award.goods.Add(vo);
		}
	}
}
