/*
 * Window that shows one floor of the tower and lets the player step between floors or start a team
 * challenge. OnStart builds the widgets, registers MagicTowerMediator and requests floor 0 through
 * "sGetWindowInfo". The arrow buttons send the same notification with the neighbouring floor.
 * SetData redraws the name, level and award row from a TowerVO. The team button sends "sFuBenTeam"
 * and closes the window, and destroy unregisters the mediator.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 镇魔塔窗口：左右切换一层，显示需要的等级和奖励，组队挑战打开组队副本窗口
/// </summary>
public class MagicTowerWindow : Window
{
	private MagicTowerMediator mediator;
	private UILabel lblName;
	private UILabel lblLvl;
	private Button btnLeft, btnRight, btnTeam;
	private List<ToolImage> awards = new List<ToolImage>();
	private TowerVO vo;

	protected override void OnStart()
	{
		setBGStyle("cellbg1");
		setSize(500, 360);
		lblName = UICreate.createLabel(content, "", 250, -40, 100, 30, 24);
		lblName.name = "lblName";
		lblName.pivot = UIWidget.Pivot.Center;
		lblLvl = UICreate.createLabel(content, "", 40, -90, 100, 30, 20);
		lblLvl.name = "lblLvl";
		btnLeft = UICreate.createButton(content, "<", 40, -40, 50, 50, 22);
		btnLeft.name = "btnLeft";
		btnLeft.onClick = onLeft;
		btnRight = UICreate.createButton(content, ">", 460, -40, 50, 50, 22);
		btnRight.name = "btnRight";
		btnRight.onClick = onRight;
		btnTeam = UICreate.createButton(content, "组队挑战", 250, -300, 128, 54, 22);
		btnTeam.name = "btnTeam";
		btnTeam.onClick = onTeam;

		mediator = new MagicTowerMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("sGetWindowInfo", 0);
	}

	public void SetData(TowerVO vo)
	{
		this.vo = vo;
		lblName.text = vo.name;
		lblLvl.text = LanUtil.getValue("102601") + ":" + vo.lvl;
		// The arrows are hidden at the ends, so onLeft and onRight only ever ask for floors 0 to
		// 3.
		btnLeft.gameObject.SetActive(vo.select > 0);
		btnRight.gameObject.SetActive(vo.select < MagicInfoControl.names.Length - 1);
		int len = vo.award == null ? 0 : vo.award.Count;
		for (int i = 0; i < len; i++)
		{
			// Award images are created only when the row is longer than any shown before, and are
			// reused after that. If a 3-award floor is followed by a 2-award floor, the third
			// image is only hidden, by the loop below.
			if (i == awards.Count)
			{
				// Images are spaced 85 apart from x = 80, so the third award (i = 2) sits at 250.
				ToolImage img = UICreate.create<ToolImage>(content, 80 + i * 85, -190);
				img.setSize(65, 65);
				img.cellType = 12;
				awards.Add(img);
			}
			ToolVO tool = MoreUtil.PackVo(JsonUtil.getString(vo.award, i + ".id"));
			tool.bind = JsonUtil.getInt(vo.award, i + ".bind");
			awards[i].Value = tool;
			awards[i].gameObject.SetActive(true);
		}
		for (int i = len; i < awards.Count; i++)
			awards[i].gameObject.SetActive(false);
	}

	private void onLeft(GameObject go)
	{
		// This reads vo, so SetData must have run before the arrows are used.
		AppFacade.getInstance().SendNotification("sGetWindowInfo", vo.select - 1);
	}

	private void onRight(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sGetWindowInfo", vo.select + 1);
	}

	private void onTeam(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sFuBenTeam");
		destroy();
	}

	public override void destroy()
	{
		base.destroy();
		// The mediator is removed by its fixed NAME after the base teardown.
		AppFacade.getInstance().RemoveMediator(MagicTowerMediator.NAME);
	}
}
