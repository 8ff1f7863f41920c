/*
 * Window that upgrades one equipment piece into the item whose id is 100 higher. It shows current
 * and resulting attributes side by side, the material and money cost, and a PlayerEquipPanel list
 * to pick from. OnStart builds the widgets, then registers ToOrangeMediator. setEquipData fills
 * both columns and calls updateMaterial, which reads the cost row from the static objData config
 * and sets the result's bind value. The button leads through an optional bind warning to
 * SendOneMsg, which posts "s_ToOrange". rToOrange plays the success effects, and a frame timer
 * later runs PlayEffectEnd to reset the window and refresh the list.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using System;

public class ToOrangeWindow : Window
{
	// 窗口中介
	private ToOrangeMediator mediator;
	/// <summary>
	/// Section "13" of IntensifyConfig, loaded in initUI; updateMaterial reads its "uprising_cost"
	/// rows.
	/// </summary>
	public static Dictionary<string, object> objData;
	public PlayerEquipPanel equipPanel;//装备面板
	private EquipVO currEquip;
	private EquipVO newEquip;
	private Hashtable currData;
	// 创建当前装备镶嵌面板
	private EquipImage currentEquip;
	// 当前属性面板的属性
	private UILabel currProText;
	// 升华后的装备属性
	private UILabel nextProText;
	// 升华后的装备镶嵌面板
	private EquipImage nextEquip;
	// 升华消耗的材料
	private UILabel materialText;
	// 获得材料的方式
	private UILabel getMaterial;
	// 升华按钮
	private Button oneBtn;
	//自动使用元宝选框
	private CheckBox autoUseBox;
	private MoneyLabel moneyLabel;
	private MoneyLabel goldlabel;
	//背景
	private groupSprite bgSprite;
	private UISprite rightArrow;

	/// <summary>
	/// Set false by updateMaterial when the held count of the material is below what the matched
	/// row requires.
	/// </summary>
	private bool isEnough = false;
	/// <summary>
	/// Bind value given to the upgraded item. It is 0 when the player holds unbound material,
	/// otherwise the current item's bind, and it stays 2 when no cost row matches.
	/// </summary>
	private int resultBind = 2;
	/// <summary>
	/// Material id from the matched cost row; OnTipsClick looks up its description.
	/// </summary>
	private string materialId;

	private UILabel label;
	private ButtonList buttonList;

	private UIEffect upGradeEffect;
	private UIEffect upgradeSuccessEffect;

	protected override void OnStart()
	{

		isHaveModel = true;
		initUI();
		//初始化mediator
		mediator = new ToOrangeMediator(this);
		// Registered after initUI, so the mediator finds the widgets already built.
		AppFacade.getInstance().RegisterMediator(mediator);

	}

	public override void destroy()
	{

		if (equipPanel != null)
		{
			equipPanel.dispose();
			equipPanel = null;
		}
		
		RemoveEffect();
		// Removing the pending timer keeps PlayEffectEnd from running on a destroyed window.
		FrameTimerManager.getInstance().remove(PlayEffectEnd);
		LoadManager.UnloadUnusedAssets();
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		base.destroy();

	}
	private void initUI()
	{

		setSize(1038, 598);
		gameObject.name = "EquipToOrange";
		// Without the config, only the size and name are set and no widgets are built.
		if (IntensifyConfig.getConfig() == null)
		{
			return;
		}
		ToOrangeWindow.objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13") as Dictionary<string, object>;

		bgSprite = UICreate.creategroupSprite(imageContain.gameObject, "defaultBoard3", 350, -335, 614, 494, 1, 2, 32, 25);
		bgSprite.name = "bgSprite";
		bgSprite.depth = 0;
		groupSprite bgSprite1 = UICreate.creategroupSprite(imageContain.gameObject, "defaultBaseboard1", 350, -335, 590, 472, 0, 2, 92, 50);
		bgSprite1.name = "bgSprite1";
		bgSprite1.depth = 0;
		// The current item icon sits on the left (x 190) and the result icon on the right (x 500),
		// with this arrow between them at x 350.
		rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 350, -185);
		rightArrow.SetDimensions(85, 63);
		rightArrow.name = "rightArrow";
		rightArrow.depth = 1;
		GameObject currentEquipObj = new GameObject();
		currentEquip = currentEquipObj.AddComponent<EquipImage>();
		currentEquipObj.name = "currentEquip";
		currentEquipObj.layer = content.layer;
		currentEquipObj.transform.parent = content.transform;
		currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		currentEquip.setLocation(190, -137, 0f);
		currentEquip.cellType= CellType.HAVE_EQUIP;
		currentEquip.setPackImageDepth(3);
		currentEquip.showItemCount = false;
        // label is reused. After the second caption is created it refers only to that one, while
        // the first stays in the scene.
        label = UICreate.createSpLabel(content, LanUtil.getValue(100571), 150, -190, 100, 30, 20);
        label.depth = 3;
        label.name = "currentLabel";
		currProText = UICreate.createSpLabel(content, "", 0, 0, 100, 30, 20);
		currProText.name = "currProText";
		currProText.spacingY = 5;
		currProText.pivot = UIWidget.Pivot.TopLeft;
		currProText.transform.localPosition = new Vector3(150, -210);
		currProText.depth = 2;

        label = UICreate.createSpLabel(content, LanUtil.getValue(100572), 460, -190, 100, 30, 20);
        label.depth = 3;
        label.name = "nextLabel";
		nextProText = UICreate.createSpLabel(content, "", 0, 0, 100, 30, 20);
		nextProText.name = "nextProText";
		nextProText.spacingY = 5;
		nextProText.alignment = NGUIText.Alignment.Left;
		nextProText.pivot = UIWidget.Pivot.TopLeft;
		nextProText.transform.localPosition = new Vector3(460, -210);
		nextProText.depth = 2;

		GameObject nextEquipObj = new GameObject();
		nextEquip = nextEquipObj.AddComponent<EquipImage>();
		nextEquipObj.name = "nextEquip";
		nextEquipObj.layer = content.layer;
		nextEquipObj.transform.parent = content.transform;
		nextEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		nextEquip.setLocation(500, -137, 0);
		nextEquip.setPackImageDepth(3);
		nextEquip.cellType = CellType.HAVE_EQUIP;
		nextEquip.showItemCount = false;

		// The cost widgets, tips link and button stay hidden until setEquipData accepts an item.
		materialText = UICreate.createSpLabel(content, "", 0, 0, 100, 30, 20);
		materialText.name = "materialText";
		materialText.fontSize = 22;
		materialText.pivot = UIWidget.Pivot.Center;
		materialText.transform.localPosition = new Vector3(355, -330, 0);
		materialText.gameObject.SetActive(false);
		getMaterial = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574), 550, -490, new UIEventListener.VoidDelegate(OnTipsClick));
		getMaterial.name = "getMaterial";
		getMaterial.depth = 3;
		getMaterial.gameObject.SetActive(false);
		//添加金钱显示
		moneyLabel = UICreate.createMoneyLabel(content, 0, 286, -365, -0.01f);
		moneyLabel.setDepth(1);
		moneyLabel.gameObject.SetActive(false);
		oneBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		oneBtn.setText(LanUtil.getValue("100520"));
		oneBtn.name = "oneBtn";
		oneBtn.setSize(125, 54);
		oneBtn.setLocation(355, -430, -10);
		oneBtn.onClick = onOneBtnClick;
		oneBtn.setDepth(2);
		oneBtn.gameObject.SetActive(false);
		autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
		autoUseBox.name = "autoUseBox";
		autoUseBox.setLocation(85, -490, 0);
		autoUseBox.setText(LanUtil.getValue("108153"));
		autoUseBox.onStateChange = onBoxChange;

		// Shows PackListUtil.GetLackCopperGold of the cost; onBoxChange shows it only while
		// autoUseBox is ticked.
		goldlabel = UICreate.createMoneyLabel(content, 3, 380, -490, -0.01f);
		goldlabel.setDepth(1);
		goldlabel.gameObject.SetActive(false);

		GameObject buttonListObj = new GameObject();
		buttonList = buttonListObj.AddComponent<ButtonList>();
		buttonListObj.name = "ButtonList";
		buttonListObj.layer = content.layer;
		buttonListObj.transform.parent = content.transform;
		buttonList.setType((int)AppConstant.INTENSIFY_FUNC, "EquipToOrange");
		GameObject equipPanelObj = new GameObject();
		equipPanel = equipPanelObj.AddComponent<PlayerEquipPanel>();
		equipPanelObj.name = "PlayerequipPanel";
		equipPanel.showType = (int)PanelType.ClickHandle;
		// selectIndex comes from CheckIsHasCanHandle. type is static on PlayerEquipPanel, so it is
		// shared rather than set per panel.
		equipPanel.selectIndex = CheckIsHasCanHandle();
		PlayerEquipPanel.type = HandleType.ToOrange;
		equipPanelObj.transform.parent = content.transform;
		equipPanel.transform.localPosition = new Vector3(680, -52, 0);
		

	}

	private void onBoxChange(bool state)
	{
		goldlabel.gameObject.SetActive(autoUseBox.Selected);
	}

    /// <summary>
    /// Scans equipList keys 1 to 12 and returns 0 at the first item that isCanToOrange accepts,
    /// e.g. a qualifying item at key 3 stops the scan there. Missing keys are skipped, and 1 means
    /// none qualified.
    /// </summary>
    private int CheckIsHasCanHandle()
    {
        for (int i = 1; i <= 12; i++)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(i))
            {
                if (PlayerEquipPanel.isCanToOrange(PlayerInfoUtil.equipList[i]))
                {
                    return 0;
                }
            }
        }
        return 1;
    }

	private void OnTipsClick(GameObject go)
	{
		// Relies on materialId from updateMaterial; the link becomes visible only after
		// setEquipData has run it.
		string tips = MoreUtil.getVoById(materialId).outputDes;
		TipsPanel.getInstance().ShowWindow(tips, "", 170, 150, 22, 20, -40);
	}

	public void setEquipData(object body)
	{
        // Items that cannot be upgraded only raise an alert and leave the window as it was.
        if (!PlayerEquipPanel.isCanToOrange(body as EquipVO))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100564"));
            return;
        }
		oneBtn.gameObject.SetActive(true);
		getMaterial.gameObject.SetActive(true);
		currEquip = body as EquipVO;

		//得到升华之后的Vo
		newEquip = MoreUtil.PackVo((int.Parse(currEquip.id) + 100).ToString()) as EquipVO;
		//设置属性文本显示
		string currstr = "";
		string nextstr = "";
		// The result id is the current id plus 100, e.g. "30105" becomes "30205". Each stat with a
		// positive current value adds one line to both columns, with the result value wrapped in
		// green [00ff00] markup.
		if (currEquip.attack > 0)
		{
			currstr = currstr + IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack + "\n";
			nextstr = nextstr + IntensifyUtil.switchProStringToName("attack") + "：[00ff00]" + newEquip.attack + "[-]\n";
		}
		if (currEquip.defence > 0)
		{
			currstr = currstr + IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence + "\n";
			nextstr = nextstr + IntensifyUtil.switchProStringToName("defence") + "：[00ff00]" + newEquip.defence + "[-]\n";
		}
		if (currEquip.hp > 0)
		{
			currstr = currstr + IntensifyUtil.switchProStringToName("health") + "：" + currEquip.hp + "\n";
			nextstr = nextstr + IntensifyUtil.switchProStringToName("health") + "：[00ff00]" + newEquip.hp + "[-]\n";
		}
		if (currEquip.hit > 0)
		{
			currstr = currstr + IntensifyUtil.switchProStringToName("hit") + "：" + currEquip.hit + "\n";
			nextstr = nextstr + IntensifyUtil.switchProStringToName("hit") + "：[00ff00]" + newEquip.hit + "[-]\n";
		}
		if (currEquip.dodge > 0)
		{
			currstr = currstr + IntensifyUtil.switchProStringToName("dodge") + "：" + currEquip.dodge + "\n";
			nextstr = nextstr + IntensifyUtil.switchProStringToName("dodge") + "：[00ff00]" + newEquip.dodge + "[-]\n";
		}
		if (currEquip.crit > 0)
		{
			currstr = currstr + IntensifyUtil.switchProStringToName("crit") + "：" + currEquip.crit + "\n";
			nextstr = nextstr + IntensifyUtil.switchProStringToName("crit") + "：[00ff00]" + newEquip.crit + "[-]\n";
		}

        if (currEquip.toughness > 0)
        {
            currstr = currstr + IntensifyUtil.switchProStringToName("toughness") + "：" + currEquip.toughness + "\n";
            nextstr = nextstr + IntensifyUtil.switchProStringToName("toughness") + "：[00ff00]" + newEquip.toughness + "[-]\n";
        }
        
        // Range stats print min-max, so an item with both attack and attack_min gets two attack
        // lines.
        if (currEquip.attack_min > 0)
        {
            currstr = currstr + IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack_min + "-" + currEquip.attack_max + "\n";
            nextstr = nextstr + IntensifyUtil.switchProStringToName("attack") + "：[00ff00]" + newEquip.attack_min + "-" + newEquip.attack_max + "[-]\n";
        }
        
        if (currEquip.defence_min > 0)
        {
            currstr = currstr + IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence_min + "-" + currEquip.defence_max + "\n";
            nextstr = nextstr + IntensifyUtil.switchProStringToName("defence") + "：[00ff00]" + newEquip.defence_min + "-" + newEquip.defence_max + "[-]\n";
        }
		
		// Both texts start with the same dark colour tag, which is also what PlayEffectEnd resets
		// them to.
		currProText.text = "[1e0f00]" + currstr;
		nextProText.text = "[1e0f00]" + nextstr;
		//设置当前装备镶嵌面板
		currentEquip.gameObject.SetActive(true);
		// updateMaterial must run before the result icon is filled, because it sets resultBind,
		// which is copied into newEquip.bind below.
		updateMaterial();
		currentEquip.Value = currEquip;
		// Level, wash, jewels and super info are copied onto the result so its icon previews them.
		newEquip.intensifyLevel = currEquip.intensifyLevel;
		newEquip.bind = resultBind;
		newEquip.washInfo = currEquip.washInfo;
		newEquip.jewel_list = currEquip.jewel_list;
		newEquip.specialJewel = currEquip.specialJewel;
		newEquip.superInfo = currEquip.superInfo;
		nextEquip.Value = newEquip;
	}

	/// <summary>
	/// Finds the first uprising_cost row whose equip_lvl equals the item's use_lvl. It reads
	/// material and money at indexes color - 4 and part - 1, e.g. color 5 and part 2 read item.1.1
	/// and cost_money.1.1. The material entry is a list holding the id, then the count. With no
	/// matching row only the heading text shows and cost stays 0.
	/// </summary>
	public void updateMaterial()
	{
		if (currEquip == null) return;
		materialText.text = "[1e0f00]";
		materialText.gameObject.SetActive(true);
		moneyLabel.gameObject.SetActive(true);
		List<object> ids = JsonUtil.getMiniObject(ToOrangeWindow.objData, "uprising_cost") as List<object>;
		isEnough = true;
		resultBind = 2;
		int currBind = ids.Count;
		materialText.text += LanUtil.getValue(100505);
		int color = currEquip.color;
		int cost = 0;
		for (int i = 0; i < ids.Count; i++)
		{
			if (JsonUtil.getInt(ids, i + ".equip_lvl") == currEquip.use_lvl)
			{
				List<object> ll = JsonUtil.getMiniObject(ids, i + ".item." + (color - 4) + "." + (currEquip.part - 1)) as List<object>;
				materialId = JsonUtil.getInt(ll, "0").ToString();
				materialText.text += ToolUtil.makeMaterialString(materialId, JsonUtil.getInt(ll, "1"), materialText, 2);
				cost = JsonUtil.getInt(ids, i + ".cost_money." + (color - 4) + "." + (currEquip.part - 1));
				moneyLabel.setText(MoneyConfig.makeMoneyString(cost, 4));
				if (!ToolUtil.isEnoughMaterial(JsonUtil.getInt(ll, "0").ToString(), JsonUtil.getInt(ll, "1")))
					isEnough = false;
				if (ToolUtil.IsHasUnBindMaterial(materialId))
				{
					resultBind = 0;
				}
				else
				{
					resultBind = currEquip.bind;
				}
				break;
			}
		}


		// Runs whether or not a row matched, so goldlabel reflects the last cost, which is 0 when
		// none matched.
		goldlabel.setText(MoneyConfig.makeMoneyString(PackListUtil.GetLackCopperGold(cost), 3));
	}

	void onOneBtnClick(GameObject gameObject)
	{
		// A bound item whose result would be unbound asks for confirmation first, with SendOneMsg
		// as the confirm callback.
		if (currEquip.bind == (int)BindType.BIND && resultBind == (int)BindType.UN_BIND)
		{
			MyAlert.getInstance().showWindow(LanUtil.getValue("108151"), SendOneMsg, "", null, (int)TipAlertType.TIP_ALERT_TYPE_CANCEl, false, 24, 478, 277);
		}
		else SendOneMsg();
    }

    private void SendOneMsg()
    {
        // These keys and value types are what ToOrangeProxy.sToOrange reads; autoBuy is 0 or 1.
        currData = new Hashtable();
        currData.Add("id",currEquip.id);
        currData.Add("packType",currEquip.packType);
        currData.Add("index",currEquip.index);
        currData.Add("autoBuy",Convert.ToInt32(autoUseBox.Selected));
		AppFacade.getInstance().SendNotification("s_ToOrange", currData);
    }

	// 升华成功
	internal void rToOrange(int newId)
	{
        // newId is the aim_item_id from the server reply; its VO supplies the name in the success
        // alert.
        newEquip = MoreUtil.PackVo(newId.ToString()) as EquipVO;
		OperateAlert.getInstance().show(LanUtil.getValue("100565")+newEquip.name);

		// Clearing old effects first keeps repeated successes from stacking them.
		RemoveEffect();
		//升华成功后添加特效
		upgradeSuccessEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_shengJie", "effects/equipEffect"), 190, -140, 0);
		upgradeSuccessEffect.SetScale(1.0f, 1.0f, 1.0f);

		upGradeEffect =
			UICreate.createEffect(content, UrlManager.ModelPath("GUI_chengLian_chenggongZITI", "effects/equipEffect"), 357, -240, 0);


		//等待约1.1秒后刷新
		FrameTimerManager.getInstance().add(65, 1, PlayEffectEnd);
	}

	private void PlayEffectEnd()
	{
		// Returns the window to its empty state: icons, cost, button and stat texts.
		if (currentEquip != null) currentEquip.Value = null;
		if (nextEquip != null) nextEquip.Value = null;
		currEquip = null;
		materialText.gameObject.SetActive(false);
		getMaterial.gameObject.SetActive(false);
		moneyLabel.gameObject.SetActive(false);
		oneBtn.gameObject.SetActive(false);
		currProText.text = "[1e0f00]";
		nextProText.text = "[1e0f00]";
		// Clearing the shared selectCell lets EquipListCell.setData auto-select again during
		// RefreshData when selectIndex is -1.
		if (PlayerEquipBase.selectCell != null)
		{
			PlayerEquipBase.selectCell.selected(false);
			PlayerEquipBase.selectCell = null;
		}
		updateMaterial();
		equipPanel.RefreshData();

		RemoveEffect();
	}

	void RemoveEffect()
	{
		// Each effect is destroyed at most once; calling again with none present does nothing.
		if (upGradeEffect != null)
		{
			GameObject.Destroy(upGradeEffect.gameObject);
			upGradeEffect = null;
		}
		if (upgradeSuccessEffect != null)
		{
			GameObject.Destroy(upgradeSuccessEffect.gameObject);
			upgradeSuccessEffect = null;
		}
	}
}
