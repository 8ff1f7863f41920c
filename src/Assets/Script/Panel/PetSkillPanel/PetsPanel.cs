/*
 * Builds the pet window body. Awake creates the list panel and six tab panels in a fixed index
 * order, can jump to a tab requested from the pack, and adds red dots over tabs 1 and 2 from the
 * static flags. Tab panels are looked up by index on every access, so the properties return null
 * until that tab's GameObject exists. Detail data is routed by the selected tab. dispose disposes
 * each created tab and the list, then clears instance.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 宠物窗口的内容:左边宠物列表(PetListPanel),右边标签页(PetTabPanel):
/// 0 详情 1 培育 2 炼魂 3 融合 4 守护 5 技能(PackUtil.PetPanelIndex 按这个序号跳到标签页)
/// </summary>
public class PetsPanel : MonoBehaviour
{
	public static PetsPanel instance;
	// 详情页第二次起显示时才自己请求详情(第一次由选中宠物请求)
	public static bool isSecond = false;
	// 培育、炼魂、融合有可做的事(标签与快捷栏上的红点)
	public static bool isGrowUp = false;
	public static bool isSoul = false;
	public static bool isFuse = false;

	public PetListPanel petListPanel;
	public PetTabPanel tabPanel;
	public UISprite pointGrowUp;
	public UISprite pointSoul;

	void Awake()
	{
		instance = this;
		isSecond = false;
		GameObject list = UICreate.createGameObject(gameObject, 0, 0, 0);
		list.name = "petList";
		petListPanel = list.AddComponent<PetListPanel>();

		GameObject tabs = UICreate.createGameObject(gameObject, 270, 0, 0);
		tabs.name = "petTabs";
		tabPanel = tabs.AddComponent<PetTabPanel>();
		tabPanel.needDispose = false;
		// These indices must match the getters below and the switch in setPetDetailInfo.
		tabPanel.appendTab<PetInfomations>(0);
		tabPanel.appendTab<PetGrowUp>(1);
		tabPanel.appendTab<PetForgeSoul>(2);
		tabPanel.appendTab<PetFuse>(3);
		tabPanel.appendTab<PetProtect>(4);
		tabPanel.appendTab<PetSkillPanel>(5);
		// The pack's tab request is used once and then reset, so the next opening starts on the
		// default tab.
		if (PackUtil.isPackUse)
		{
			tabPanel.selectedIndex = PackUtil.PetPanelIndex;
			PackUtil.isPackUse = false;
		}

		pointGrowUp = createPoint(tabs, 1);
		pointSoul = createPoint(tabs, 2);
	}

	private UISprite createPoint(GameObject tabs, int index)
	{
		// The dot goes 45 to the right of the tab's left edge. For example, with tabGap 10,
		// tabWidth 100 and tabOffset 0, index 2 gives 110 × 2 + 45 = 265.
		UISprite point = UICreate.createUISprite(tabs, "tipsIcon", (tabPanel.tabGap + tabPanel.tabWidth) * index + tabPanel.tabOffset + 45, -5);
		point.SetDimensions(15, 15);
		point.depth = 5;
		point.name = "point" + index;
		// Visibility is read from the static flags only at creation. Index 1 uses isGrowUp and any
		// other index uses isSoul.
		point.gameObject.SetActive(index == 1 ? isGrowUp : isSoul);
		return point;
	}

	private T getPanel<T>(int index) where T : Component
	{
		GameObject go = tabPanel.getPanelByIndex(index);
		// Returns null for a tab whose panel has not been created yet.
		return go == null ? null : go.GetComponent<T>();
	}

	public PetInfomations petInfomations { get { return getPanel<PetInfomations>(0); } }
	public PetGrowUp petGrowUP { get { return getPanel<PetGrowUp>(1); } }
	public PetForgeSoul petForgeSoul { get { return getPanel<PetForgeSoul>(2); } }
	public PetFuse petFuse { get { return getPanel<PetFuse>(3); } }
	public PetProtect petProtect { get { return getPanel<PetProtect>(4); } }
	public PetSkillPanel petSkillPanel { get { return getPanel<PetSkillPanel>(5); } }

	public void setPetList(List<object> list)
	{
		petListPanel.setData(list);
		// 选中的宠物没了(放生、被融合):清掉详情
		if (MountAndPetDataCenter.currentSelectPet == 0 && petInfomations != null)
			petInfomations.resetData();
	}

	/// <summary>
	/// 列表里选了宠物:没选过时选第一只,否则请求它的详情
	/// </summary>
	public void setSelectPet()
	{
		if (MountAndPetDataCenter.currentSelectPet == 0)
			petListPanel.setIndex(0);
		else
			AppFacade.getInstance().SendNotification("sGetPetInfo");
	}

	/// <summary>
	/// 宠物详情到了:当前标签页显示它(培育、炼魂页再请求自己的数据)
	/// </summary>
	public void setPetDetailInfo(PetDetailInfoVO vo)
	{
		// Tabs 1 and 2 ignore vo and request their own data. Tabs 4 and 5 refresh from their own
		// state.
		switch (tabPanel.selectedIndex)
		{
			case 0: petInfomations.setData(vo); break;
			case 1: AppFacade.getInstance().SendNotification("sGetPetGrowUp"); break;
			case 2: AppFacade.getInstance().SendNotification("sGetPetSoul"); break;
			case 3: petFuse.setData(vo); break;
			case 4: petProtect.setData(); break;
			case 5: petSkillPanel.setData(); break;
		}
	}

	public void dispose()
	{
		// Each entry of tabPanel.list identifies the component to fetch for that index. Tabs that
		// were never created, or that are not ITabbed, are skipped.
		for (int i = 0; i < tabPanel.list.Count; i++)
		{
			GameObject go = tabPanel.getPanelByIndex(i);
			ITabbed tab = go == null ? null : go.GetComponent(tabPanel.list[i]) as ITabbed;
			if (tab != null)
				tab.dispose();
		}
		petListPanel.dispose();
		instance = null;
	}
}
