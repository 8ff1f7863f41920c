/*
 * Upgrades a chosen piece of equipment to the item whose id is one higher. The window shows
 * current and next stats, the materials and silver the upgrade needs, and then sends the upgrade
 * request. OnStart builds every widget, registers a mediator and asks for upgrade info with
 * "sGetUpgradeEquipInfo". The public methods setEquipData, rUpgradeEquip and setMoney are the
 * entry points that change the selected item (currEquip) and refresh the display. updateMaterial
 * reads the "uprising_cost" config for that item and recomputes resultBind. setEquipData and
 * rUpgradeEquip copy resultBind onto the preview and the upgraded item, and onOneBtnClick checks
 * it before sending "sUpgradeEquip".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;

public class UpgradeEquipWindow:Window
{
	private UpgradeEquipMediator mediator;

	/// <summary>
	/// Static section "2" of IntensifyConfig, loaded in initUI; the static isCanUpgrade and
	/// updateMaterial both read it, so they depend on initUI having run at least once.
	/// </summary>
	private static Dictionary<string, object> objData;

	public PlayerEquipPanel equipPanel;
	
	//当前装备
	private EquipImage currentEquip;
	//消耗材料
	private UILabel materialText;
	private UILabel materialText1;

	private UILabel currProText;
	private UILabel nextProText;
	private EquipImage nextEquip;
	/// <summary>
	/// Selected item; stays null until setEquipData accepts one, and updateMaterial returns early
	/// while it is null.
	/// </summary>
	private EquipVO currEquip = null;
	private EquipVO tempVO = null;
	private UILabel getMaterial;
	private Button oneBtn;
	private CheckBox autoUseBox;


	private bool isEnough = false;
	/// <summary>
	/// Bind state the upgraded item will receive; reset and recomputed by every updateMaterial
	/// call, then copied onto the preview and upgraded items.
	/// </summary>
	private int resultBind = (int)BIND_KIND.CANT_BIND;

	//银币
	private MoneyLabel moneyLabel;
	private MoneyLabel goldlabel;
	private UIEffect upGradeEffect;
	private UIEffect upgradeSuccessEffect;
	groupSprite bgSprite;
	UISprite rightArrow;

	/// <summary>
	/// Stores the newest window in the static instance so outside code can reach it.
	/// </summary>
	public UpgradeEquipWindow()
	{
		instance = this;
	}
	private List<string> materialIdList;
	/// <summary>
	/// The mediator is registered only after initUI has built the widgets, and the info request is
	/// sent last, so any reply finds the labels already created.
	/// </summary>
	protected override void OnStart()
	{
		materialIdList = new List<string>();
		isHaveModel = true;
		initUI();
		mediator = new UpgradeEquipMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("sGetUpgradeEquipInfo");

	}

	UILabel label;
	public static UpgradeEquipWindow instance;
	/// <summary>
	/// Undoes OnStart: disposes the equipment panel, cancels a pending checkNewBie, destroys
	/// effects and their timer callback, unloads the "upgrade" atlas and unregisters the mediator
	/// before the base teardown.
	/// </summary>
	public override void destroy()
	{
		if(equipPanel != null)
		{
			equipPanel.dispose();
			equipPanel = null;
		}
		CancelInvoke("checkNewBie");
		RemoveEffect();
		FrameTimerManager.getInstance("default").remove(RemoveEffect);

		LoadManager.getInstance().removeResource(UrlManager.ModelPath("upgrade", "uiatlas"));
		LoadManager.UnloadUnusedAssets();
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		base.destroy();
	}

	ButtonList buttonList;
	/// <summary>
	/// Returns early without creating any widget if IntensifyConfig has no data; later methods use
	/// these fields without null checks.
	/// </summary>
	protected void initUI()
	{
		setSize(1038, 598);
		gameObject.name = "equipupgrade";
		if (IntensifyConfig.getConfig() == null)
		{
			return;
		}
		objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "2") as Dictionary<string, object>;
		bgSprite = UICreate.creategroupSprite(imageContain.gameObject, "defaultBoard3",350, -335, 614, 494,1,2,32,25);
		bgSprite.name="bgSprite";
		bgSprite.depth=0;
		groupSprite bgSprite1 = UICreate.creategroupSprite(imageContain.gameObject, "defaultBaseboard1", 350, -335, 590, 472, 0, 2, 92, 50);
		bgSprite1.name="bgSprite1";
		bgSprite1.depth=0;
		rightArrow = UICreate.createUISprite(imageContain.gameObject,"rightArrow",360,-190);
		rightArrow.SetDimensions(85,63);
		rightArrow.name="rightArrow";
		rightArrow.depth = 1;

		//当前装备
		GameObject gameObj = new GameObject();
		currentEquip = gameObj.AddComponent<EquipImage>();
		gameObj.name = "currentEquip";
		gameObj.layer = content.layer;
		gameObj.transform.parent = this.content.transform;
		// Both item slots use the pack cell size and hide the item count, since only one item is
		// shown.
		currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		currentEquip.setLocation(190, -137);
		currentEquip.cellType = (int)CELLTYPE.PACK_CELL;
		currentEquip.setPackImageDepth(3);
		currentEquip.showItemCount = false;


		label = UICreate.createSpLabel(content, LanUtil.getValue(100571), 150, -190, 100, 30, 20);
		label.depth = 3;
		label.name = "currentLabel";
		currProText = UICreate.createSpLabel(content, "", 0, 0, 100, 30, 20);
		currProText.name = "currProText";
		currProText.spacingY = 5;
		currProText.pivot = UIWidget.Pivot.TopLeft;
		currProText.transform.localPosition = new Vector3(150f, -210f);
		currProText.depth = 2;

		label = UICreate.createSpLabel(content, LanUtil.getValue(100572), 460, -190, 100, 30, 20);
		label.depth = 3;
		label.name = "nextLabel";
		nextProText = UICreate.createSpLabel(content, "", 0, 0, 100, 30, 20);
		nextProText.name = "nextProText";
		nextProText.spacingY = 5;
		nextProText.alignment = NGUIText.Alignment.Left;
		nextProText.pivot = UIWidget.Pivot.TopLeft;
		nextProText.transform.localPosition = new Vector3(460f, -210f);
		nextProText.depth = 2;
		//升级装备
		gameObj = new GameObject();
		nextEquip = gameObj.AddComponent<EquipImage>();
		gameObj.name = "nextEquip";
		gameObj.layer = content.layer;
		gameObj.transform.parent = this.content.transform;
		nextEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		nextEquip.setLocation(500, -137);
		nextEquip.setPackImageDepth(3);
		nextEquip.cellType = (int)CELLTYPE.PACK_CELL;
		nextEquip.showItemCount = false;

		// The material, cost, tip-link and button widgets start hidden; updateMaterial and
		// setEquipData show them once an item is chosen.
		materialText = UICreate.createSpLabel(content, "", 0, 0, 100, 30, 20);
		materialText.name = "materialText";
		materialText.fontSize = 22;
		materialText.transform.localPosition = new Vector3(220f, -315f, 0f);
		materialText.gameObject.SetActive(false);
		materialText1 = UICreate.createSpLabel(content, "", 0, 0, 100, 30, 20);
		materialText1.name = "materialText1";
		materialText1.fontSize = 22;
		materialText1.transform.localPosition = new Vector3(315f, -345f, 0f);
		materialText1.gameObject.SetActive(false);
		getMaterial = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574), 550, -490, OnTipsClick, 100, 30, 20);
		getMaterial.name = "getMaterial";
		getMaterial.depth = 3;
		getMaterial.gameObject.SetActive(false);
		//银币
		moneyLabel = UICreate.createMoneyLabel(content, 0, 286f, -375f);
		moneyLabel.setDepth(1);
		moneyLabel.gameObject.SetActive(false);

		oneBtn = UICreate.createButton(content, "button", 0, 0, 125, 54);
		oneBtn.setText(LanUtil.getValue("100502"));
		oneBtn.name = "oneBtn";
		oneBtn.setSize(125, 54);
		oneBtn.setLocation(355, -430, -10);
		oneBtn.onClick = onOneBtnClick;
		oneBtn.setDepth(2);
		oneBtn.gameObject.SetActive(false);

		autoUseBox = UICreate.createCheckBox(content, "checkbox");
		autoUseBox.name = "autoUseBox";
		autoUseBox.setLocation(85, -490);
		autoUseBox.setText(LanUtil.getValue("108153"));
		autoUseBox.onStateChange = onBoxChange;

		// Gold needed to cover missing silver; shown only while autoUseBox is selected (see
		// onBoxChange).
		goldlabel = UICreate.createMoneyLabel(content, 3, 380f, -490f);
		goldlabel.setDepth(1);
		goldlabel.gameObject.SetActive(false);

		gameObj = new GameObject();
		buttonList = gameObj.AddComponent<ButtonList>();
		gameObj.name = "ButtonList";
		gameObj.layer = content.layer;
		gameObj.transform.parent = this.content.transform;
		buttonList.setType(HELP_PAGE.EQUIP_UPGRADE, "equipupgrade");

		gameObj = new GameObject();
		equipPanel = gameObj.AddComponent<PlayerEquipPanel>();
		gameObj.name = "PlayerequipPanel";
		equipPanel.showType = 3;
		// type is static on PlayerEquipPanel, so setting Upgrade here applies to every panel that
		// reads it.
		PlayerEquipPanel.type = HandleType.Upgrade;
		// Index 0 when some equipped slot can be upgraded, otherwise 1.
		equipPanel.selectIndex = CheckIsHasCanHandle();
		gameObj.transform.parent = content.transform;
		equipPanel.transform.localPosition = new Vector3(680, -55, 0);

		// Half-second delay before the guide check; destroy cancels it if the window closes first.
		Invoke("checkNewBie",0.5f); 
	
	}

	/// <summary>
	/// Reads autoUseBox.Selected directly rather than the state argument.
	/// </summary>
	void onBoxChange(bool state) 
	{
		goldlabel.gameObject.SetActive(autoUseBox.Selected);
	}

    /// <summary>
    /// Runs only while a guide is active. If no item is selected or its use_lvl is above 20, it
    /// closes the window; otherwise it highlights oneBtn and closes the window afterwards. In both
    /// cases the callback restarts the task panel delay of 2 seconds and ends the guide.
    /// </summary>
    void checkNewBie()
    {
        if (NewBieUtil.IsGuiding())
        {
            if (currEquip==null||(currEquip!=null && currEquip.use_lvl>20))
            { 
            NewBieUtil.callBack = delegate
            {
              TaskPanel.instance.startDelay(2f);
                NewBieUtil.GuideOver();
            };
            NewBieUtil.GuideCloseWindow();
            }
            else
            {
                NewBieUtil.callBack = delegate
                {
                    TaskPanel.instance.startDelay(2f);
                    NewBieUtil.GuideOver();
                };
                NewBieUtil.ShowGuiding(oneBtn, NewBieUtil.GuideCloseWindow, 1, 0.01f); 
            }
        }
    }

    /// <summary>
    /// 存储装备是否可强化，若有可强化则返回0，目的实现默认选择此装备
    /// </summary>
    /// <returns>是否有</returns>
    int CheckIsHasCanHandle()
    {
        // Checks equipment slots 1 to 12 and stops at the first slot that exists and passes
        // isCanUpgrade.
        for (int j = 1; j <= 12; j++)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(j) )
            {
                if (isCanUpgrade(PlayerInfoUtil.equipList[j]))
                {
                    return 0;
                }
            }
        }
        return 1;
    }

	/// <summary>
	/// Needs use_lvl and color at or above the configured minimums, and use_lvl below 100. An item
	/// at use_lvl 100 fails whatever the config says, which matches the level-100 branch in
	/// rUpgradeEquip.
	/// </summary>
	public static bool isCanUpgrade(EquipVO vo)
	{
		return vo.use_lvl>= JsonUtil.getInt(objData, "uprising_lvl") && vo.color>= JsonUtil.getInt(objData, "uprising_color") && vo.use_lvl<100;

	}
	/// <summary>
	/// Builds the "how to get" tip from the outputDes of every material id that updateMaterial
	/// recorded. Distinct drops repeated descriptions, so two materials with the same source show
	/// one line, and the lines are joined without a trailing newline.
	/// </summary>
	void OnTipsClick(GameObject go)
	{
		string str = "";
		List<string> des = new List<string>();
		for (int i=0;i<materialIdList.Count;i++)
		{
			des.Add(MoreUtil.getVoById(materialIdList[i]).outputDes);
		}
		des = des.Distinct().ToList();
		for (int i=0;i<des.Count;i++)
		{
			str+=des[i];
			if (i<des.Count - 1)
				str+="\n";
		}
		TipsPanel.getInstance().ShowWindow(str, "", 170, 150, 22, 20, -40, true);
	}
	/// <summary>
	/// Only re-runs updateMaterial, so the cost and "enough" colouring follow the current money and
	/// items.
	/// </summary>
	public void setMoney()
	{
		updateMaterial();
	}
	private static VoidCallback jx;
	private static VoidCallback jy;
	/// <summary>
	/// Rejects items that fail isCanUpgrade with an alert. Otherwise the next item is looked up as
	/// the numeric id plus one; for example, id "12005" previews "12006". The id must parse as an
	/// int.
	/// </summary>
	public void setEquipData(object body)
	{
		if(!UpgradeEquipWindow.isCanUpgrade(body as EquipVO))
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100519"));
			return;
		}
		currEquip = body as EquipVO;
		if(currEquip == null)return;

		oneBtn.gameObject.SetActive(true);
		EquipVO test =MoreUtil.PackVo((int.Parse(currEquip.id)+1).ToString()) as EquipVO;
		string str = "";
		string str1 = "";
		// Reset to the colour prefix alone, so the next column stays empty when no item has the
		// following id.
		nextProText.text = "[1e0f00]";
		// Each non-zero stat adds a "name：value" line to the current column. The same stat of the
		// next item is added in green ([00ff00]…[-]). Attack and defence can appear twice, once as
		// a single value and once as a min-max range.
		if(currEquip.attack > 0)
		{
			str +=  IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack + "\n";		
			if(test!=null)str1 +=  IntensifyUtil.switchProStringToName("attack") + "：" + "[00ff00]" + test.attack + "[-]\n";	
		}
		if(currEquip.defence > 0)
		{
			str +=  IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence + "\n";		
			if(test != null)str1 +=  IntensifyUtil.switchProStringToName("defence") + "：" + "[00ff00]" + test.defence + "[-]\n";	
		}
		if(currEquip.hp > 0)
		{
			str +=  IntensifyUtil.switchProStringToName("health") + "：" + currEquip.hp + "\n";		
			if(test != null)str1 +=  IntensifyUtil.switchProStringToName("health") + "：" + "[00ff00]" + test.hp + "[-]\n";	
		}
		if(currEquip.hit > 0)
		{
			str +=  IntensifyUtil.switchProStringToName("hit") + "：" + currEquip.hit + "\n";		
			if(test != null)str1 +=  IntensifyUtil.switchProStringToName("hit") + "：" + "[00ff00]" + test.hit + "[-]\n";	
		}
		if(currEquip.dodge > 0)
		{
			str +=  IntensifyUtil.switchProStringToName("dodge") + "：" + currEquip.dodge + "\n";		
			if(test != null)str1 +=  IntensifyUtil.switchProStringToName("dodge") + "：" + "[00ff00]" + test.dodge + "[-]\n";	
		}
		if(currEquip.crit > 0)
		{
			str +=  IntensifyUtil.switchProStringToName("crit") + "：" + currEquip.crit + "\n";		
			if(test != null)str1 +=  IntensifyUtil.switchProStringToName("crit") + "：" + "[00ff00]" + test.crit + "[-]\n";	
		}
		if(currEquip.toughness > 0)
		{
			str +=  IntensifyUtil.switchProStringToName("toughness") + "：" + currEquip.toughness + "\n";		
			if(test != null)str1 +=  IntensifyUtil.switchProStringToName("toughness") + "：" + "[00ff00]" + test.toughness + "[-]\n";	
		}
		if(currEquip.attack_min > 0)
		{
			str +=  IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack_min+"-"+currEquip.attack_max + "\n";		
			if(test != null)str1 +=  IntensifyUtil.switchProStringToName("attack") + "：" + "[00ff00]" + test.attack_min + "-"+test.attack_max+"[-]\n";
		}
		if(currEquip.defence_min > 0)
		{
			str +=  IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence_min+"-"+currEquip.defence_max + "\n";
			if(test != null)str1 +=  IntensifyUtil.switchProStringToName("defence") + "：" + "[00ff00]" + test.defence_min + "-"+test.defence_max+"[-]\n";
		}

		// Runs before the preview is filled, so the resultBind copied onto test matches the
		// materials just evaluated.
		updateMaterial();
		if(test!=null)
		{
			nextProText.text = "[1e0f00]"+str1 ;
			// The preview copies intensify level, wash, jewels and super info from the current
			// item, so only the base stats differ between the two slots.
			test.intensifyLevel = currEquip.intensifyLevel;
			test.bind = resultBind;
			test.washInfo = currEquip.washInfo;
			test.jewel_list = currEquip.jewel_list;
			test.specialJewel = currEquip.specialJewel;
			test.superInfo = currEquip.superInfo;
			nextEquip.Value=test;
		}
		currProText.text = "[1e0f00]"+ str;
		currentEquip.Value = currEquip;
	
	}
	
	/// <summary>
	/// Called with the new item id after an upgrade. The new value object keeps the old item's
	/// place (packType, index), resultBind and enhancements. The window then either stops at
	/// use_lvl 100 or offers the next upgrade. Finally it refreshes the equipment panel and replays
	/// the success effects.
	/// </summary>
	public void rUpgradeEquip(int newId)
	{
		currentEquip.Value = null;
		nextEquip.Value = null;
		tempVO = MoreUtil.PackVo(newId.ToString()) as EquipVO;
		OperateAlert.getInstance().show(LanUtil.getValue("100518") + tempVO.name);
		tempVO.packType=currEquip.packType;
		tempVO.index=currEquip.index;
		tempVO.bind=resultBind;
		tempVO.intensifyLevel=currEquip.intensifyLevel;
		tempVO.washInfo=currEquip.washInfo;
		tempVO.jewel_list=currEquip.jewel_list;
		tempVO.specialJewel=currEquip.specialJewel;
		tempVO.suitInfo = currEquip.suitInfo;
        

        // superInfo is taken from the live item at that index: for packType 1 from
        // PlayerInfoUtil.equipList, for packType 2 from the pack list; for other pack types it is
        // left as loaded.
        if (tempVO.packType==1)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(tempVO.index))
                tempVO.superInfo = PlayerInfoUtil.equipList[tempVO.index].superInfo;
        }
        else if (tempVO.packType == 2)
            if (PackListUtil.getInstance().getData(tempVO.index) as EquipVO != null)
            tempVO.superInfo = (PackListUtil.getInstance().getData(tempVO.index) as EquipVO).superInfo;

        
		currEquip = tempVO;
        // Level 100 is the cap that isCanUpgrade rejects. The window clears the selection and
        // hides all cost widgets instead of calling setEquipData, which would only show the
        // rejection alert.
        if (currEquip.use_lvl == 100)
        {
            if (PlayerEquipBase.selectCell != null)
            {
                PlayerEquipBase.selectCell.selected(false);
                PlayerEquipBase.selectCell = null;
            }
            currProText.text = "[1e0f00]";
            nextProText.text = "[1e0f00]";
            materialText.gameObject.SetActive(false);
            materialText1.gameObject.SetActive(false);
            moneyLabel.gameObject.SetActive(false);
            oneBtn.gameObject.SetActive(false);
        }
        else
            setEquipData(currEquip);
		equipPanel.RefreshData();
		// Removes earlier effects first so that repeated upgrades do not stack effect objects.
		RemoveEffect();
		upgradeSuccessEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_shengJie", "effects/equipEffect"),
			190, -140, 0, null);
		upgradeSuccessEffect.SetScale(1, 1, 1);
		upGradeEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_shengJie_chenggongZITI", "effects/equipEffect"), 357,
			-240, 0, null);


	}

	/// <summary>
	/// Can be called at any time; each effect is destroyed only if present and its field is nulled,
	/// so a second call does nothing.
	/// </summary>
	void RemoveEffect()
	{
		if(upGradeEffect != null)
		{
			UnityEngine.Object.Destroy(upGradeEffect.gameObject);
			upGradeEffect = null;
		}
		if(upgradeSuccessEffect != null)
		{
			UnityEngine.Object.Destroy(upgradeSuccessEffect.gameObject);
			upgradeSuccessEffect = null;
		}
	}


	/// <summary>
	/// Finds the first uprising_cost row whose equip_lvl equals the item's use_lvl. Its materials
	/// sit under item.(color-4).(part-1); for example, color 5 and part 3 read index 1 then 2. The
	/// first [id, count] pair fills materialText and the optional second fills materialText1. The
	/// silver cost comes from cost_money at the same indices. If no row matches, cost stays 0 and
	/// only the header text shows.
	/// </summary>
	public void updateMaterial()
	{
		if(currEquip == null)return;
		materialText.text = "";
		materialText1.text = "";
		string itemId = "";
		materialText.gameObject.SetActive(true);
		materialText1.gameObject.SetActive(true);
		moneyLabel.gameObject.SetActive(true);
		getMaterial.gameObject.SetActive(true);
		materialIdList.Clear();

		List<object> tempData = JsonUtil.getMiniObject(objData, "uprising_cost") as List<object>;
		isEnough = true;
		resultBind = (int)BIND_KIND.CANT_BIND;
		int count = tempData.Count;

		materialText.text = "[1e0f00]" + LanUtil.getValue(100505);
		int color = currEquip.color;
		int cost = 0;
		for (int i = 0; i < tempData.Count; i++)
		{
			if(JsonUtil.getInt(tempData,  i + ".equip_lvl") == currEquip.use_lvl)
			{
				List<object> list = JsonUtil.getMiniObject(tempData,  i + ".item." + (color-4 )+"."+ (currEquip.part-1)) as List<object>;
				itemId = (JsonUtil.getInt(list[0], "0")).ToString();
				materialIdList.Add(itemId);
				materialText.text += ToolUtil.makeMaterialString(itemId, JsonUtil.getInt(list[0], "1"), materialText, (int)FONTCOLOR.HONG, true);
				// resultBind becomes CAN_BIND when an unbound copy of the material is held.
				// Otherwise it falls back to the item's own bind unless an earlier check already
				// set CAN_BIND.
				for(int j = 0; j < list.Count; j++)
				{
					if(!ToolUtil.isEnoughMaterial(itemId, JsonUtil.getInt(list[j], "1")))isEnough = false;
                    if (ToolUtil.IsHasUnBindMaterial(itemId)) resultBind = (int)BIND_KIND.CAN_BIND;
					else if (resultBind != (int)BIND_KIND.CAN_BIND) resultBind = currEquip.bind;
				}
				if(list.Count > 1 )
				{
					itemId = (JsonUtil.getInt(list[1], "0")).ToString();
					materialIdList.Add(itemId);
					materialText1.text = "[1e0f00]" + ToolUtil.makeMaterialString(itemId, JsonUtil.getInt(list[1], "1"), materialText1, (int)FONTCOLOR.HONG, true);
					for(int j = 0; j < list.Count; j++)
					{
						if(!ToolUtil.isEnoughMaterial(itemId, JsonUtil.getInt(list[j], "1")))isEnough = false;
                        if (ToolUtil.IsHasUnBindMaterial(itemId)) resultBind = (int)BIND_KIND.CAN_BIND;
						else if (resultBind != (int)BIND_KIND.CAN_BIND) resultBind = currEquip.bind;
					}
				}
				cost = JsonUtil.getInt(tempData, i + ".cost_money."+(color-4)+"."+ (currEquip.part-1));
				moneyLabel.setText(MoneyConfig.makeMoneyString(cost, (int)MONEY_TYPE.YIN));
				break;
			}
		}
		// Computed from cost even when no row matched, in which case the shortfall is asked for a
		// cost of 0.
		goldlabel.setText(MoneyConfig.makeMoneyString(PackListUtil.GetLackCopperGold(cost), (int)MONEY_TYPE.GOLD));
	}
	/// <summary>
	/// When the current item is CANT_BIND but the result would be CAN_BIND, a confirmation dialog
	/// runs SendOneMsg on confirm; otherwise the request is sent at once. The button is only
	/// activated after setEquipData sets currEquip.
	/// </summary>
	void onOneBtnClick(GameObject gameObject)
	{
		if (currEquip.bind == (int)BIND_KIND.CANT_BIND && resultBind == (int)BIND_KIND.CAN_BIND)
		{
			MyAlert.getInstance().showWindow(LanUtil.getValue("108150"),SendOneMsg,"",null,0,false,24,478,277);
		}
		else
		{
			SendOneMsg();
		}
	}
	
	/// <summary>
	/// Sends the item id, its location (packType, index) and autoBuy as 1 or 0 from the checkbox;
	/// the reply is expected to reach rUpgradeEquip.
	/// </summary>
	void SendOneMsg()
	{
		Hashtable data = new Hashtable();
		data.Add("id",currEquip.id);
		data.Add("packType", currEquip.packType);
		data.Add("index", currEquip.index);
		data.Add("autoBuy", Convert.ToInt32(autoUseBox.Selected));

		AppFacade.getInstance().SendNotification("sUpgradeEquip", data);
	}
}
