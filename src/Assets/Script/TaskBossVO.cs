/*
 * Carries one boss row for the boss info list. The constructor copies its five arguments, and
 * born_time counts seconds until spawn, with 0 meaning already spawned.
 */
using UnityEngine;

/// <summary>
/// BOSS 信息面板里的一只 BOSS：名字、出生时间、位置
/// </summary>
public class TaskBossVO
{
	public string name;
	public int born_time;		//距出生的秒数，0 为已出生
	public Vector2 pos;			//所在点（像素）
	public int scene_id;
	public int level;

	public TaskBossVO(string name, int born_time, Vector2 pos, int scene_id, int level)
	{
		this.name = name;
		this.born_time = born_time;
		this.pos = pos;
		this.scene_id = scene_id;
		this.level = level;
	}
}
