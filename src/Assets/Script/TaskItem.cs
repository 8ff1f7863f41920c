/*
 * List cell for one boss row. createChildren builds the name and time labels and binds the click.
 * setData fills them from a TaskBossVO, and a click builds a scene route to the boss position and
 * hands it to WorldMapUtil.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// BOSS 信息面板的一行：BOSS 名字和等级，未出生时显示倒计时；点击走到 BOSS 处
/// </summary>
public class TaskItem : DragListCell
{
	public int time;		//距出生的秒数

	private UILabel lblName;
	private UILabel lblTime;
	private TaskBossVO vo;

	protected override void createChildren()
	{
		base.createChildren();
		lblName = UICreate.createLabel(gameObject, "", -130, 10, 100, 30, 18);
		lblName.name = "lblName";
		lblTime = UICreate.createLabel(gameObject, "", 40, 10, 100, 30, 18);
		lblTime.name = "lblTime";
		onClick = goToBoss;
	}

	protected override void setData(object v)
	{
		data = v;
		vo = v as TaskBossVO;
		lblName.text = vo.name + " Lv" + vo.level;
		SetTimeLabel(vo.born_time);
	}

	public void SetTimeLabel(int time)
	{
		this.time = time;
		// time is stored before this check, so it stays readable even when called before the
		// labels exist.
		if (lblTime == null)
			return;
		// A positive time is shown as a countdown. Zero or less shows the fixed spawned text.
		lblTime.text = time > 0 ? TimeTransform.getInstance().transSeconds6(time) : LanUtil.getValue("107801");
	}

	private void goToBoss(GameObject go)
	{
		AutoRouteVO route = new AutoRouteVO();
		route.action = RolePlayer.SCENE;
		route.sceneId = vo.scene_id;
		route.absolute = vo.pos;
		WorldMapUtil.moveTo(route, false);
	}
}
