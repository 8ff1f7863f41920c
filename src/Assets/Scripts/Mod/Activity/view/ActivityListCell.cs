/*
 * Builds a list row from a base board, a hidden highlight, a name label and a state sprite, and
 * fills it from an ActivityListVO. Clicking sends clickActivityList with the cell's activity id,
 * and showLightBg toggles the highlight.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

// 活动列表的一项: 活动名(活动配置 name)与状态, 选中时亮底; 点击查看活动详情
public class ActivityListCell : DragListCell
{
	// 活动id
	public int index;

	private UISprite lightBg;
	private UILabel nameLabel;
	private UISprite stateSprite;

	protected override void createChildren()
	{
		onClick = onCellClick;
		base.createChildren();
		float cx = colliderOffset.x;
		float cy = colliderOffset.y;

		UISprite bg = UICreate.createUISprite(gameObject, "defaultBaseboard6", cx, cy);
		bg.SetDimensions(width - 10, height - 10);
		bg.name = "bg";
		lightBg = UICreate.createUISprite(gameObject, "task_select", cx, cy);
		lightBg.SetDimensions(width - 10, height - 10);
		lightBg.name = "lightBg";
		// Depth 1 puts the highlight above the base board, and the label and state sprite sit
		// above it at depth 2.
		lightBg.depth = 1;
		lightBg.gameObject.SetActive(false);

		nameLabel = UICreate.createLabel(gameObject, "", (int)cx - 150, (int)cy + 20, 100, 30, 24);
		nameLabel.name = "nameLabel";
		nameLabel.depth = 2;
		stateSprite = UICreate.createUISprite(gameObject, "activity_state0", cx + 120, cy);
		stateSprite.name = "state";
		stateSprite.depth = 2;
	}

	private void onCellClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("clickActivityList", index);
	}

	protected override void setData(object v)
	{
		base.setData(v);
		ActivityListVO vo = v as ActivityListVO;
		index = vo.index;
		// The GameObject takes the id as its name, so id 3 gives "3".
		gameObject.name = vo.index.ToString();
		// The config is looked up with the id as a string key, so id 3 reads entry "3".
		Dictionary<string, object> config = JsonUtil.getMiniObject(ActivityConfig.getConfig(), vo.index.ToString()) as Dictionary<string, object>;
		nameLabel.text = JsonUtil.getString(config, "name");
		// The state picks the sprite by suffix, so state 2 shows activity_state2.
		stateSprite.spriteName = "activity_state" + vo.state;
	}

	public void showLightBg(bool show)
	{
		lightBg.gameObject.SetActive(show);
	}
}
