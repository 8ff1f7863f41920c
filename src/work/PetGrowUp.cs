/*
 * Pet growth tab. init builds the widgets once and requests growth data when a pet is selected;
 * setGrowUpValue fills both level panels, the progress bar and one title cell per configured
 * title; rGrowUpHandler shows the growth result, then refreshes with the same data. The button
 * sends the growth request, or alerts when no pet is selected.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 宠物培育页:当前与下一成长等级的属性(PetGrowUpItem),成长值进度,成长称号(PetTitle),培育按钮
/// </summary>
public class PetGrowUp : MonoBehaviour, ITabbed
{
	/// <summary>
	/// Set once createUI finishes; setGrowUpValue does nothing before then.
	/// </summary>
	private bool isCreate = false;
	private PetGrowUpItem currentItem;
	private PetGrowUpItem nextItem;
	private ProgressBar growUpProgress;
	private DragList titleList;
	private Button growUpBtn;
	private Dictionary<string, object> growUpData;

	private void createUI()
	{
		gameObject.name = "PetGrowUp";
		transform.localScale = Vector3.one;
		// Growth config, read for each level's required value and the title list.
		growUpData = MountEvolutionConfig.getGrowUpConfig();

		currentItem = UICreate.createGameObject(gameObject, 150, -110, 0).AddComponent<PetGrowUpItem>();
		currentItem.name = "currentLvl";
		nextItem = UICreate.createGameObject(gameObject, 520, -110, 0).AddComponent<PetGrowUpItem>();
		nextItem.name = "nextLvl";
		UICreate.createUISprite(gameObject, "rightArrow", 335, -110).name = "arrow";

		growUpProgress = UICreate.createProgressBar(gameObject);
		growUpProgress.setLocation(40, -225);
		growUpProgress.styleName = "ProgressBarGreen";
		growUpProgress.setSize(600, 26);
		growUpProgress.name = "growUpProgress";

		growUpBtn = UICreate.createButton(gameObject, "培育", 338, -280, 125, 54, 22);
		growUpBtn.name = "growUpBtn";
		growUpBtn.onClick = delegate(GameObject go)
		{
			// 0 means no pet is selected.
			if (MountAndPetDataCenter.currentSelectPet == 0)
				OperateAlert.getInstance().show(LanUtil.getValue("105414"));
			else
				AppFacade.getInstance().SendNotification("sPromotoPetGrowUp");
		};

		// Horizontal list of PetTitle cells without a scroll bar.
		titleList = new DragList(gameObject, new Vector4(320, 0, 660, 110), DragList.Horizontal, "dragList");
		titleList.setCell<PetTitle>(110, 130, 1, 1, 65, 0);
		titleList.setLocation(20, -370, 0);
		titleList.setBarVisible(false);
		isCreate = true;
	}

	/// <summary>
	/// 培育信息:两个等级的属性、成长值进度、各称号是否达到
	/// </summary>
	public void setGrowUpValue(PetGrowUpVO vo)
	{
		if (!isCreate || vo == null) return;
		currentItem.setData(vo, "currentLvl");
		nextItem.setData(vo, "nextLvl");
		// The key is the level followed by ".needValue"; at level 3 it reads "3.needValue", and
		// with growth_value 40 and need 100 the bar shows "40/100".
		int need = JsonUtil.getInt(growUpData, vo.growth_level + ".needValue");
		growUpProgress.setMax(need);
		growUpProgress.setValue(vo.growth_value);
		growUpProgress.setText(vo.growth_value + "/" + need);

		List<object> titles = new List<object>();
		List<object> levels = JsonUtil.getMiniObject(growUpData, "title") as List<object>;
		// A missing or non-list "title" entry gives no cells.
		for (int i = 0; levels != null && i < levels.Count; i++)
		{
			PetGrowUpVO title = new PetGrowUpVO();
			title.petID = vo.petID;
			title.growth_level = vo.growth_level;
			// Each cell gets its index in the title list along with the pet id and current level.
			title.index = i;
			titles.Add(title);
		}
		titleList.setListData(titles);
	}

	/// <summary>
	/// 培育的结果:成败与成长值的变化,升级时提示新等级
	/// </summary>
	public void rGrowUpHandler(PetGrowUpVO vo)
	{
		if (vo.success_flag == 1)
			OperateAlert.getInstance().show(vo.upgrade_flag == 1 ? "成长等级提升到" + vo.growth_level : "培育成功，成长值+" + vo.change_value);
		else
			OperateAlert.getInstance().show("培育失败");
		// Refreshes the page with the result's values.
		setGrowUpValue(vo);
	}

	public void init()
	{
		// Widgets are built only on the first call.
		if (!isCreate)
			createUI();
		// Growth data is requested only when a pet is selected.
		if (MountAndPetDataCenter.currentSelectPet != 0)
			AppFacade.getInstance().SendNotification("sGetPetGrowUp");
	}

	public void dispose()
	{
		if (titleList != null)
		{
			titleList.dispose();
			titleList = null;
		}
		// nextItem is created with currentItem, so one check covers both.
		if (currentItem != null)
		{
			currentItem.dispose();
			nextItem.dispose();
		}
	}

	public string getTitle()
	{
		return "培育";
	}

	public string getEnglishTitle()
	{
		return "PetGrowUp";
	}
}
