/*
 * Car choice window for a self delivery run. OnStart registers a DeliveryMediator for this window
 * before it sends "s_OpenCarChooseWin", so the reply carrying the remaining runs can reach
 * SetLeftTimes. InitUI creates one DeliveryCarCell per "cars" config entry and routes their checks
 * to OnCheckBoxSelect, which stores the chosen type in DeliveryData.selectType. The start button
 * sends "s_StartDelivery" with that type and closes the window. destroy tears down the cells,
 * removes the mediator and releases the atlas.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class DeliveryCarWindow : Window 
{
	private DeliveryMediator mediator;
	private UISprite titleBg;
	private UILabel titleLabel;

	private List<DeliveryCarCell> carCellList;
	private Dictionary<string, object> config;
	private UILabel tipsLabel;

	private Button startBtn;

	private UILabel leftTimesLabel;

	private Button awardBtn;

	private GameObject cars;

	private string awardStr;

	protected override void OnStart ()
	{
		base.OnStart ();
		mediator = new DeliveryMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		this.setSize(1038, 598);
		this.gameObject.name = "SelfDeliveryWindow";
		InitUI();
		AppFacade.getInstance().SendNotification("s_OpenCarChooseWin");
	}

	void InitUI()
	{
		config = JsonUtil.getMiniObject(DeliveryData.getConfig(), "cars") as Dictionary<string, object>;

		titleBg = UICreate.createUISprite(content, "titleBg6", 505, -59);
		titleBg.SetDimensions(317, 33);
		titleBg.name = "TitleBg";

		titleLabel = UICreate.createLabel(content, LanUtil.getValue(102422), 0, 0, 100, 30, 20);
		titleLabel.name = "TitleLabel";
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(501, -60, 0);
		titleLabel.fontSize = 24;
		titleLabel.depth = 1;
		titleLabel.effectStyle = UILabel.Effect.Outline;
		titleLabel.effectColor = new Color(147f/255, 45f/255, 205f/255);

		carCellList = new List<DeliveryCarCell>();

		cars = UICreate.createGameObject(content, 497, -290, 0);
		cars.name = "Cars";
		CreateCarCell();

		tipsLabel = UICreate.createNormalLabel(content, string.Format(LanUtil.getValue(107300), 0), 354, -456);
		tipsLabel.name = "tipsLabel";
		tipsLabel.depth = 2;
		tipsLabel.SetDimensions (300, 26);

		startBtn = UICreate.createButton(content, LanUtil.getValue(102410), 891, -500, 125, 54, 22);
		startBtn.name = "startBtn";
		startBtn.onClick = OnButtonClick;
		startBtn.setDepth(2);

		leftTimesLabel = UICreate.createNormalLabel(content, string.Format(LanUtil.getValue(102413), 3), 640, -497);
		leftTimesLabel.name = "LeftTimeLabel";
		leftTimesLabel.depth = 2;
		leftTimesLabel.SetDimensions (200, 26);

		awardBtn = UICreate.createButton(content, LanUtil.getValue(107306), 103, -500, 125, 54, 22);
		awardBtn.name = "awardBtn";
		awardBtn.setDepth(2);
		awardBtn.onClick = OnButtonClick;

		// Checks the Bronze car by default and records it in DeliveryData.selectType. The cells'
		// own first callbacks could not do this, because their handler was not yet set.
		OnCheckBoxSelect(CarType.Bronze, true);
	}

	private void CreateCarCell()
	{
		// Cells are spaced 312 pixels apart starting at -312, so three cars sit at x -312, 0 and
		// 312 inside the Cars object.
		int len = config.Count;
		for(int i = 0; i < len; i++) 
		{
			DeliveryCarCell cell = UICreate.create<DeliveryCarCell>(cars, -312 + i*312, 25);
		
			cell.transform.localPosition = new Vector3(-312 + i*312, 25);
			cell.InitUI ();
			cell.name = "Car_" + i;
			
			CarVo vo = new CarVo();
			vo.name = JsonUtil.getString(config, i + ".name");
			vo.type = i;
			vo.health = JsonUtil.getInt(config, i + ".health");
			// A car's money entry is a pair: element 0 is the currency type and element 1 is the
			// amount.
			vo.money = JsonUtil.getInt(config, i + ".money.1");
			vo.moneyType = JsonUtil.getInt(config, i + ".money.0");
			cell.vo = vo;
			cell.SetData();
			// The handler is assigned after SetData, so building the cell never triggers a
			// selection.
			cell.OnSelectHandler = this.OnCheckBoxSelect;
			carCellList.Add(cell);
			
		}
	}

	/// <summary>
	/// Each box is set to state if its type matches and to the opposite otherwise; with state true,
	/// only the matching car stays checked. Because vo.type equals the cell index, CarType values
	/// must follow the config order.
	/// </summary>
	private void OnCheckBoxSelect(CarType type, bool state)
	{
		DeliveryData.selectType = (int)type;
		foreach(DeliveryCarCell cell in carCellList)
		{
			cell.selectBox.Selected = cell.vo.type == (int)type ? state : !state;
		}
	}

	public void SetLeftTimes(int time)
	{
		if(leftTimesLabel != null)
		{
			// A count of zero or less shows a separate message with no number in it.
			if(time > 0)
				leftTimesLabel.text = string.Format(LanUtil.getValue(102413), time);
			else
				leftTimesLabel.text = string.Format(LanUtil.getValue(107310));
		}
	}

	private void OnButtonClick(GameObject go)
	{
		if(go.name == "startBtn")
		{
			// Starting is allowed only when at least one box is checked; otherwise a notice is
			// shown.
			bool state = false;
			foreach(DeliveryCarCell cell in carCellList)
			{
				if(cell.selectBox.Selected)
				{
					state = true;
				}
			}
			if(state)
			{
				// When isSelfDouble is false, a confirm dialog runs StartSelfDelivery only if the
				// player confirms; when it is true, the run starts at once.
				if(!ActivityUtil.isSelfDouble)
				{
					MyAlert.getInstance().showWindow(LanUtil.getValue("107316"), StartSelfDelivery, "", null, 0, false, 24, 478, 277);
				}else
				StartSelfDelivery();
			}else{
				OperateAlert.getInstance().show(LanUtil.getValue(102421));
			}
		}

		if(go.name == "awardBtn")
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("DeliveryAwardWindow", 0, 0));
		}
	}

	void StartSelfDelivery()
	{
		AppFacade.getInstance().SendNotification("s_StartDelivery", DeliveryData.selectType);
		// The window closes right after sending; the server's start reply is handled in
		// DeliveryProxy, not here.
		this.destroy();
	}

	public override void destroy ()
	{
		base.destroy ();

		// The list is emptied and set to null, so a second destroy skips this block.
		if(carCellList != null)
		{
			int len = carCellList.Count;
			for(int i = 0; i < len; i++) 
			{
				carCellList[i].Destroy();
				carCellList[i] = null;
			}
			carCellList.Clear();
			carCellList = null;
		}
		// Unregistering by name stops later r_OpenCarChooseWin notifications from reaching the
		// destroyed window.
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionExpress", "uiatlas"));
	}
}
