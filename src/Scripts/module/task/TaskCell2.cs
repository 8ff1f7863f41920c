/*
 * Builds its background, two labels and a collider in Awake, then fills them from data if setValue
 * ran earlier. setValue always stores the task, renames the object to its id and makes a type 1
 * task Instance before drawing.
 */
using AssemblyCSharp;
using UnityEngine;

// 任务栏的一项: 任务名(任务表 name)、追踪描述与进度
public class TaskCell2 : TaskCell
{
	private UISprite bg;
	private UILabel nameLabel;
	private UILabel traceLabel;

	void Awake()
	{
		bg = UICreate.createUISprite(gameObject, "task_btn_off", 125, -30);
		bg.name = "bg";
		bg.SetDimensions(250, 62);
		nameLabel = UICreate.createLabel(gameObject, "", 5, -15, 240, 30, 20);
		nameLabel.name = "nameLabel";
		nameLabel.depth = 1;
		traceLabel = UICreate.createLabel(gameObject, "", 5, -45, 240, 30, 18);
		traceLabel.name = "traceLabel";
		traceLabel.depth = 1;
		// 点任务项
		BoxCollider box = gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(125, -30, 0);
		box.size = new Vector3(250, 62, 0);
		UIEventListener.Get(gameObject).onClick = onClick;
		if (data != null) setValue(data);
	}

	public void setValue(TaskVO vo)
	{
		data = vo;
		gameObject.name = vo.id.ToString();
		if (vo.type == 1)
			Instance = this;
		if (nameLabel == null) return;	// 建在隐藏的任务栏下: 显示时 Awake 再填
		object config = ConfigManager.getInstance().getMiniJson("task");
		nameLabel.text = JsonUtil.getString(config, vo.id + ".name");
		string trace = JsonUtil.getString(config, vo.id + ".track_accept");
		if (vo.childList.Count > 0)
			trace += " (" + vo.childList[0].progress + "/" + vo.childList[0].value + ")";
		traceLabel.text = trace;
	}
}
