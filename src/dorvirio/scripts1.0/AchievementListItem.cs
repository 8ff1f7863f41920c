/*
 * Fills one achievement row from its VO and the matching config entry. On claim it sends the award
 * request and loads the fly effect, whose completion goes to AchievementWindow.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 成就列表项:名字、说明、进度、奖励的属性,领取按钮
/// </summary>
public class AchievementListItem : DragListCell
{
	// 领取时按钮上的特效,飞往进度条后由面板清掉
	public static GameObject btnEffect;

	private UISprite bg;
	private UILabel lblName;
	private UILabel lblDesc;
	private UILabel lblProgress;
	private Button getBtn;
	private AchievementListItemVO vo;

	protected override void createChildren()
	{
		base.createChildren();
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 0, 0);
		bg.SetDimensions(739, 105);
		bg.depth = 1;
		lblName = UICreate.createLabel(gameObject, "", -340, 25, 300, 30, 22);
		lblName.name = "lblName";
		lblName.depth = 3;
		lblDesc = UICreate.createLabel(gameObject, "", -340, -10, 400, 30, 20);
		lblDesc.name = "lblDesc";
		lblDesc.depth = 3;
		lblProgress = UICreate.createLabel(gameObject, "", 100, 0, 150, 30, 20);
		lblProgress.name = "lblProgress";
		lblProgress.depth = 3;
		getBtn = UICreate.createButton(gameObject, LanUtil.getValue(100353), 290, 0, 104, 50, 22);
		getBtn.name = "GetBtn";
		getBtn.setDepth(3);
		getBtn.onClick = onGetClick;
		// Lets a drag that starts on the button still scroll the list.
		getBtn.gameObject.AddComponent<UIDragPanelContents>();
	}

	protected override void setData(object data)
	{
		vo = data as AchievementListItemVO;
		Dictionary<string, object> detail = getDetail();
		// Without a config entry the target is 0, the name falls back to the id and the
		// description is empty.
		int target = detail == null ? 0 : Convert.ToInt32(detail["target"]);
		lblName.text = detail == null ? vo.id.ToString() : detail["name"].ToString();
		lblDesc.text = detail == null ? "" : detail["desc"].ToString();
		// A finished item shows target/target, such as 5/5, whatever its progress; otherwise it
		// shows progress/target, such as 3/5.
		lblProgress.text = vo.is_done == 1 ? target + "/" + target : vo.progress + "/" + target;
		getBtn.setText(LanUtil.getValue(vo.award_status == 2 ? 100354 : 100353));
		// Only status 1 can be claimed; status 2 also changes the button text.
		getBtn.enable = vo.award_status == 1;
	}

	private Dictionary<string, object> getDetail()
	{
		// The detail list sits under the type key, so type 2 reads "2.detail".
		List<object> details = JsonUtil.getMiniObject(AchievementConfig.getConfig(), vo.type + ".detail") as List<object>;
		if (details == null)
			return null;
		foreach (object item in details)
		{
			Dictionary<string, object> detail = item as Dictionary<string, object>;
			if (Convert.ToInt32(detail["id"]) == vo.id)
				return detail;
		}
		return null;
	}

	private void onGetClick(GameObject go)
	{
		AudioUtil.playClickBtnSound();
		// Disabling the button first stops repeat requests until the refreshed info redraws the
		// row.
		getBtn.enable = false;
		AppFacade.getInstance().SendNotification("sGetAchievementAward", vo.id);
		if (btnEffect == null)
		{
			// The effect holder is created once, under the first button clicked, and all rows
			// share it.
			btnEffect = UICreate.createGameObject(getBtn.gameObject, 0, 0, -10);
			btnEffect.name = "btnEffect";
		}
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("Chengjiu_lingqu2", "effects/achievementEffect"), AchievementWindow.instance.loadFlyEffectComplete, null, null, null, 2);
	}
}
