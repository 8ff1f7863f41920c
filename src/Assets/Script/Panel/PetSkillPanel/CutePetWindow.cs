/*
 * Sets up the pet window. It publishes its close button and depth through static fields, adds the
 * tab button list and the PetsPanel content, and registers CutePetMediator. It then sets firstOpen
 * and requests the pet list. The setters forward data to PetsPanel. Money updates reach the
 * forge-soul tab only when that tab exists.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 宠物窗口:左边宠物列表,右边详情/培育/炼魂/融合/守护/技能六个标签页(PetsPanel);
/// 打开时注册 CutePetMediator 并请求宠物列表,关闭按钮给新手引导指向
/// </summary>
public class CutePetWindow : Window
{
	public static Button closeButton;
	// 窗口的层级,各标签页的面板叠在它上面
	public static int depth;

	public PetsPanel petsPanel;
	private CutePetMediator mediator;

	protected override void OnStart()
	{
		closeButton = btnClose;
		depth = getParentDepth();
		setSize(1038, 598);
		// 宠物、坐骑、坐骑幻化的标签列表
		GameObject mButtonList = new GameObject("ButtonListForPetMount");
		mButtonList.layer = content.layer;
		mButtonList.transform.parent = content.transform;
		mButtonList.transform.localPosition = new Vector3(-140, 30, 0);
		mButtonList.AddComponent<ButtonList>().setType(16, "cutePet");
		GameObject go = UICreate.createGameObject(content, 0, 0, 0);
		go.name = "PetsPanel";
		petsPanel = go.AddComponent<PetsPanel>();
		mediator = new CutePetMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		MountAndPetDataCenter.firstOpen = true;
		AppFacade.getInstance().SendNotification("sGetPetList");
	}

	// 宠物列表(ProtoBaseBeastInfo)
	public void setPetList(List<object> list)
	{
		petsPanel.setPetList(list);
	}

	// 当前宠物的详情:交给当前标签页
	public void setPetDetailInfo(PetDetailInfoVO vo)
	{
		petsPanel.setPetDetailInfo(vo);
	}

	// 钱变了:炼魂页重算材料与元宝
	public void setMoney()
	{
		// petForgeSoul returns null until its tab GameObject has been created, so the check keeps
		// money updates from failing before then.
		if (petsPanel.petForgeSoul != null && petsPanel.petForgeSoul.buySomething != null)
			petsPanel.petForgeSoul.moneyChange();
	}

	// 材料不足要补的元宝
	public void setPanelMoney(Proto.Proto51400152 data)
	{
		// 炼魂页显示着才是给它的(坐骑面板也要这个数)
		if (petsPanel.petForgeSoul != null && petsPanel.petForgeSoul.gameObject.activeInHierarchy)
			petsPanel.petForgeSoul.setPanelMoney(data);
	}

	public override void destroy()
	{
		// The mediator is removed and set to null. The static close button is also cleared so it
		// no longer points at this window's button.
		if (mediator != null)
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		mediator = null;
		petsPanel.dispose();
		closeButton = null;
		base.destroy();
	}
}
