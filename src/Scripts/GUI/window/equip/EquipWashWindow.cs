/*
 * Drives an equipment wash screen that re-rolls an item's attributes. initUI lays out the
 * equipment panel, a luck bar, the material cost, per-slot lock buttons and two attribute columns,
 * then asks for wash info on the first washable equipped item. Results come back as Hashtables
 * through setEquipData, rWashEquip and rWashSave. These refresh currPro (attributes on the item),
 * washPro (the unsaved wash result), the luck bar and the button states. Lock choices are kept
 * both in lockList and in the static EquipWashConfig.lockStatus, which initUI fills and destroy
 * clears. updateMaterial recomputes the material need and gold cost after every change.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
public class EquipWashWindow : Window
{
    /// <summary>
    /// One-based numbers of the locked attribute slots. It is rebuilt from the lock buttons on each
    /// toggle, sent with wash and save requests, and its count sets how much lock material is
    /// needed.
    /// </summary>
    private List<int> lockList = new List<int>();
	private EquipWashMediator mediator;
    /// <summary>
    /// Entry "5" of IntensifyConfig. It supplies color, lucky_value, cost_item, cost_lock and rule.
    /// </summary>
    private Dictionary<string, object> objData; 
    public PlayerEquipPanel equipPanel;       
    private groupSprite bgSprite;
    private EquipImage currentEquip;        
    private UISprite rightArrow;
    private ProgressBar expBar;
    private UILabel materialLabel;
    private CheckBox autoUseBox;
    /// <summary>
    /// True once the luck value reaches EquipWashConfig.batchValue. A wash then skips the purple
    /// and material checks and sends is_special = 1, and the batch button is disabled.
    /// </summary>
    private bool is_special = false;
    private UILabel getMaterial;
    private UILabel ruleLabel;
    private GameObject washProObj;
    private List<UILabel> washProList = null;
    private GameObject currProObj;
    private List<UILabel> currProList = null;
    private Button washBtn;
    private Button saveBtn;
    private Button volumeWashBtn;
    /// <summary>
    /// Set by updateMaterial. It is false when either the wash material or the lock material is
    /// short, and it decides whether checkMaterial offers to buy.
    /// </summary>
    private bool isEnough = false;
    private MoneyLabel moneylabel;
    private GameObject lockObj;
    private List<CustomInlayButton> lockArr = null;
    private CustomInlayButton lockbtn;
    private ButtonList buttonList;
    private EquipVO currentVo;
    private Hashtable currData;
    /// <summary>
    /// currPro holds the attributes the item has now. washPro holds the latest wash result that has
    /// not been saved. checkPurple and onSaveClick read both.
    /// </summary>
    private ProtoEquipPolishStruct currPro = null;
    private ProtoEquipPolishStruct washPro = null;
    /// <summary>
    /// Item ids shown by the "getMaterial" tip. materialId2 is set only after at least one slot has
    /// been locked.
    /// </summary>
    private string materialId1;
    private string materialId2;
    private UIEffect specialEffect;

    /// <summary>
    /// itemRest is the shortfall of the last material checked. itemCost is the gold total for every
    /// shortfall, shown in moneylabel.
    /// </summary>
    private int itemRest;
    private int itemCost;

    protected override void OnStart()
	{
		// The slot lists are created before initUI because its per-slot loop appends to them.
		this.mediator = new EquipWashMediator(this);
		AppFacade.getInstance().RegisterMediator(this.mediator);
        washProList = new List<UILabel>();
        currProList = new List<UILabel>();
        lockArr = new List<CustomInlayButton>();
        this.initUI();
    }
    protected void initUI()
    {
        setSize(1038, 598);
        gameObject.name = "equipwash";
        // Without the config, initUI stops here. objData, the buttons and the slot lists stay
        // unset, and the other methods use them without a null check.
        if (null == IntensifyConfig.getConfig())
        {
            DebugManager.LogWarning("装备属性配置还没加载!");
            return;
        }
        this.objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(),"5") as Dictionary<string, object>;
        // color is the lowest item color that can be washed (see isCanWash). lucky_value is the
        // luck cap, used as the bar maximum and as the threshold for is_special.
        EquipWashConfig.color = JsonUtil.getInt(objData, "color");
        EquipWashConfig.batchValue = JsonUtil.getInt(objData, "lucky_value");
        
        //背景框
        bgSprite = UICreate.creategroupSprite(imageContain.gameObject, "defaultBoard3", 350, -335, 614, 494, 1, 2, 32, 25);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;

        groupSprite bgSprite1 = UICreate.creategroupSprite(imageContain.gameObject, "defaultBaseboard1", 350, -335, 590, 472, 0, 2, 92, 50);
        bgSprite1.name = "bgSprite1";
        bgSprite1.depth = 0;

        //玩家装备面板    
        GameObject obg = new GameObject();
        this.equipPanel = obg.AddComponent<PlayerEquipPanel>();
        this.equipPanel.name = "PlayerequipPanel";
        this.equipPanel.showType = 1;
        // type is static, so wash mode applies to PlayerEquipPanel as a class, not only to this
        // instance.
        PlayerEquipPanel.type = HandleType.Wash;
        this.equipPanel.transform.parent = content.transform;
        this.equipPanel.transform.localPosition = new Vector3(680, -55, 0);
        
        obg = new GameObject();
        this.currentEquip = obg.AddComponent<EquipImage>();
        obg.name = "currentEquip";
        obg.transform.parent = content.transform;
        this.currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        this.currentEquip.setLocation(350, -105, 0);
        this.currentEquip.cellType = 12;
        this.currentEquip.setPackImageDepth(3);
        this.currentEquip.showItemCount = false;

        rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 350, -260);
        rightArrow.SetDimensions(85, 63);
        rightArrow.name = "rightArrow";
        rightArrow.depth = 1;

        expBar = UICreate.createProgressBar(content);
        expBar.name = "expBar";
        expBar.setSize(316, 30);
        expBar.setLocation(200, -345);
        expBar.styleName = "ProgressBarGreen";
        expBar.setDepth(2);
        expBar.setMax(EquipWashConfig.batchValue);
        expBar.setValue(0);

        materialLabel = UICreate.createLabel(content, "", 0, 0, 100, 30);
        materialLabel.name = "materialText";
        materialLabel.fontSize = 22;
        materialLabel.pivot = UIWidget.Pivot.Center;
        materialLabel.transform.localPosition = new Vector3(350, -380, 0);

        autoUseBox = UICreate.createCheckBox(content, "checkbox",0,0);
        autoUseBox.name = "autoUseBox";
        autoUseBox.setLocation(175, -425);
        autoUseBox.setText(LanUtil.getValue(100575));
        // Toggling the checkbox records the auto-buy choice and shows or hides the gold cost.
        autoUseBox.onStateChange = onBoxState;

        moneylabel = UICreate.createMoneyLabel(content, 3, 410, -425 , -0.01f);
        moneylabel.setLabelColor(Color.white);
        moneylabel.setDepth(1);
        // 如何获取
        this.getMaterial = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574), 555, -490, OnTipsClick);
        this.getMaterial.name = "getMaterial";
        this.getMaterial.depth = 3;

        //升级规则
        this.ruleLabel = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100582), 65, -490, OnTipsClick);
        this.ruleLabel.name = "ruleLabel";
        this.ruleLabel.depth = 3;

        //注灵按钮
        this.washBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        this.washBtn.setText(LanUtil.getValue("100533"));
        this.washBtn.name = "washBtn";
        this.washBtn.setSize(104, 52);
        this.washBtn.setLocation(220, -475, -10);
        this.washBtn.setDepth(1);
        this.washBtn.onClick = onWashClick;
        // The action buttons stay disabled until setEquipData receives a nonzero item id.
        this.washBtn.enable = false;

        this.saveBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        this.saveBtn.setText(LanUtil.getValue("100535"));
        this.saveBtn.name = "saveBtn";
        this.saveBtn.setSize(104, 52);
        this.saveBtn.setLocation(355, -475, -10);
        this.saveBtn.setDepth(1);
        this.saveBtn.onClick = onSaveClick;
        this.saveBtn.enable = false;

        this.volumeWashBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        this.volumeWashBtn.setText(LanUtil.getValue("100536"));
        this.volumeWashBtn.name = "volumeWashBtn";
        this.volumeWashBtn.setSize(104, 52);
        this.volumeWashBtn.setLocation(485, -475, -10);
        this.volumeWashBtn.setDepth(1);
        this.volumeWashBtn.onClick = onVolumeClick;
        this.volumeWashBtn.enable = false;

        this.lockObj = UICreate.createGameObject(content, -10, 0, 0);
        this.lockObj.name = "lockObj";

        this.currProObj = UICreate.createGameObject(content, -365, 0, 0);
        this.currProObj.name = "currProObj";

        this.washProObj = UICreate.createGameObject(content, 280,0,0);
        this.washProObj.name = "washProObj";

        UISprite bg4 = UICreate.createUISprite(content, "defaultBoard4", 184, -226);
        bg4.SetDimensions(204, 188);

        UISprite bg6 = UICreate.createUISprite(content, "defaultBoard4", 512, -226);
        bg6.SetDimensions(204, 188);

        bg4.depth = bg6.depth = 1;

        UILabel obj;
        UISprite bg;
        int i = 0;
        // Each pass builds one slot: a lock button, a wash-result label and a current-value label,
        // each label with its own background. Rows step 32 px for locks and 33 px for labels; for
        // slot i = 2 the lock sits at y -224 and the labels at y -226.
        for (; i < EquipWashConfig.totalPro; i++)
        {
            this.lockbtn = UICreate.createCustomInlayButton(this.lockObj, "lockbtn" + (i + 1), "unlock", "lock", "",0,0,null,"commonEquip");
            this.lockbtn.onClick = onLockCheck;
            this.lockbtn.onPress = OnLockPress;
            this.lockbtn.setLocation(108, -160 - i * 32, -10f);
            this.lockbtn.setSize(26, 24);
            this.lockbtn.isChangeState = true;
            this.lockbtn.setEnable(true);
            this.lockbtn.setDepth(2);
            lockArr.Add(lockbtn);
            // One lockStatus entry is added per slot. Because the list is static, destroy clears
            // it so the next window starts with exactly totalPro entries.
            EquipWashConfig.lockStatus.Add(false);

            obj = UICreate.createLabel(washProObj, "", 150,  -160 - i * 33, 100, 30);
            obj.name = "washProText" + (i + 1);
            obj.depth = 3;
            washProList.Add(obj);

            bg = UICreate.createUISprite(obj.gameObject, "defaultBaseboard5", 80, 0);
            bg.SetDimensions(176, 28);
            bg.name = "washProBg" + (i + 1);
            bg.depth = 2;

            // With currProObj at x -365, current values end up at x 120 inside content. With
            // washProObj at x 280, wash results land at x 430.
            obj = UICreate.createLabel(currProObj, "", 485, - 160 - i * 33, 100, 30);
            obj.name = "currProText" + (i + 1);
            obj.depth = 3;
            currProList.Add(obj);


            bg = UICreate.createUISprite(obj.gameObject, "defaultBaseboard5", 72, 0);
            bg.SetDimensions(160, 28);
            bg.name = "currProBg" + (i + 1);
            bg.depth = 2;
        }    
        


        obg = new GameObject();
        buttonList = obg.AddComponent<ButtonList>();
        obg.name = "ButtonList";
        obg.layer = content.layer;
        obg.transform.parent = content.transform;
        this.buttonList.setType(7, "equipwash");

        // Equipment slots 1 to 12 are scanned in order. Only the first item whose color passes
        // isCanWash is requested (is_batch 0); break stops after that one request.
        for (int j = 1; j <= 12; ++j)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(j))
            {
                if (isCanWash(PlayerInfoUtil.equipList[j]))
                {
                    Hashtable ht = new Hashtable();
                    ht["is_batch"] = 0;
                    ht["item"] = PlayerInfoUtil.equipList[j];
                    AppFacade.getInstance().SendNotification("sEquipWashInfo", ht);
                    break;
                }
            }
        }

        // The guide check runs after a short delay. destroy cancels it if the window closes first.
        Invoke("checkNewBie", 0.5f);

    }
    public static bool isCanWash(EquipVO vo)
    {
        return vo.color >= EquipWashConfig.color;
    }
    public void setEquipData(object body)
    {
        Hashtable temp = body as Hashtable;
        // The id is mapped to an equipment slot. If that slot is empty, currentVo keeps its
        // previous value, and the lines below use it as is.
        int type = ToolUtil.getEquipsPart(temp["id"].ToString());
        if (PlayerInfoUtil.equipList.ContainsKey(type))
        {
            currentVo = PlayerInfoUtil.equipList[type];
        }
        currentEquip.Value = currentVo;
        washBtn.enable = Convert.ToInt32(temp["id"]) != 0;
        saveBtn.enable = false;
        volumeWashBtn.enable = Convert.ToInt32(temp["id"]) != 0;
        expBar.setMax(EquipWashConfig.batchValue);
        expBar.setValue(Convert.ToInt32(temp["luckValue"]));
        expBar.setText(Convert.ToInt32(temp["luckValue"]) + "/" + EquipWashConfig.batchValue);
        // For example, with batchValue 100 and luckValue 100 the next wash is the special one, and
        // the button text switches accordingly.
        is_special = Convert.ToInt32(temp["luckValue"]) >= EquipWashConfig.batchValue;
        // The old effect is removed first, so at most one special effect exists at a time.
        if (specialEffect != null)
        {
            Destroy(specialEffect.gameObject);
            specialEffect = null;
        }
        if (is_special)
        {
            volumeWashBtn.enable = false;
            washBtn.setText(LanUtil.getValue(100534));
            specialEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_xiLian", "effects/equipEffect"), 357.5f, -345);
        }
        else
        {
            volumeWashBtn.enable = true;
            washBtn.setText(LanUtil.getValue(100533));
        }
        currPro = null;
        washPro = null;
        // An item of color c shows c - 1 slots. Color 4 gives washNum 3, so slots 0 to 2 are
        // visible and the rest are hidden and blanked.
        EquipWashConfig.washNum = currentVo.color - 1;
        int i = 0;
        for (; i < EquipWashConfig.totalPro; i++)
        {
            lockArr[i].gameObject.SetActive(i <= EquipWashConfig.washNum - 1);
            washProList[i].gameObject.SetActive(i <= EquipWashConfig.washNum - 1);
            currProList[i].gameObject.SetActive(i <= EquipWashConfig.washNum - 1);
            currProList[i].text = "";
            washProList[i].text = "";
            lockArr[i].Selected = false;

            // A single-wash reply (is_batch 0) clears every lock. A batch reply keeps lockList and
            // lockStatus as they were.
            if (Convert.ToInt32(temp["is_batch"]) == 0) // 区分单次注灵
            {
                lockList.Clear();
                EquipWashConfig.lockStatus[i] = false;
            }
        }
        List<ProtoEquipPolishStruct> attList = temp["info"] as List<ProtoEquipPolishStruct>;
        if (null != attList)
        { 
            // Only a one-element info list is read as the current attributes. Entries with zero
            // color or zero value leave their label blank.
            if (attList.Count == 1)  // 当前属性
            {
                currPro = attList[0];

                i = 0;
                for (; i < EquipWashConfig.totalPro; i++)
                {
                    // 将属性分组，确保不越界
                    if (i > EquipWashConfig.washNum - 1) continue;

                    if (i >= attList[0].equip_polish_info.Count) continue;
                    ProtoEquipPolishAttrInfo att = attList[0].equip_polish_info[i];
                    if (att.color != 0 && att.cur_value != 0)
                    {
                        currProList[i].color = ToolUtil.getPropsColor(att.color);
                        currProList[i].text = IntensifyUtil.switchProStringToName(att.attr_type) + ": +" + att.cur_value;
                    }
                }
            }
        }
        
        // For batch replies, currPro is rebuilt from the cached currWashInfo, so checkPurple and
        // onSaveClick compare against what the item holds.
        if (currentVo.washInfo != null)
        {
            if (Convert.ToInt32(temp["is_batch"]) == 1)
            {
                currPro = new ProtoEquipPolishStruct();
                i = 0;
                for (; i < currentVo.washInfo.currWashInfo.Count; i++)
                {
                    if (i > EquipWashConfig.washNum - 1) continue;

                    ProtoEquipPolishAttrInfo attrInfo = new ProtoEquipPolishAttrInfo();
                    attrInfo.color = currentVo.washInfo.currWashInfo[i].color;
                    attrInfo.attr_type = currentVo.washInfo.currWashInfo[i].attribute_type;
                    attrInfo.cur_value = currentVo.washInfo.currWashInfo[i].currPro;
                    attrInfo.lock_index = currentVo.washInfo.currWashInfo[i].index;
                    attrInfo.max_value = currentVo.washInfo.currWashInfo[i].maxPro;
                    currPro.equip_polish_info.Add(attrInfo);
                    if (currentVo.washInfo.currWashInfo[i].currPro > 0)
                    {
                        currProList[i].color = ToolUtil.getPropsColor(
                            currentVo.washInfo.currWashInfo[i].color);
                        currProList[i].text = IntensifyUtil.switchProStringToName(currentVo.washInfo.currWashInfo[i].attribute_type) + ": +" + currentVo.washInfo.currWashInfo[i].currPro;
                    }
                }
            }
        }
        // The open batch window gets the same item, attribute list and luck so both windows agree.
        if (EquipVolumeWashWindow.instance != null && EquipVolumeWashWindow.getInstance().isShow)
        {
            int currLuck = Convert.ToInt32(temp["luckValue"]);

            Hashtable ht = new Hashtable();
            ht.Add("item", currentVo);
            ht.Add("washPro", attList);
            ht.Add("luckValue", currLuck);
            EquipVolumeWashWindow.getInstance().setData(ht);
        }

        // For each visible slot, a washed item sends washlockNoti (once per slot) and an unwashed
        // item greys out that slot's lock.
        for (i = 0; i < EquipWashConfig.washNum; i++)
        {
            if (this.currentVo.isWashed())
            {
                AppFacade.getInstance().SendNotification("washlockNoti");
            }
            else
            {
                lockArr[i].showDisableState();
            }
        }

        // washPro is rebuilt from singleWashInfo. Any entry with a nonzero color and value means a
        // result is pending, which enables Save.
        washPro = new ProtoEquipPolishStruct();
        i = 0;
        for (; currentVo.washInfo != null && i < currentVo.washInfo.singleWashInfo.Count; i++)
        {
            EquipWashGroupVO groupVO = currentVo.washInfo.singleWashInfo[i];
            ProtoEquipPolishAttrInfo attrInfo = new ProtoEquipPolishAttrInfo();

            if (groupVO.color != 0 && groupVO.currPro != 0)
            {
                saveBtn.enable = true;
                attrInfo.color = groupVO.color;
                attrInfo.attr_type = groupVO.attribute_type;
                attrInfo.cur_value = groupVO.currPro;
                attrInfo.max_value = groupVO.maxPro;
                washProList[i].color = ToolUtil.getPropsColor(groupVO.color);
                washProList[i].text = IntensifyUtil.switchProStringToName(groupVO.attribute_type) + ": +" + groupVO.currPro;
                washPro.equip_polish_info.Add(attrInfo);
            }
        }
        // Costs are recomputed last, after the locks have been cleared or kept above.
        updateMaterial();
    }

    private void checkNewBie()
    {
        // During the tutorial, missing material or a missing item ends the guide early. Otherwise
        // curGuideStep is read and then incremented. Step 0 highlights Wash and calls checkNewBie
        // again as its callback. Step 1 highlights Save and ends the guide when the window closes.
        if (NewBieUtil.IsGuiding())
        {
            if(!isEnough)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(110383));
                NewBieUtil.callBack = () =>
                {
                    TaskPanel.instance.startDelay(2f);
                    NewBieUtil.GuideOver();
                };
                NewBieUtil.GuideCloseWindow();
                return;
            }

            if (currentVo == null)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(107655));
                NewBieUtil.callBack = () =>
                {
                    TaskPanel.instance.startDelay(2f);
                    NewBieUtil.GuideOver();
                };
                NewBieUtil.GuideCloseWindow();
                return;
            }
            switch (NewBieUtil.curGuideStep++)
            {
                case 0:
                    NewBieUtil.ShowGuiding(washBtn, checkNewBie, 1, 0.01f);
                    break;

                case 1:
                    NewBieUtil.callBack = () =>
                    {
                        TaskPanel.instance.startDelay(2f);
                        NewBieUtil.GuideOver();
                    };
                    NewBieUtil.ShowGuiding(saveBtn, NewBieUtil.GuideCloseWindow, 1, 0.5f);
                    break;
            }
        }
    }

    void OnTipsClick(GameObject go)
    {
        string desStr = "";
        // The window is chosen by the GameObject names set in initUI. The material tip adds the
        // lock material's text only when materialId2 is set.
        switch (go.name)
        {
            case "getMaterial":
                desStr = MoreUtil.getVoById(materialId1).outputDes;
                if (!string.IsNullOrEmpty(materialId2)) desStr += "\n" + MoreUtil.getVoById(materialId2).outputDes;
                TipsPanel.getInstance().ShowWindow(desStr, "", 190, 160, 22, 20, -40);              
                break;
            case "ruleLabel":
                desStr = JsonUtil.getString(objData, "rule");
                TipsPanel.getInstance().ShowWindow(desStr, LanUtil.getValue(107406), 380, 300, 20);    
                break;
        }
    }

    void checkMaterial()
    {
        // The purchase prompt appears only when auto-buy is off and material is short. With no
        // "washEquip" entry, or a false one, the player confirms in a popup before SendWashMsg. In
        // every other case the request goes out at once. isClickNoMore is true on both
        // short-material paths, so is_auto_buy becomes 1 there. When the material is enough, it
        // follows the checkbox alone.
        if (!autoUseBox.Selected && !isEnough)
        {
            bool showbool = true;
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("washEquip", out showbool) || showbool == false)
            {
                isClickNoMore = true;
                string tempStr = string.Format(LanUtil.getValue("100521"), itemCost,MoneyConfig.MONEY_TYPE_ARR[3]);
                NoMoreTipsWindow.boxShow = false;
                NoMoreTipsWindow.showPopup("washEquip", tempStr, SendWashMsg, null, LanUtil.getValue("100522"));  
            }
            else
            {
                isClickNoMore = true;
                SendWashMsg();
            }
        }
        else
        {
            isClickNoMore = false;
            SendWashMsg();
        }
    }

    public void updateMaterial()
    {
        if (this.currentVo == null)
            return;
        this.materialLabel.text = "";
        int num = 0;
        itemCost = 0;
        string needMaterialId = "";
        materialLabel.text += (LanUtil.getValue(100661) + "：");

        // The cost entry is indexed by how far the item's color is above the wash threshold;
        // threshold 4 and item color 5 read "cost_item.1". Element 0 is the material id and
        // element 1 is the count.
        var objArray = JsonUtil.getMiniObject(this.objData, "cost_item." + (currentVo.color - EquipWashConfig.color)) as List<object>;
        needMaterialId = JsonUtil.getInt(objArray, "0").ToString();
        num = JsonUtil.getInt(objArray, "1");

        PackInfoVO vo = PackListUtil.getInstance().getDragInfoVO(needMaterialId);
        materialId1 = needMaterialId;
        // For example, needing 3 and holding 1 gives itemRest 2, adding 2 × goldPrice to itemCost.
        if (vo.counts >= num)
        {
            isEnough = true;
            itemRest = 0;
        }
        else
        {
            isEnough = false;
            itemRest = num - vo.counts;
        }
        itemCost += itemRest * MoreUtil.getVoById(needMaterialId).goldPrice;
        materialLabel.text += ToolUtil.makeMaterialString(needMaterialId, num, materialLabel, 2,true) + "  ";
             

        // Each locked slot costs one cost_lock item. Here isEnough is only ever lowered, never
        // raised. Afterwards itemRest holds the lock shortfall, not the wash one.
        if (this.lockList.Count > 0)
        {
            num = 0;
            needMaterialId = JsonUtil.getInt(objData, "cost_lock").ToString();
            vo = PackListUtil.getInstance().getDragInfoVO(needMaterialId);
            num = this.lockList.Count;
            materialId2 = needMaterialId;
            if (vo.counts >= num)
            {
                itemRest = 0;
            }
            else
            {
                isEnough = false;
                itemRest = num - vo.counts;
            }
            itemCost += itemRest * MoreUtil.getVoById(needMaterialId).goldPrice;
            this.materialLabel.text += ToolUtil.makeMaterialString(needMaterialId, num, this.materialLabel, 2,true);
        }
        moneylabel.setText(MoneyConfig.makeMoneyString(itemCost,3,true));
    }
    
    /// <summary>
    /// Button states and lockList are restored from the static lockStatus, numbering slots from 1
    /// as everywhere else.
    /// </summary>
    public void refreshLock()
    {
        lockList = new List<int>();
        for (int i = 0; i < lockArr.Count; i++)
        {
            lockArr[i].Selected = EquipWashConfig.lockStatus[i];
            if (lockArr[i].Selected)
            {
                lockList.Add(i + 1);
                lockArr[i].showClickState();
            }
            else
            {
                lockArr[i].showNormalState();
            }
        }
    }

    private void onLockCheck(GameObject gameObject)
    {
        // At most washNum - 1 slots may be locked, so at least one slot is always rolled. With
        // washNum 3 and two locks already set, a third selection is reverted and an alert names
        // the limit. The button's Selected value is read as the state after this click.
        if (lockList.Count >= EquipWashConfig.washNum - 1)
        {
            CustomInlayButton btn = gameObject.GetComponent<CustomInlayButton>();
            if (btn.Selected)
                OperateAlert.getInstance().show(string.Format(LanUtil.getValue("100540"), EquipWashConfig.washNum - 1));

            btn.showNormalState();
            btn.Selected = false;
        }
        // lockList and lockStatus are rebuilt from the buttons. Costs and other listeners are then
        // updated.
        lockList = new List<int>();
        for (int i = 0; i < lockArr.Count; i++)
        {
            EquipWashConfig.lockStatus[i] = lockArr[i].Selected;
            if (lockArr[i].Selected)
            {
                lockList.Add(i + 1);
            }
        }
        updateMaterial();
        AppFacade.getInstance().SendNotification("washlockNoti");
    }

    private void OnLockPress(GameObject go, bool state)
    {
        CustomInlayButton btn = go.GetComponent<CustomInlayButton>();
        btn.Selected = btn.Selected;
    }

    private void onBoxState(bool state)
    {
        // The choice is stored under "washEquip", which checkMaterial reads, and the gold label is
        // shown only while auto-buy is on.
        NoMoreTipsWindow.tipsDic2["washEquip"] = autoUseBox.Selected;
        this.moneylabel.gameObject.SetActive(autoUseBox.Selected);
    }
    /// <summary>
    /// Set by checkMaterial just before SendWashMsg. It turns on is_auto_buy when the player took
    /// the short-material path.
    /// </summary>
    bool isClickNoMore;

    private void SendWashMsg()
	{
        Hashtable temp = new Hashtable();
        // Requests from this window always send is_batch 0. The current lockList goes with the
        // request so locked slots keep their values.
        temp.Add("id", int.Parse(currentVo.id));
        temp.Add("type", currentVo.packType);
        temp.Add("index", currentVo.index);
        temp.Add("is_special", Convert.ToInt32(is_special));
        temp.Add("is_batch", 0);
        temp.Add("is_auto_buy", Convert.ToInt32(autoUseBox.Selected || isClickNoMore));
        temp.Add("lockList",lockList);
        AppFacade.getInstance().SendNotification("sEquipWash", temp);
	}

    private void onWashClick(GameObject gameObject)
    {
        // Clicks within 0.3 s of the last one are ignored. The timestamp lives in MainWinUtil, so
        // it is shared with other windows that use it.
        if (Time.realtimeSinceStartup - MainWinUtil.lastClickTime <= 0.3f)
        {
            return;
        }
        MainWinUtil.lastClickTime = Time.realtimeSinceStartup;
        
        // A special wash skips both checks. Otherwise, if checkPurple finds a high-color result
        // that would change, the player confirms before checkMaterial runs.
        if (is_special)
            SendWashMsg();
        else if (checkPurple())
        {
            MyAlert.getInstance().showWindow(LanUtil.getValue("100539"), checkMaterial, LanUtil.getValue(100595), null, 0, false, 24, 478, 277); 
        }
        else
            checkMaterial();
    }

    internal void rWashEquip(object body)
    {
        currData = body as Hashtable;
        int luckValue = 0;
        // The result is applied only when it belongs to the shown item. updateMaterial runs in
        // every case.
        if (currentVo.id == currData["id"].ToString())
        {
            luckValue = Convert.ToInt32(currData["luck_num"]);
            expBar.setValue(luckValue);
            expBar.setText(luckValue.ToString() + "/" + EquipWashConfig.batchValue);
            is_special = luckValue >= EquipWashConfig.batchValue;
            if (specialEffect != null)
            {
                Destroy(specialEffect.gameObject);
                specialEffect = null;
            }
            if (is_special)
            {
                volumeWashBtn.enable = false;
                washBtn.setText(LanUtil.getValue(100534));
                specialEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_xiLian", "effects/equipEffect"), 357.5f, -345);
            }
            else
            {
                volumeWashBtn.enable = true;
                washBtn.setText(LanUtil.getValue(100533));
            }

            // 属性处理
            List<ProtoEquipPolishStruct> washList = currData["washResult"] as List<ProtoEquipPolishStruct>;
            // Only a one-element washResult becomes washPro. Labels past the slot count are
            // skipped, and entries with zero color or value leave their previous label text.
            int count = washList.Count;
            if (count == 1)
            {
                saveBtn.enable = true;
                washPro = washList[0];
                int len = washPro.equip_polish_info.Count;
                for (int i = 0; i < len; i++)
                {
                    // 将属性分组，确保不越界
                    if (i > washProList.Count - 1) continue;

                    ProtoEquipPolishAttrInfo attrInfo = washPro.equip_polish_info[i];
                    if (attrInfo.color != 0 && attrInfo.cur_value != 0)
                    {
                        washProList[i].color = ToolUtil.getPropsColor(attrInfo.color);
                        washProList[i].text = IntensifyUtil.switchProStringToName(attrInfo.attr_type) + ": +" + attrInfo.cur_value;
                    }
                }
            }

            // The batch window gets the new results with currPro null, meaning the current
            // attributes did not change.
            if (EquipVolumeWashWindow.instance != null && EquipVolumeWashWindow.getInstance().isShow)
            {
                Hashtable ht = new Hashtable();
                ht.Add("item", currentVo);
                ht.Add("currPro", null);
                ht.Add("washPro", washList);
                ht.Add("luckValue", luckValue);
                EquipVolumeWashWindow.getInstance().setData(ht);
            }
        }
        updateMaterial();
    }

    /// <summary>
    /// 如果是紫色，并且，属性值改变，弹出对话框
    /// </summary>
    /// <returns></returns>
    private bool checkPurple()
    {
        // Colors 4 and up count as high. When currPro exists, a slot counts only if its value
        // differs from the current one, e.g. wash color 4 value 50 against current 30 returns
        // true. Without currPro, any high-color slot counts. Only the first washNum slots are
        // checked.
        bool isPurple = false;
        if (washPro != null)
        {
            if (currPro != null)
            {
                for (int i = 0; i < EquipWashConfig.washNum; i++)
                {
                    // 将属性分组，确保不越界
                    if (i > washPro.equip_polish_info.Count - 1) continue;

                    if (washPro.equip_polish_info[i].color >= 4
                        && washPro.equip_polish_info[i].cur_value != currPro.equip_polish_info[i].cur_value)
                    {
                        isPurple = true;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < EquipWashConfig.washNum; i++)
                {
                    // 将属性分组，确保不越界
                    if (i > washPro.equip_polish_info.Count - 1) continue;

                    if (washPro.equip_polish_info[i].color >= 4)
                    {
                        isPurple = true;
                        break;
                    }
                }
            }
        }

        return isPurple;
    }

	private void onSaveClick(GameObject gameObject)
	{
        if (currPro != null)
        {
            // Saving warns once if any unlocked current attribute has a color above 3. Confirming
            // the warning runs sendSaveMsg.
            for (int i = 0; i < EquipWashConfig.washNum; i++)
            {
                if (i > currPro.equip_polish_info.Count - 1 || i > EquipWashConfig.lockStatus.Count - 1) continue;
                if (!EquipWashConfig.lockStatus[i] && currPro.equip_polish_info[i].color > 3)
                {
                    MyAlert.getInstance().showWindow(LanUtil.getValue(100596), sendSaveMsg, "", null, 0, false, 24, 478, 277); 
                    return;
                }
            }
        }
        sendSaveMsg();
	}

    private void sendSaveMsg()
    {
        Hashtable temp = new Hashtable();
        temp.Add("id", int.Parse(currentVo.id));
        // This message uses the key packIndex for the bag index, while SendWashMsg uses index.
        temp.Add("packIndex", currentVo.index);
        temp.Add("type", currentVo.packType);
        temp.Add("is_batch", 0);
        temp.Add("lockList", lockList);
        AppFacade.getInstance().SendNotification("sEquipWashSave", temp);
    }

    internal void rWashSave(object body)
    {
        Hashtable temp = body as Hashtable;
        // Replies for other items are ignored. Otherwise the wash column is blanked and the saved
        // info becomes currPro.
        if (currentVo.id == temp["id"].ToString())
        {
            saveBtn.enable = false;
            int i = 0;
            for (; i < washProList.Count; i++)
            {
                washProList[i].text = "";
            }
            currPro = temp["info"] as ProtoEquipPolishStruct;
            int count = currPro.equip_polish_info.Count;
            i = 0;
            for (; i < count; i++)
            {
                currProList[i].color = ToolUtil.getPropsColor(currPro.equip_polish_info[i].color);
                currProList[i].text = IntensifyUtil.switchProStringToName(currPro.equip_polish_info[i].attr_type) + ": +" + currPro.equip_polish_info[i].cur_value;
            }
                // The cached currWashInfo is rewritten, so a later batch setEquipData shows the
                // saved values.
                currentVo.washInfo.currWashInfo = new List<EquipWashGroupVO>();
                i = 0;
                for (; i < count; i++)
                {
                    EquipWashGroupVO vo = new EquipWashGroupVO();
                    vo.attribute_type = currPro.equip_polish_info[i].attr_type;
                    vo.color = currPro.equip_polish_info[i].color;
                    vo.currPro = currPro.equip_polish_info[i].cur_value;
                    vo.maxPro = currPro.equip_polish_info[i].max_value;
                    currentVo.washInfo.currWashInfo.Add(vo);
                }

            equipPanel.RefreshData();

            if (EquipVolumeWashWindow.instance != null && EquipVolumeWashWindow.getInstance().isShow)
            {
                // Luck comes from the last rWashEquip reply, or 0 if none has arrived yet.
                int luckValue = currData != null ? Convert.ToInt32(currData["luck_num"]) : 0;
                Hashtable ht = new Hashtable();
                ht.Add("item", currentVo);
                ht.Add("currPro", currPro);
                ht.Add("washPro", null);
                ht.Add("luckValue", luckValue);
                EquipVolumeWashWindow.getInstance().setData(ht);
            }
            // With washPro cleared, checkPurple returns false until the next wash result arrives.
            washPro = null;
            AppFacade.getInstance().SendNotification("washlockNoti");
        }
    }

	private void onVolumeClick(GameObject gameObject)
	{
        // The batch window opens first. The info request carries is_batch 1, so setEquipData keeps
        // the current locks when it answers.
        EquipVolumeWashWindow.getInstance().showWindow();
        Hashtable ht = new Hashtable();
        ht["is_batch"] = 1;
        ht["item"] = currentVo;
        AppFacade.getInstance().SendNotification("sEquipWashInfo", ht);
    }

    public override void destroy()
	{
        if (lockArr != null && lockArr.Count > 0)
        {
            DestoryUtil.disposeCustomButton(lockArr);
        }
        // The static lock list is cleared, the atlas is released, the delayed guide check is
        // cancelled and the batch window is closed. The mediator is then unregistered and any
        // special effect is removed before the base teardown.
        EquipWashConfig.lockStatus.Clear();
        LoadManager.getInstance().removeResource(
        UrlManager.ModelPath("commonEquip", "uiatlas"));
        base.CancelInvoke("checkNewBie");
        if (EquipVolumeWashWindow.instance != null&&EquipVolumeWashWindow.getInstance().isShow)
            EquipVolumeWashWindow.instance.destroy();
        AppFacade.getInstance().RemoveMediator(this.mediator.MediatorName);

        if (specialEffect != null)
        {
            Destroy(specialEffect.gameObject);
            specialEffect = null;
        }
        base.destroy();
    }
}
