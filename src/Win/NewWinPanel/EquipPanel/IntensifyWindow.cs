/*
 * Builds and drives the equipment enhancement window: a current/next attribute comparison, a
 * progress bar, material and money costs, and buttons that send enhance requests. Selecting an
 * equipment through setEquipData rebuilds the attribute texts from the static refine config and
 * sends an "sGetIntensifyEquipInfo" notification. rGetIntensifyEquipInfo stores the returned costs
 * and progress in currData, and setUI and updateMaterial draw them. rIntensifyEquip handles an
 * enhance result: it adds progress, raises the level on upgrade and asks for fresh info again.
 * initUI must run before any of these, because they all use the widgets and objData it creates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class IntensifyWindow : Window
{
    /// <summary>
    /// The equipment being enhanced; null until setEquipData is first called, and every send method
    /// and setUI dereference it.
    /// </summary>
    private EquipVO currEquip = null;
    /// <summary>
    /// Holds the last server values under the keys "process", "money", "copper", "costItem",
    /// "costCopperToGold" and "allGold". Only "process" is seeded (to 0) in initUI, so
    /// onOneBtnClick and updateMaterial expect rGetIntensifyEquipInfo to have filled the rest.
    /// </summary>
    private System.Collections.Hashtable currData = new System.Collections.Hashtable(); //当前数据接收缓存

    public PlayerEquipPanel equipPanel;
    /// <summary>
    /// The "1" node of the enhancement config, read in initUI; it holds "refine_result",
    /// "refine_attr_type" and "cost_perfect_item".
    /// </summary>
    private Dictionary<string, object> objData;

    private EquipImage currentEquip;
    private UILabel currProText;

    private UILabel nextProText;
    private EquipImage nextEquip;
    private ProgressBar expBar;
    private UILabel moneyCostLabel;  //消耗金额
    private UILabel materialText;  //消耗材料
    private CheckBox perfectBox;  //精华池
    private CheckBox autoUseBox;
    private Button oneBtn;
    private Button oneKeyBtn;
    private Button perfectBtn;  //精华池强化
    private MoneyLabel moneylabel;
    private MoneyLabel copperLabel;
    private groupSprite bgSprite;
    //强化成功特效
    private UIEffect moveEffect;
    private UIEffect getEffect;
    private UIEffect chenggongEffect;

    private UISprite rightArrow;
    private UILabel label;
    private UILabel perfectLabel;
    private ButtonList buttonList;
    private UILabel getMaterial;   //获取材料按钮

    /// <summary>
    /// Points to the most recently constructed window; it is assigned in the constructor and never
    /// cleared here.
    /// </summary>
    public static IntensifyWindow instance;

    /// <summary>
    /// True only when every item in the normal cost list is already owned in the required count;
    /// recomputed by updateMaterial.
    /// </summary>
    private bool isEnough1 = false;
    /// <summary>
    /// Same check for the perfect-pool material list taken from the config for the current level.
    /// </summary>
    private bool isEnough2 = false;
    /// <summary>
    /// Set when the enhance request goes through the confirmation popup, so sendIntensifyNoti
    /// reports autoUse as 1 even with the box unticked.
    /// </summary>
    private bool isClickNoMore = false;
    /// <summary>
    /// Id of the last entry in the normal cost list; OnTipsClick uses it for the acquire-source
    /// tip.
    /// </summary>
    private string materialId1;
    private string materialId2;
    /// <summary>
    /// True when the config lists a perfect-pool material for the current level; it gates whether
    /// the perfect button can replace the normal buttons.
    /// </summary>
    private bool needMaterial2;

    private UIEffect starEffect; //星级跟新特效

    public IntensifyWindow()
        : base()
    {
        instance = this;


    }

    protected override void OnStart()
    {
        isHaveModel = true;
        AppFacade.getInstance().RegisterMediator(new IntensifyMediator(this));
        initUI();
    }

    public override void destroy()
    {
        // Cleanup runs only while the window is shown; otherwise base.destroy is skipped as well.
        if (!isShow)
            return;

        if (equipPanel != null)
        {
            equipPanel.dispose();
            equipPanel = null;
        }
        if (starEffect != null) 
        {
            UnityEngine.Object.Destroy(starEffect.gameObject);
            starEffect = null;
        }
        if (currentEquip != null)
        {
            currentEquip.Clean();
            currentEquip = null;
        }
        if (nextEquip != null)
        {
            nextEquip.Clean();
            nextEquip = null;
        }
        if (label != null)
        {
            label.text = "";
            label = null;
        }

        // Effects are removed immediately and the pending timer callback is also dropped, so a
        // callback still scheduled from rIntensifyEquip cannot fire after the window is gone.
        RemoveEffect();
        FrameTimerManager.getInstance("default").remove(RemoveEffect);
        // Cancels the delayed guide check scheduled at the end of initUI, in case the window
        // closes within that 0.5 second delay.
        CancelInvoke("CheckNextNewBie");

        // The mediator registered in OnStart is removed before the base teardown, so no more
        // server replies reach this window.
        AppFacade.getInstance().RemoveMediator("IntensifyMediator");
        base.destroy();
    }

    protected void initUI()
    {
        setSize(1038, 598);
        gameObject.name = "equipintensify";
        //强化属性配置
        IntensifyUtil.getProString();

        // Without the config, no widgets are built and objData stays null.
        if (IntensifyConfig.getConfig() == null) {
            return;
        }

        objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as Dictionary<string, object>;
        // The maximum enhancement level is the length of the "refine_process" list. For example, a
        // list of 10 entries gives a max of 10, and levels 0 to 9 can still be enhanced.
        IntensifyConfig.intensifyMax = (JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1.refine_process") as List<object>).Count;

        bgSprite = UICreate.creategroupSprite(imageContain.gameObject, "defaultBoard3", 350, - 335, 614, 494, 1, 2, 32, 25, null);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;

        groupSprite bgSprite1 = UICreate.creategroupSprite(imageContain.gameObject, "defaultBaseboard1", 350, -335, 590, 472, 0, 2, 92, 50, null);
        bgSprite1.name = "bgSprite1";
        bgSprite1.depth = 0;

        rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 360, -190);
        rightArrow.SetDimensions(85, 63);
        rightArrow.name = "rightArrow";
        rightArrow.depth = 1;

        GameObject temp = new GameObject();
        currentEquip = temp.AddComponent<EquipImage>();
        temp.name = "currentEquip";
        temp.layer = this.content.layer;
        temp.transform.parent = this.content.transform;
        currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        currentEquip.setLocation(190, -137, 0);
        currentEquip.setPackImageDepth(3);
        currentEquip.showItemCount = false;

        starEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_zhuangBei_GoldStar", "effects/equipEffect"),605,-90);
        // The star effect gets a label and a 50x50 box collider so that it can receive clicks
        // through UIEventListener; clicking it shows the tip in OnStarClick.
        starEffect.gameObject.AddComponent<UILabel>().SetDimensions(10, 10);
        BoxCollider boxCollider = starEffect.gameObject.AddComponent<BoxCollider>();
        boxCollider.center = Vector3.zero;
        boxCollider.size = new Vector3(50, 50);
        UIEventListener listener = starEffect.gameObject.AddComponent<UIEventListener>();
        listener.onClick = OnStarClick;

        // The field label is reused. It first holds the "current" caption, and is then reassigned
        // to the "next" caption below, so destroy only clears the second caption.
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

        temp = new GameObject();
        temp.name = "nextEquip";
        nextEquip = temp.AddComponent<EquipImage>();
        temp.layer = this.content.layer;
        temp.transform.parent = this.content.transform;
        nextEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        nextEquip.setLocation(500, -137, 0);
        nextEquip.setPackImageDepth(2);
        nextEquip.showItemCount = false;

        perfectLabel = UICreate.createSpLabel(content, LanUtil.getValue(100576), 80, -295, 100, 30, 20);
        perfectLabel.depth = 3;
        perfectLabel.fontSize = 22;
        perfectLabel.name = "perfectLabel";
        perfectLabel.gameObject.SetActive(false);

        expBar = UICreate.createProgressBar(content);
        expBar.name = "expBar";
        expBar.setSize(320, 25);
        expBar.setLocation(200, -295);
        expBar.styleName = "ProgressBarGreen";
        expBar.setDepth(2);
        // Seeds the progress so that setUI can cast currData["process"] to int even before any
        // enhance result arrives.
        currData["process"] = 0;
        moneyCostLabel = UICreate.createLabel(content, LanUtil.getValue("100507"), 633, -432, 100, 30, 20);
        moneyCostLabel.name = "moneyCostLabel";
        moneyCostLabel.gameObject.SetActive(false);
        moneyCostLabel.pivot = UIWidget.Pivot.Right;
  
        materialText = UICreate.createSpLabel(content, "label", 0, 0, 100, 30, 20);
        materialText.name = "materialText";
        materialText.pivot = UIWidget.Pivot.Left;
       
        materialText.transform.localPosition = new Vector3(355, -330, 0);

        perfectBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        perfectBox.name = "perfectBox";
        perfectBox.setLocation(315, -360, 0);
        perfectBox.setText("");      
        perfectBox.onStateChange = OnPerfectBoxChange;
       

        autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        autoUseBox.name = "autoUseBox";
        autoUseBox.setLocation(85, -490, 0);
        autoUseBox.setText(LanUtil.getValue("100569"));
        autoUseBox.onStateChange = onBoxChange;
       

        moneylabel = UICreate.createMoneyLabel(content, 3, 360, -490, -0.01f);
        moneylabel.setDepth(1);

        copperLabel = UICreate.createMoneyLabel(content, 0, 310, -388, -0.01f);
        copperLabel.setDepth(1);

        getMaterial = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574), 545, -490, OnTipsClick, 100, 30, 20);
        getMaterial.name = "getMaterial";
        getMaterial.depth = 3;
       

        oneBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        oneBtn.setText(LanUtil.getValue("100508"));
        oneBtn.name = "oneBtn";
        oneBtn.setSize(125, 54);
        oneBtn.setLocation(205, -440, -10);
        oneBtn.setDepth(2);
        oneBtn.onClick = onOneBtnClick;

        oneKeyBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        oneKeyBtn.setText(LanUtil.getValue("100509"));
        oneKeyBtn.name = "oneKeyBtn";
        oneKeyBtn.setSize(125, 54);
        oneKeyBtn.setLocation(520, -440, -10);
        oneKeyBtn.setDepth(2);
        oneKeyBtn.onClick = onOneKeyBtnClick;

        //精华池强化
        perfectBtn = UICreate.createButton(content, LanUtil.getValue("100566"), 360, -440, 125, 54, 22);
        perfectBtn.name = "perfectBtn";
        perfectBtn.setDepth(2);
        perfectBtn.onClick = OnPerfectBtnBtnClick;
   
        temp = new GameObject();
        buttonList = temp.AddComponent<ButtonList>();
        temp.name = "ButtonList";
        temp.layer = this.content.layer;
        temp.transform.parent = this.content.transform;
        buttonList.setType(7, "equipintensify");
        // The newbie tab guide can only run after the button list has finished building its tabs,
        // so it is hooked to onCreateCompletely.
        buttonList.onCreateCompletely = CheckNewbie;
      

        temp = new GameObject();
        equipPanel = temp.AddComponent<PlayerEquipPanel>();
        temp.name = "PlayerequipPanel";
        equipPanel.showType = 1;
        PlayerEquipPanel.type = HandleType.Intensify;
        equipPanel.transform.parent = this.content.transform;
        equipPanel.transform.localPosition = new Vector3(680, -55, 0);

        // All cost and action widgets start hidden. setUI shows them only once equipment info has
        // arrived and the equipment is below the max level.
        expBar.gameObject.SetActive(false);
        moneyCostLabel.gameObject.SetActive(false);
        materialText.gameObject.SetActive(false);
        perfectBox.gameObject.SetActive(false);
        autoUseBox.gameObject.SetActive(false);
        moneylabel.gameObject.SetActive(false);
        copperLabel.gameObject.SetActive(false);
        oneBtn.gameObject.SetActive(false);
        oneKeyBtn.gameObject.SetActive(false);
        perfectBtn.gameObject.SetActive(false);

        //初始化时选中默认装备
        for (int i = 1; i <= 12; i++)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(i) && PlayerEquipBase.selectIndex == -1)
            {
                setEquipData(PlayerInfoUtil.equipList[i]);
                break;
            }
        }
        // The second guide step is delayed 0.5 seconds, giving the default selection above time to
        // set currEquip.
        Invoke("CheckNextNewBie",0.5f);
      
    }

    private void OnStarClick(GameObject go)
    {
        TipsPanel.getInstance().ShowWindow( LanUtil.getValue("108152"), "",450 ,250 , 22,-330,120);
    }

    /// <summary>
    /// 装备清晰池样式切换
    /// </summary>
    private void OnPerfectBoxChange(bool state)
    {
        // The perfect button replaces the two normal buttons only when the box is ticked and the
        // current level actually needs a perfect material. Any other combination restores the
        // normal pair.
        if (state && needMaterial2)
        {
            oneBtn.gameObject.SetActive(false);
            oneKeyBtn.gameObject.SetActive(false);
            perfectBtn.gameObject.SetActive(true);
        }
        else
        {
            oneBtn.gameObject.SetActive(true);
            oneKeyBtn.gameObject.SetActive(true);
            perfectBtn.gameObject.SetActive(false);
        }
    }

    private void CheckNewbie()
    {
        // Points the guide at this window's tab only when some guide is running that is not the
        // enhancement guide itself.
        if (NewBieUtil.IsGuiding() && !NewBieUtil.IsGuiding("equipintensify"))
        { //找分页
            NewBieUtil.ShowGuiding(buttonList.GetTab(NewBieUtil.curGuideFun));
        }
    }

    private void OnTipsClick(GameObject go)
    {
        string des = "";
        // With no cost list loaded yet, the tip opens with empty text.
        if (!string.IsNullOrEmpty(materialId1))
            des = MoreUtil.getVoById(materialId1).outputDes;
        TipsPanel.getInstance().ShowWindow(des, "",170, 150, 22, 20, -40);
    }
    /// <summary>
    /// Copies the server fields into currData under this window's own key names, then redraws
    /// everything. The data must be a Hashtable; a different type makes datas null and the first
    /// lookup throws.
    /// </summary>
    public void rGetIntensifyEquipInfo(object data)
    {
        System.Collections.Hashtable datas = data as System.Collections.Hashtable;
        currData["process"] = datas["intensifyValue"];
        currData["money"] = datas["costGold"];
        currData["copper"] = datas["costCopper"];
        currData["costItem"] = datas["costItem"];
        currData["costCopperToGold"] = datas["costCopperToGold"];
        currData["allGold"] = datas["allGold"];

        setUI();
    }
    public void setEquipData(object body)
    {
        // body must be an EquipVO; the part number then selects both the "refine_result" entry and
        // the attribute list (part - 1), so parts start at 1.
        currEquip = body as EquipVO;
        int part = currEquip.part;
        int arrLength = (JsonUtil.getMiniObject(objData, "refine_result") as List<object>).Count;
        for (int index = 0; index < arrLength; index++)
        {
            // Only the first "refine_result" entry whose equip_part matches is used; if none
            // matches, the old attribute texts stay on screen.
            if (JsonUtil.getInt(objData, "refine_result." + index + ".equip_part") == part)
            {
                currProText.text = "[1e0f00]";
                nextProText.text = "[1e0f00]";

                Dictionary<string, object> dataWeight = JsonUtil.getMiniObject(objData, "refine_result." + index) as Dictionary<string, object>;
                List<string> arr = IntensifyUtil.intensifyProArray[part - 1];
                for (int j = 0; j < arr.Count; j++)
                {
                    string currValue = "";
                    string nextValue = "";
                    int minValue ;
                    // A level's values sit at index level - 1, so level 0 shows 0. For example, at
                    // level 3 the current values come from index 2, and the next-level preview
                    // comes from index 3.
                    if(currEquip.intensifyLevel != 0)
                        minValue =  JsonUtil.getInt(dataWeight, arr[j] + "." + (currEquip.intensifyLevel - 1) + ".0");
                    else
                        minValue = 0;
                    int maxValue  ;
                    if (currEquip.intensifyLevel != 0)
                        maxValue = JsonUtil.getInt(dataWeight, arr[j] + "." + (currEquip.intensifyLevel - 1) + ".1");
                    else
                        maxValue = 0;

                    // refine_attr_type chooses the format. Type 1 shows the first value, type 2
                    // the second value as a percent, and type 3 both values joined by "+" with a
                    // percent sign.
                    switch (JsonUtil.getInt(objData, "refine_attr_type"))
                    {
                        case 1:
                            currValue = minValue.ToString();
                            if (currEquip.intensifyLevel < IntensifyConfig.intensifyMax)
                                nextValue += LanUtil.StringProfile("[00FF00]", JsonUtil.getInt(dataWeight, arr[j] + "." + (currEquip.intensifyLevel) + ".0").ToString(), "[-]");
                            break;
                        case 2:
                            currValue = LanUtil.StringProfile(maxValue.ToString(), "%");
                            if (currEquip.intensifyLevel < IntensifyConfig.intensifyMax)
                                nextValue += (LanUtil.StringProfile("[00FF00]",JsonUtil.getInt(dataWeight,arr[j] + "." + (currEquip.intensifyLevel) + ".1").ToString(),"%[-]"));
                            break;
                        case 3:
                            currValue = minValue.ToString() + "+" + maxValue.ToString() + "%";
                            if (currEquip.intensifyLevel < IntensifyConfig.intensifyMax)
                                nextValue += LanUtil.StringProfile(JsonUtil.getInt(dataWeight, arr[j] + "." + currEquip.intensifyLevel + ".0").ToString(),"+",JsonUtil.getInt(dataWeight, arr[j] + "." + currEquip.intensifyLevel + ".1").ToString() ,"%");
                            break;
                    }

                    currProText.text += LanUtil.StringProfile(IntensifyUtil.switchProStringToName(arr[j]), "：", currValue,"\n");
                    // At max level, the localized text 100577 is added once for every attribute in
                    // place of a next value.
                    if (currEquip.intensifyLevel < IntensifyConfig.intensifyMax)
                        nextProText.text += LanUtil.StringProfile(IntensifyUtil.switchProStringToName(arr[j]),"：",nextValue,"\n");
                    else {
                        nextProText.text += LanUtil.getValue(100577);
                    }
                }
                currProText.text = currProText.text;  //触发UILabel的SetActive(true),否则现实有问题
                nextProText.text = nextProText.text;  //触发UILabel的SetActive(true),否则现实有问题
                break;
            }
        }
        // After the texts are rebuilt, the server is asked for this equipment's progress and
        // costs; the identity is id, packType and index.
        System.Collections.Hashtable datas = new System.Collections.Hashtable();
        datas.Add("id", currEquip.id);
        datas.Add("packType", currEquip.packType);
        datas.Add("index", currEquip.index);
        AppFacade.getInstance().SendNotification("sGetIntensifyEquipInfo", datas);
    }

    private void CheckNextNewBie() 
    {
        if (NewBieUtil.IsGuiding("equipintensify"))
        {
            // If the enhancement guide is active but no equipment was selected, an alert is shown
            // and the guide ends; otherwise the guide points at the single-enhance button.
            if (currEquip == null)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(107655));
                NewBieUtil.GuideOver();
            }
            else
            { //强化1次
                NewBieUtil.callBack = () =>
                {
                    TaskPanel.instance.startDelay(2);
                    NewBieUtil.GuideOver();
                };
                NewBieUtil.ShowGuiding(oneBtn, NewBieUtil.GuideCloseWindow);
            }
        }
    }

	public void rIntensifyEquip(object data)
	{
		System.Collections.Hashtable acceptData = data as System.Collections.Hashtable;
		// The result is applied only if it matches the equipment currently shown, compared by pack
		// type and slot index; otherwise just an alert appears.
		if((int)acceptData["packType"] != currEquip.packType || (int)acceptData["index"] != currEquip.index )
		{
			OperateAlert.getInstance().show(LanUtil.getValue(100580));
		}else
		{
			// Progress accumulates. For example, stored 40 plus a returned intensifyValue of 25
			// gives 65, which setUI shows as "65%".
			currData["process"] = (int)acceptData["intensifyValue"] + (int)currData["process"];
			if((int)acceptData["isUpgrade"] == 1)
			{
				// On an upgrade, progress restarts at 0, the level is raised by one on currEquip
				// itself, and the attribute texts are rebuilt for the new level.
				currData["process"] = 0;
                EquipVO data1 = currEquip;
                data1.intensifyLevel = currEquip.intensifyLevel + 1;
                setEquipData(data1);

                // Old effects are removed first so that repeated upgrades do not stack copies. The
                // new ones are removed by the timer callback added below.
                RemoveEffect();
                moveEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_qiangHua_move", "effects/equipEffect"), 360, -295);
                moveEffect.transform.localScale = new Vector3(1,1,1);
                getEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_qiangHuaGet", "effects/equipEffect"), 500, -137);
                chenggongEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_qiangHua_chenggongZITI", "effects/equipEffect"), 357, -240);

				FrameTimerManager.getInstance("default").add(110,1,RemoveEffect);
			}
			System.Collections.Hashtable datas = new System.Collections.Hashtable();
			datas.Add("id",currEquip.id);
			datas.Add("packType",currEquip.packType);
			datas.Add("index",currEquip.index);
			// Requests fresh info for both outcomes of a matching result, so the costs redraw
			// through rGetIntensifyEquipInfo; the side panel is refreshed as well.
			AppFacade.getInstance().SendNotification("sGetIntensifyEquipInfo",datas);
			equipPanel.RefreshData();
		}
	}

    /// <summary>
    ///  特效回收
    /// </summary>
    private void RemoveEffect()
    {
        // Each effect is destroyed and nulled on its own check, so this is harmless when called
        // again by destroy or by the timer after the effects are already gone.
        if (getEffect != null)
        {
            UnityEngine.Object.Destroy(getEffect.gameObject);
            getEffect = null;
        }

        if (moveEffect != null) 
        {
            UnityEngine.Object.Destroy(moveEffect.gameObject);
            moveEffect = null;
        }

        if (chenggongEffect != null) 
        {
            UnityEngine.Object.Destroy(chenggongEffect.gameObject);
            chenggongEffect = null;
        }
    }

    /// <summary>
    /// 数据统一刷新
    /// </summary>
    private void setUI()
	{
        // Both cells are emptied before they are refilled at the end, so their display is set
        // again even when the same equipment is shown.
        oneBtn.enable = true;
        currentEquip.Value = null;
        nextEquip.Value = null;

        // At or above the max level, every cost and action widget is hidden; only the two
        // equipment cells and the attribute texts stay.
        if (currEquip.intensifyLevel >= IntensifyConfig.intensifyMax)
		{
			expBar.gameObject.SetActive(false);
			moneyCostLabel.gameObject.SetActive(false);
			materialText.gameObject.SetActive(false);
			autoUseBox.gameObject.SetActive(false);
			moneylabel.gameObject.SetActive(false);
			copperLabel.gameObject.SetActive(false);
			oneBtn.gameObject.SetActive(false);
			oneKeyBtn.gameObject.SetActive(false);
            nextEquip.gameObject.SetActive(true);
            perfectLabel.gameObject.SetActive(false);
            perfectBtn.gameObject.SetActive(false);
            perfectBox.gameObject.SetActive(false);  
		}
		else
		{
			expBar.gameObject.SetActive(true);
			materialText.gameObject.SetActive(true);
			autoUseBox.gameObject.SetActive(true);
			moneylabel.gameObject.SetActive(autoUseBox.Selected);
			copperLabel.gameObject.SetActive(true);
			oneBtn.gameObject.SetActive(true);
			oneKeyBtn.gameObject.SetActive(true);
            nextEquip.gameObject.SetActive(true);
            perfectLabel.gameObject.SetActive(true);
            List<string> arr = IntensifyUtil.intensifyProArray[currEquip.part - 1];
            bool bool_tmp = false;
            // Restores the auto-use tick that onBoxChange saved in the shared tipsDic2, so the
            // choice persists across reopenings.
            if (NoMoreTipsWindow.tipsDic2.TryGetValue("intensifyEquip", out bool_tmp))
            {
                autoUseBox.Selected = bool_tmp;
            }
            // The bar is a percentage with a fixed max of 100. The value is set before the max.
            expBar.setValue((int)currData["process"]);
            expBar.setText(((int)currData["process"]).ToString() + "%");
            expBar.setMax(100);
            updateMaterial();
        }

        currentEquip.Value = currEquip;
        currentEquip.cellType = 12;
        EquipVO data = new EquipVO();
        data = data.getInstanceEquipVo(data, currEquip.id.ToString());
        // The preview level is capped at the max. For example, with a max of 10, a current level
        // of 9 previews 10, and a current level of 10 also previews 10.
        data.intensifyLevel = (currEquip.intensifyLevel + 1 > IntensifyConfig.intensifyMax) ? IntensifyConfig.intensifyMax : currEquip.intensifyLevel + 1;
        // The preview keeps the current equipment's wash, jewels, special jewel, super info, luck
        // and bind state, so only the enhancement level differs between the two cells.
        data.washInfo = currEquip.washInfo;
        data.jewel_list = currEquip.jewel_list;
        data.specialJewel = currEquip.specialJewel;
        data.superInfo = currEquip.superInfo;
        data.luckValue = currEquip.luckValue;
        nextEquip.cellType = 12;
        data.bind = currEquip.bind;
        nextEquip.Value = data;
    }

    public void updateMaterial()
    {
        if (currData == null) return;

        materialText.text = "[1e0f00]";
        // costItem must be a List of Hashtable, each holding "id" and "count". If it is missing,
        // the text keeps only its colour prefix, and the perfect-pool box and the money labels are
        // not updated.
        List<System.Collections.Hashtable> costItem = currData["costItem"] as List<System.Collections.Hashtable>;
        if (costItem == null)
        {
            return;
        }

        isEnough1 = true;
        int len = costItem.Count;

        materialText.text += LanUtil.getValue(100505);

        // Each cost entry appends its own material string; materialId1 ends up holding the id of
        // the last entry.
        for (int i = 0; i < len; i++)
        {
            materialId1 = costItem[i]["id"].ToString();
            materialText.text += ToolUtil.makeMaterialString(materialId1, (int)costItem[i]["count"], materialText);
            if (!ToolUtil.isEnoughMaterial(materialId1, (int)costItem[i]["count"]))
            {
                isEnough1 = false;
            }
        }

        //剩余来获取精华池强化书所需信息
        isEnough2 = true;
        // The perfect-pool cost is read from the config list at the current level's index. An
        // empty list hides the checkbox and forces the normal buttons through OnPerfectBoxChange.
        List<object> costItem1 = JsonUtil.getMiniObject(objData, "cost_perfect_item." + (currEquip.intensifyLevel)) as List<object>;
        perfectBox.gameObject.SetActive(costItem1.Count != 0);

        needMaterial2 = costItem1.Count != 0;
        OnPerfectBoxChange(perfectBox.Selected);

        for (int i = 0; i < costItem1.Count; i++)
        {
            materialId2 = JsonUtil.getInt(costItem1, "0.0").ToString();
            perfectBox.setText(ToolUtil.makeMaterialString(materialId2, JsonUtil.getInt(costItem1, "0.1"), perfectBox.label));
            if (!ToolUtil.isEnoughMaterial(materialId2, JsonUtil.getInt(costItem1, "0.1")))
            {
                isEnough2 = false;
            }
        }

        // The gold label uses money type 3 and the copper label type 4, both taken from the values
        // stored by rGetIntensifyEquipInfo.
        moneylabel.setText(MoneyConfig.makeMoneyString((int)currData["money"], 3));
        copperLabel.setText(MoneyConfig.makeMoneyString((int)currData["copper"], 4));
    }
    private void onBoxChange(bool state)
    {
        // The tick is saved under the same "intensifyEquip" key that setUI and onOneBtnClick read,
        // and the gold cost label is shown only while auto-use is ticked.
        NoMoreTipsWindow.tipsDic2["intensifyEquip"] = autoUseBox.Selected;
        moneylabel.gameObject.SetActive(autoUseBox.Selected);
    }

    private void onOneBtnClick(GameObject gameObject)
    {
        // Throws if no info reply has filled "allGold" yet, because the cast needs an int.
        int allGold = (int)currData["allGold"];
        // When auto-use is off and materials are short, the request goes out only through the
        // popup, and only if allGold is non-zero and no saved true value exists for the key. With
        // auto-use on or materials sufficient, it is sent at once.
        if (!autoUseBox.Selected && !isEnough1)
        {
            if (allGold != 0)
            {
                bool bool_tmp = true;
                if (!NoMoreTipsWindow.tipsDic2.TryGetValue("intensifyEquip", out bool_tmp) || !bool_tmp)
                {
                    isClickNoMore = true;
                    NoMoreTipsWindow.boxShow = false;
                    NoMoreTipsWindow.showPopup("intensifyEquip", string.Format(LanUtil.getValue("100521"), allGold, MoneyConfig.MONEY_TYPE_ARR[3]), sendIntensifyNoti, null, LanUtil.getValue("100522"), LanUtil.getValue(105494));
                }
            }
        }
        else
        {
            isClickNoMore = false;
            sendIntensifyNoti();
        }
    }
    private void onOneKeyBtnClick(GameObject gameObject)
    {
        // Clicks closer than 0.5 seconds apart are ignored. MainWinUtil.lastClickTime is a shared
        // static, so a recent click handled elsewhere can also block this one.
        if (UnityEngine.Time.realtimeSinceStartup - MainWinUtil.lastClickTime > 0.5f) {
            MainWinUtil.lastClickTime = UnityEngine.Time.realtimeSinceStartup;
            sendOneKeyIntensifyNoti();
        }
    }
    private void sendIntensifyNoti()
    {
        System.Collections.Hashtable datas = new System.Collections.Hashtable();
        datas.Add("id", currEquip.id);
        datas.Add("packType", currEquip.packType);
        datas.Add("index", currEquip.index);
        // autoUse is sent as 1 when the box is ticked or when the request came through the
        // confirmation popup (isClickNoMore).
        datas.Add("autoUse", Convert.ToInt32(autoUseBox.Selected || isClickNoMore)); //必须放在后面，否则勾不上
        datas.Add("onekey", 0);
        datas.Add("usePerfect", 0);
        AppFacade.getInstance().SendNotification("sIntensifyEquip", datas);

    }
    /// <summary>
    /// Differs from sendIntensifyNoti only in sending onekey as 1 and in ignoring isClickNoMore.
    /// </summary>
    private void sendOneKeyIntensifyNoti()
    {
        System.Collections.Hashtable datas = new System.Collections.Hashtable();
        datas.Add("id", currEquip.id);
        datas.Add("packType", currEquip.packType);
        datas.Add("index", currEquip.index);
        datas.Add("autoUse", Convert.ToInt32(autoUseBox.Selected));
        datas.Add("onekey", 1);
        datas.Add("usePerfect", 0);
        AppFacade.getInstance().SendNotification("sIntensifyEquip", datas);
    }



    /// <summary>
    /// 强化
    /// </summary>
    /// <param name="go"></param>
    private void OnPerfectBtnBtnClick(GameObject go)
    {
        // Sends the same request with usePerfect set to 1. No material check is done here; this
        // button is only visible when OnPerfectBoxChange allows it.
        System.Collections.Hashtable datas = new System.Collections.Hashtable();
        datas.Add("id", currEquip.id);
        datas.Add("packType", currEquip.packType);
        datas.Add("index", currEquip.index);
        datas.Add("autoUse", Convert.ToInt32(autoUseBox.Selected));
        datas.Add("onekey", 0);
        datas.Add("usePerfect", 1);
        AppFacade.getInstance().SendNotification("sIntensifyEquip", datas);
    }
}
