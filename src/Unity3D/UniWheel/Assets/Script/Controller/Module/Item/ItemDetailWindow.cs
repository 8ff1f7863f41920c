/*
 * Shows a popup with details and action buttons for one inventory, shop, auction, mall or
 * warehouse item. setData stores the item and a numeric window type, then after a short delay
 * setUI builds the buttons for that type and a detail tooltip chosen by the item's class or type
 * code. setBGsize sizes the background, stacks the buttons beside it and starts any active newbie
 * guide on them. Nearly every button handler either sends an AppFacade notification or opens
 * another window, and most then close this popup through destroy. destroy also stops the pet egg
 * drag polling, unregisters the mediator, closes any compare window and settles the guide state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Item detail popup; a new instance is built per item, with mediator registration done in OnStart
/// and undone in destroy.
/// </summary>
public class ItemDetailWindow : Window
{
    /// <summary>
    /// Width and height passed to setSize by most button builders; several builders use a literal
    /// width of 120 instead of the first entry.
    /// </summary>
    private int[] buttonSize = new int[]{ 125, 54};
    /// <summary>
    /// Used only as the upper wrap bound of rotationY in UpdateFrame, not as a height.
    /// </summary>
    private const int containMAXHeight = 360;
    /// <summary>
    /// Stays -1 until setData. It picks the button set in createButtons, the branch in
    /// onPutInClick, onTakeOutClick and onFlauntClick, and whether createDetail opens a compare
    /// window (type 0 only).
    /// </summary>
    private int windowType = -1;
    private const int width = 350;
    /// <summary>
    /// Starts at 100 for initUI; setBGsize replaces it with the requested height plus 10.
    /// </summary>
    private int height = 100;
    private List<string> containChildsName = new List<string>();
    /// <summary>
    /// Buttons for the current item in creation order; setBtnLocation stacks them in this order,
    /// and createButtons destroys and replaces them all on each rebuild.
    /// </summary>
    private List<Button> btnArr = new List<Button>();
    public int depth = 0;

    /// <summary>
    /// Created and registered in OnStart and removed by name in destroy, so destroy relies on
    /// OnStart having run.
    /// </summary>
    ItemDetailMediator mediator;
    #region button
    Button onUse, onForge, onCompound, onEquip, onEquipOff, onDrop, onResolve,
    onFlaunt, onWriteMail, onShopSale, onShopBuy, onShopBuyback, onAuctionSale, onAuctionBuy,
    onAuctionGetBack, onAuctionContinue, onMallBuy, onMallGift, onShopFaction, onFashion, onDiscountBuy, onZhaoCaiJinBaoBtn, onTopWar;
    UIPanel uiPanel;
    Button buyVIPBtn;
    Button onFashionVIPShowBtn;
    Button onInlayBtn, onPutIn, onTakeOut, onChengBug;
    Button onAskForGain; //副本仓库申请
    Button onChooseSkill;   //宠物技能选择
    #endregion
    /// <summary>
    /// Set only by setData and read by every button builder and click handler; it is never null
    /// once setUI runs, because setData ignores null.
    /// </summary>
    ToolVO _data;
    /// <summary>
    /// One tooltip component per item kind; createDetail fills whichever one matches _data.
    /// </summary>
    NormalItem itemTooltip;
    EquipItem equipTooltip;
    GiftPackitem giftTooltip;
    PetEggItem eggTooltip;
    FashionItem fashionTooltip;
    MountEquipItem mountEquip;
    /// <summary>
    /// Hides the window and its close button, so it can only be closed by a click on the parent
    /// object or by an action button. The content gets its own UIPanel layered above the parent.
    /// </summary>
    protected override void OnStart()
    {
        z = -600;
        this.gameObject.name = "itemDetail";
        btnClose.gameObject.SetActive(false);
        initUI();
        getParent().GetComponent<UIPanel>().depth = PopupUtil.getNewDepth();
        content.name = "itemDetail";
        UIPanel up = content.AddComponent<UIPanel>();
        up.depth = getParentDepth() + 3;	// 左右两列1, 2, 文字3， 按钮4

        // Click-outside closing is only wired when the window has a parent; without one, only the
        // buttons can close it.
        if (this.gameObject.transform.parent!=null)
        {
            listener = UIEventListener.Get(this.gameObject.transform.parent.gameObject);
            listener.onClick = onClick;
        }
        mediator = new ItemDetailMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        updateReaderQ(3450);
    }
    /// <summary>
    /// Runs the base late-start step and moves the panel to z = -150.
    /// </summary>
    protected void setWinPanelDepth()
    {
        base.OnLaterStart();
        setPanelLocation(new Vector3(0, 0, -150));
    }

    private UIEventListener listener;
    /// <summary>
    /// Detaches itself before acting so a repeated click on the parent cannot call destroy twice,
    /// and only destroys while the window is shown.
    /// </summary>
    void onClick(GameObject go)
    {
        listener.onClick = null;
        if (isShow)
        {
            destroy();
        }
    }

    protected BoxCollider boxCollider;
    Touch tTouch;
    RaycastHit hit;
    bool hitPlayer = false;
    float newx;
    /// <summary>
    /// Per-frame handler while registered through petEggOnPress; it reads only the first touch.
    /// Began raycasts for the detail object. While that hit holds, Moved turns the egg model by 10
    /// units per frame in which the finger moves, and Ended releases the hold.
    /// </summary>
    void UpdateFrame()
    {
        if (Input.touchCount > 0)
        {
            tTouch = Input.GetTouch(0);
            if (tTouch.phase == TouchPhase.Began)
            {
                RayControl();
            }
            else if (hitPlayer && tTouch.phase == TouchPhase.Moved)
            {
                //旋转代码
                newx = tTouch.deltaPosition.x;
                // A leftward drag adds 10 and a rightward drag subtracts 10; the finger's speed
                // does not affect the step.
                if (newx < 0)
                {
                    rotationY += 10;
                    // Wraps past the bound: 355 + 10 = 365 > 360 becomes 0, while exactly 360 is
                    // kept.
                    if (rotationY > containMAXHeight)
                    {
                        rotationY = 0;
                    }
                }
                else if (newx > 0)
                {
                    rotationY -= 10;
                    // Wraps the other way: 5 - 10 = -5 becomes 360.
                    if (rotationY < 0)
                    {
                        rotationY = containMAXHeight;
                    }
                }

                
                // The rotation is applied to the pet egg tooltip's model, the only tooltip whose
                // press registers this handler.
                GameObject mainObj = eggTooltip.itemModel;
                mainObj.transform.localEulerAngles = new Vector3(0, rotationY, 0);
            }
            else if (hitPlayer && tTouch.phase == TouchPhase.Ended)
            {
                hitPlayer = false;
            }
        }
    }
    /// <summary>
    /// Starts at 180 and is kept between drags for the life of this window.
    /// </summary>
    private int rotationY = 180;
    /// <summary>
    /// Name a raycast hit must match to start a drag; createDetail sets it to the tooltip object's
    /// name and removeDetail clears it.
    /// </summary>
    private string targetName = "";
    /// <summary>
    /// Casts from the UI camera through Input.mousePosition for up to 100 units. If the ray hits
    /// nothing, hitPlayer keeps its previous value; it is only updated when something is hit.
    /// </summary>
    void RayControl()
    {
        if (UICamera.mainCamera != null)
        {
            Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.collider != null && hit.collider.gameObject.name == targetName)
                {
                    hitPlayer = true;
                }
                else
                {
                    hitPlayer = false;
                }
            }
        }
    }
    /// <summary>
    /// The press flag is ignored, so both press and release register UpdateFrame. The immediate
    /// call lets the touch that caused the press be raycast in this frame.
    /// </summary>
    private void petEggOnPress(GameObject go, bool press)
    {
        FrameTimerManager.getInstance().add(0, 0, UpdateFrame);
        UpdateFrame();
    }
    /// <summary>
    /// A click ends polling; destroy also removes the handler in case no click arrives.
    /// </summary>
    private void petEggOnclick(GameObject go)
    {
        FrameTimerManager.getInstance().remove(UpdateFrame);
    }

    // 设置窗口的层级
    public void setDepth(int d)
    {
        // Stores the depth even when no panel is assigned, and applies it to uiPanel only if one
        // exists.
        this.depth = d;
        if (this.uiPanel != null)
            this.uiPanel.depth = d;
    }

    /// <summary>
    /// Polling is stopped first so the frame timer cannot call UpdateFrame on a destroyed tooltip.
    /// </summary>
    public override void destroy()
    {
        FrameTimerManager.getInstance().remove(UpdateFrame);
        base.destroy();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        if (CompareWindow.instance != null)
            CompareWindow.instance.destroy();
        // During a guide: with a callback and exactly one popup open, the guide's close step runs;
        // with no callback, the guide ends; with a callback and more popups open, nothing is done
        // here.
        if (NewBieUtil.IsGuiding())
        {
            if (NewBieUtil.callBack != null && PopupUtil.openNum == 1)
                NewBieUtil.GuideCloseWindow();
            else if (NewBieUtil.callBack == null)
                NewBieUtil.GuideOver();
        }
        // Cleared on every close so the next popup does not show guide hints for this item.
        NewBieUtil.curGuideThingID = null;
    }
    #region COMMON
    /// <summary>
    /// Keeps the window inactive until setUI has built its content, at the fixed width of 350 and
    /// the initial height.
    /// </summary>
    protected void initUI()
    {
        this.gameObject.SetActive(false);
        setSize(ItemDetailWindow.width, height);
        setBGStyle("cellbg1");
        this.gameObject.name = "itemDetail";
    }

    /// <summary>
    /// A null item is ignored and leaves any earlier state untouched.
    /// </summary>
    public void setData(int type, ToolVO data)
    {
        if (data == null)
        {
            return;
        }
        _data = data;
        windowType = type;


        // Delays the build by 0.1 seconds through the string-based Invoke, so the method must keep
        // the name setUI.
        Invoke("setUI", 0.1f);
    }
    private void setUI()
    {
        // Buttons are built before the detail view, and the window is shown only after both exist.
        createButtons();
        createDetail();

        gameObject.SetActive(true);
    }
    // 设置新手引导
    private void checkNewBie()
    {
        // 是否有引导，如果有引导，则显示引导小手
        if (NewBieUtil.curGuideThingID != null)
        {
            INewBieButton ibutton = null;
            if (onUse != null)
            {
                ibutton = onUse;
                // For this guide step the callback records the next guide function before the hint
                // shows; otherwise the use button is guided with no callback set here.
                if (NewBieUtil.IsGuiding("201201016"))
                {
                    NewBieUtil.callBack = delegate() 
                    { 
                        NewBieUtil.curGuideFun = "201201016";
                    };
                    NewBieUtil.ShowGuiding(ibutton, null, 1);
                }
                else
                {
                    NewBieUtil.ShowGuiding(ibutton,null,1);
                }
            }
            else if (onEquip != null)
            {
                ibutton = onEquip;
                NewBieUtil.ShowGuiding(ibutton, null,1);
            }
            else if (onTakeOut != null)
            {
                ibutton = onTakeOut;
                // The take-out guide's callback opens the Treasure menu, starts the task panel
                // delay and ends the guide; the close-window step is passed as the hint's own
                // action.
                NewBieUtil.callBack = delegate()
                {
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Treasure", 0, 2));
                    TaskPanel.instance.startDelay(2);
                    NewBieUtil.GuideOver();
                };
                NewBieUtil.ShowGuiding(ibutton, NewBieUtil.GuideCloseWindow, 1);
            }
            if (ibutton == null)
                DebugManager.LogError("button is null, tell kzm");
        }
    }
    #endregion
    #region DETAIL
    /// <summary>
    /// Picks the tooltip by checking, in order, equipment (fashion id prefix, mount equipment,
    /// other), type code 3002, type code 3003, then PropsVO or KeepsakeVO. Data matching none of
    /// these gets no detail view.
    /// </summary>
    private void createDetail()
    {
        removeDetail();
        if ( _data is EquipVO)
        {
            // Integer division keeps the leading digits: an id of 103012345 gives 103012345 /
            // 1000000 = 103 and selects the fashion view.
            if (Convert.ToInt32((_data as EquipVO).id) / 1000000 == 103)
            {
                // removeDetail does not handle fashionTooltip, so any earlier one is destroyed
                // here before a new one is made.
                if (fashionTooltip != null)
                {
                    GameObject.Destroy(fashionTooltip.gameObject);
                    fashionTooltip = null;
                }
                GameObject fashionobj = new GameObject();
                fashionTooltip = fashionobj.AddComponent<FashionItem>();
                fashionTooltip.transform.parent = this.transform;
                fashionTooltip.transform.localPosition = new Vector3(0, 0, 0);
                fashionTooltip.name = "FashionItem";
                fashionTooltip.transform.localScale = new Vector3(1, 1, 1);
                fashionTooltip.setDatas(_data, this);
                // A 200 by 180 trigger collider centred at (120, -270) gives the raycast in
                // RayControl something to hit; the egg and mount views use the same box.
                boxCollider = NGUITools.AddWidgetCollider(fashionobj);
                boxCollider.center = new Vector3(120, -270, -10);
                boxCollider.isTrigger = true;
                boxCollider.size = new Vector3(200, 180, 0);
            }
            else if (ToolUtil.isMountEquip((_data as EquipVO).id))
            {
                GameObject mountObj = new GameObject();
                mountEquip = mountObj.AddComponent<MountEquipItem>();
                mountEquip.transform.parent = this.transform;
                // The mount view sits at z = -100, further forward than the equipment and item
                // views at -0.1.
                mountEquip.transform.localPosition = new Vector3(0, 0, -100);
                mountEquip.transform.localScale = Vector3.one;
                mountEquip.name = "mountEquip";
                mountEquip.setDatas(_data, this);
                boxCollider = NGUITools.AddWidgetCollider(mountObj);
                boxCollider.center = new Vector3(120, -270, -10);
                boxCollider.isTrigger = true;
                boxCollider.size = new Vector3(200, 180, 0);
                // Must equal the name set on mountEquip above, or RayControl never reports a hit.
                targetName = "mountEquip";
                int mountPart = MountEquipUtil.getPart(_data.id);
                // Only from the bag view (type 0) and only when a mount item is worn in the same
                // part, a compare window shows the worn one.
                if (windowType == 0 && MountEquipUtil.mountEquipDic.ContainsKey(mountPart))
                    createCompare(MountEquipUtil.mountEquipDic[mountPart]);
            }
            else
            {
                GameObject equipobj = new GameObject();
                equipTooltip = equipobj.AddComponent<EquipItem>();
                equipobj.transform.parent = this.transform;
                equipobj.transform.localPosition = new Vector3(0, 0, -0.1f);
                equipTooltip.name = "EquipItem";
                equipTooltip.transform.localScale = new Vector3(1, 1, 1);
                equipTooltip.setDatas(_data, this);
                // In the bag view, the worn equipment in the same part is shown alongside for
                // comparison; no compare window opens if that part is empty.
                if (windowType == 0 && PlayerInfoUtil.equipList.ContainsKey((_data as EquipVO).part))
                    createCompare(PlayerInfoUtil.equipList[(_data as EquipVO).part]);
            }
        }
        else if (_data.type == 3002)
        {
            GameObject petEggobj = new GameObject();
            eggTooltip = petEggobj.AddComponent<PetEggItem>();
            eggTooltip.transform.parent = this.transform;
            eggTooltip.transform.localPosition = new Vector3(0, 0, -50);
            eggTooltip.name = "PetEggItem";
            eggTooltip.transform.localScale = new Vector3(1, 1, 1);
            eggTooltip.setDatas(_data, this);
            // Only the egg view moves the whole window, to -w / 2 and h / 2 + 10 at z = -10.
            this.setLocation(-w / 2, h / 2 + 10, -10f);

            boxCollider = NGUITools.AddWidgetCollider(petEggobj);
            boxCollider.center = new Vector3(120, -270, -10);
            boxCollider.isTrigger = true;
            boxCollider.size = new Vector3(200, 180, 0);
            // Must equal the egg object's name set above for the drag to start.
            targetName = "PetEggItem";

            // Press starts per-frame drag tracking and click stops it; no other view gets these
            // handlers.
            UIEventListener petListener = petEggobj.AddComponent<UIEventListener>();
            petListener.onPress = petEggOnPress;
            petListener.onClick = petEggOnclick;
        }
        else if (_data.type == 3003)
        {
            GameObject gptobj = new GameObject();
            giftTooltip = gptobj.AddComponent<GiftPackitem>();
            giftTooltip.transform.parent = this.transform;
			giftTooltip.transform.localPosition = new Vector3(0,0,-0.1f);
			giftTooltip.name = "GiftPackitem";
			giftTooltip.transform.localScale = new Vector3(1, 1, 1);
			giftTooltip.setDatas(_data, this);
        }
        else if ( _data is PropsVO || _data is KeepsakeVO)
        {
            GameObject itemobj = new GameObject();
            itemTooltip = itemobj.AddComponent<NormalItem>();
            itemobj.transform.parent = this.transform;
            itemobj.transform.localPosition = new Vector3(0, 0, -0.1f);
            itemTooltip.name = "NormalItem";
            itemTooltip.transform.localScale = new Vector3(1, 1, 1);
            itemTooltip.setDatas(_data, this);
        }
    }
    // 背包里的装备:旁边对比身上同部位的装备
    private void createCompare(EquipVO dressData)
    {
        // A fresh CompareWindow object is created and shown for the worn item; destroy closes it
        // through CompareWindow.instance.
        CompareWindow compare = new GameObject("CompareWindow").AddComponent<CompareWindow>();
        compare.dressData = dressData;
        compare.show();
    }

    private void removeDetail()
    {
        // Clearing the name first stops a leftover drag from matching the view being replaced.
        targetName = "";
        if (itemTooltip != null)
        {
            UnityEngine.Object.Destroy(itemTooltip);
            itemTooltip = null;
        }
        if (equipTooltip != null)
        {
            UnityEngine.Object.Destroy(equipTooltip);
            equipTooltip = null;
        }
        if (giftTooltip != null)
        {
            UnityEngine.Object.Destroy(giftTooltip);
            giftTooltip = null;
        }
        if (eggTooltip != null)
        {
            // Object.Destroy is deferred to the end of the frame, so eggTooltip can still be used
            // for dispose on the next line.
            UnityEngine.Object.Destroy(eggTooltip);
            eggTooltip.dispose();
            eggTooltip = null;
        }
       
    }
    #endregion
    /// <summary>
    /// Resizes to the requested height plus 10, for example 300 becomes 310. It then lays the
    /// buttons out with the given offset, places the window at y = h / 2 and only then runs
    /// checkNewBie, so the guide hand lands on buttons that already exist and are positioned.
    /// </summary>
    public void setBGsize(int _height, int offset = 0)
    {
        height = _height + 10;
        setSize(ItemDetailWindow.width, height);
        setBtnLocation(offset);
          setLocation(base.transform.localPosition.x, h / 2, -10f);
        checkNewBie();
    }
    #region BUTTON
    private void createButtons()
    {
        // Destroys the previous buttons' objects; the named button fields are not cleared and may
        // still refer to them.
        for (int i = 0; i < btnArr.Count; i++)
        {
            UnityEngine.Object.Destroy(btnArr[i].gameObject);
        }
        btnArr = new List<Button>();
        switch (windowType)
		{
            case 0:
            case 14:
                // Equipment gets equip, plus resolve unless it is fashion or mount equipment, plus
                // compound for mount equipment. Other items get use when unUse is 0 and drop
                // unless cannotDestroy is 1.
                if (_data is EquipVO)
                {
                    createEquip();
                    if (!ToolUtil.isFashionOrNot(_data.id) && !ToolUtil.isMountEquip(_data.id))
                        CreateResolve();
                    if (ToolUtil.isMountEquip(_data.id))
                       createMECompound();
                }
                else
                {
                    if ((_data as PropsVO).unUse == 0)
                        createUse();
                    if (_data.cannotDestroy != 1) createDrop();
                }
                createFlaunt();
                // Fashion items are equipment and take the first branch, so this adds their drop
                // button after flaunt.
                if (ToolUtil.isFashionOrNot(_data.id))
                    createDrop();
                break;
			case 8:
                // The forge button appears only when that function is opened for the player;
                // equip-off and flaunt are always added.
                if (MainWinUtil.IsOpenedFunction("equipintensify", false)) 
                    createForge();
				createonEquipOff();
				createFlaunt();
			    break;
            case 32:
                createMountEquipOff();
                createFlaunt();
                break;
            case 4:
				createShopBuy();
				break;
			case 6:
				createShopBuyback();
				break;
            case 10:
                createShopFaction();
                break;
			case 5:
				createShopSale();
				break;
			case 1:
				// Only items whose auction value is not 0 get the sale button; with 0 the window
				// has no buttons.
				if (_data.auction != 0)
					createAuctionSale();	//自己
				break;
			case 2:
				createAuctionBuy();
				break;
			case 11:
				createWriteMail();
				break;
			case 3:
				// Continue appears only once the listing's time has run out; get-back is always
				// shown.
				if (_data.auctionData.left_time <= 0)
					createAuctionContinue();
				createAuctionGetBack();
				break;
			case 9:
				createMallBuy();
				// Gift is offered only when mall gifting is enabled; createMallBuy may itself add
				// no button.
				if (MainWinUtil.isOpenMallGift)
					createMallGift();
				break;
			case 17:
				createMallBuy();
				break;
			case 13:
				createFlaunt();
				break;
			case 16:
				createMallBuy();
				createFashionBuy();
				break;
			case 18:
				createFashionVIPShow();
				break;
            // These two types show details with no buttons.
            case 7:
            case 12:
                break;
			case 15:
				// This one id gets no buy button; every other id gets the VIP buy button.
				if (System.Convert.ToInt32(_data.id) == 204000001)
					return;
				CreateBuyVIP();
				break;
			case 19:
				CreateBuyDiscount();
				break;
			case 20:
				CreateZhaoCaiJinBao();
				break;
			case 21:
				CreateTopWar();
				break;
			case 24:
				CreateInlay();
				// Compound is added only for gems in pack type 2, next to the inlay button.
				if (_data.packType == 2) CreateCompound();
				break;
			case 22:
            case 26:
            case 30:
				CreateTakeOut();
				break;
			case 23:
			case 28:
            case 29:
				CreatePutIn();
				break;
            case 25:
            case 33:
                createChengShopBuy();
                break;
            case 27:     //副本仓库，申请
                createAskForGain();
                break;
            case 31:    //宠物技能选择
                createSkillChoose();
                break;
			default:break;
		}
    }

    /// <summary>
    /// Stacks the buttons in a column to the right of the window: x is w plus half the button width
    /// plus offset, and y drops by button height + 10 per index. With height 54, the third button
    /// (i = 2) sits at y = -128.
    /// </summary>
    private void setBtnLocation(int offset = 0)
    {
        for (int i = 0; i < btnArr.Count; i++)
        {
            Button btn = btnArr[i];
            btn.setLocation(w + btn.width / 2 + offset, -(i * (btn.height + 10)), -10);
        }
    }
    /// <summary>
    /// The position set here is overwritten by setBtnLocation whenever setBGsize runs.
    /// </summary>
    private void createUse()
    {
        onUse = UICreate.createButton(content,"button",0,0,125,54,22);
        onUse.name = "onUseBtn";
        onUse.setText(LanUtil.getValue("100218"));
        onUse.setSize(buttonSize[0], buttonSize[1]);
        onUse.setLocation(w / 2, -h + onUse.height + 20, -10);
        onUse.onClick = onUseClick;
        onUse.setDepth(1);
        btnArr.Add(onUse);
    }

    private void createForge()
    {
        onForge = UICreate.createButton(content,"button",0,0,125,54,22);
        onForge.name = "onForgeBtn";
        onForge.setText(LanUtil.getValue("100224"));
        onForge.setSize(buttonSize[0], buttonSize[1]);
        onForge.onClick = onForgeClick;
        onForge.setDepth(1);
        btnArr.Add(onForge);
    }

    private void createEquip()
    {
        onEquip = UICreate.createButton(content,"button",0,0,125,54,22);
        onEquip.name = "onEquipBtn";
        onEquip.setText(LanUtil.getValue("100217"));
        onEquip.setSize(buttonSize[0], buttonSize[1]);
        onEquip.onClick = onEquipClick;
        onEquip.setDepth(1);
        btnArr.Add(onEquip);
    }

    private void CreatePutIn()
    {
        onPutIn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onPutIn.name = "onPutIn";
        onPutIn.setText(LanUtil.getValue("108033"));
        onPutIn.setSize(buttonSize[0], buttonSize[1]);
        onPutIn.onClick = onPutInClick;
        onPutIn.setDepth(1);
        btnArr.Add(onPutIn);
    }

    private void CreateTakeOut()
    {
        onTakeOut = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onTakeOut.name = "onTakeOut";
        onTakeOut.setText(LanUtil.getValue("108034"));
        onTakeOut.setSize(buttonSize[0], buttonSize[1]);
        onTakeOut.onClick = onTakeOutClick;
        onTakeOut.setDepth(1);
        btnArr.Add(onTakeOut);
    }
    private void createAskForGain()
    {
        onAskForGain = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onAskForGain.name = "onTakeOut";
        // A non-zero leader type shows the take-out label; 0 shows the request label.
        // onAskForGainClick uses the same split to pick its mode.
        string str = FactionWarehouseUtil.leaderType != 0 ? LanUtil.getValue(108034) : LanUtil.getValue("110031");
        onAskForGain.setText(str);
        onAskForGain.setSize(buttonSize[0], buttonSize[1]);
        onAskForGain.onClick = onAskForGainClick;
        onAskForGain.setDepth(1);
        btnArr.Add(onAskForGain);
    }

    private void createonEquipOff()
    {
        onEquipOff = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onEquipOff.name = "onEquipOffBtn";
        onEquipOff.setText(LanUtil.getValue("100219"));
        onEquipOff.setSize(buttonSize[0], buttonSize[1]);
        onEquipOff.onClick = onEquipOffClick;
        onEquipOff.setDepth(1);
        btnArr.Add(onEquipOff);
    }

    /// <summary>
    /// Shares the onEquipOff field and label with createonEquipOff but uses the mount handler,
    /// which sends only the index.
    /// </summary>
    private void createMountEquipOff()
    {
        onEquipOff = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onEquipOff.name = "onEquipOffBtn";
        onEquipOff.setText(LanUtil.getValue("100219"));
        onEquipOff.setSize(buttonSize[0], buttonSize[1]);
        onEquipOff.onClick = onMountEquipOffClick;
        onEquipOff.setDepth(1);
        btnArr.Add(onEquipOff);
    }

    private void createDrop()
    {
        onDrop = UICreate.createButton(content,"button",0,0,125,54,22);
        onDrop.name = "onDropBtn";
        onDrop.setText(LanUtil.getValue("100216"));
        onDrop.setSize(buttonSize[0], buttonSize[1]);
        onDrop.onClick = onDropClick;
        onDrop.setDepth(1);
        btnArr.Add(onDrop);
    }

    private void createWriteMail()
    {
        onWriteMail = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onWriteMail.name = "onWriteMail";
        onWriteMail.setText(LanUtil.getValue(110457));
        onWriteMail.setSize(buttonSize[0], buttonSize[1]);
        onWriteMail.onClick = onWriteMailClick;
        onWriteMail.setDepth(1);
        btnArr.Add(onWriteMail);
    }

    private void createFlaunt()
    {
        onFlaunt = UICreate.createButton(content,"button",0,0,125,54,22);
        onFlaunt.name = "onFlauntBtn";
        onFlaunt.setText(LanUtil.getValue("100215"));
        onFlaunt.setSize(buttonSize[0], buttonSize[1]);
        onFlaunt.onClick = onFlauntClick;
        onFlaunt.setDepth(1);
        // Only the flaunt button gets a collider z offset of -2.
        onFlaunt.setColloderZ(-2);
        btnArr.Add(onFlaunt);
    }

    private void createShopSale()
    {
        onShopSale = UICreate.createButton(content,"button",0,0,125,54,22);
        onShopSale.name = "onShopSaleBtn";
        onShopSale.setText(LanUtil.getValue("100213"));
        onShopSale.setSize(buttonSize[0], buttonSize[1]);
        onShopSale.onClick = onShopSaleClick;
        onShopSale.setDepth(1);
        btnArr.Add(onShopSale);
    }

    private void createShopBuy()
    {
        onShopBuy = UICreate.createButton(content,"button",0,0,125,54,22);
        onShopBuy.name = "onShopBuyBtn";
        onShopBuy.setText(LanUtil.getValue("100212"));
        onShopBuy.setSize(buttonSize[0], buttonSize[1]);
        onShopBuy.onClick = onShopBuyClick;
        onShopBuy.setDepth(1);
        btnArr.Add(onShopBuy);
    }

    private void createSkillChoose()
    {
        onChooseSkill = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onChooseSkill.name = "onChooseSkill";
        onChooseSkill.setText(LanUtil.getValue("选择"));
        onChooseSkill.setSize(buttonSize[0], buttonSize[1]);
        onChooseSkill.onClick = onPetSkillClick;
        onChooseSkill.setDepth(1);
        btnArr.Add(onChooseSkill);
    }
    private void createChengShopBuy()
    {
        onChengBug = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onChengBug.name = "onChengBug";
        onChengBug.setText(LanUtil.getValue("100212"));
        onChengBug.setSize(buttonSize[0], buttonSize[1]);
        onChengBug.onClick = onChengShopBuyClick;
        onChengBug.setDepth(1);
        btnArr.Add(onChengBug);
    }

    private void createShopBuyback()
    {
        onShopBuyback = UICreate.createButton(content,"button",0,0,125,54,22);
        onShopBuyback.name = "oonShopBuybackBtn";
        onShopBuyback.setText(LanUtil.getValue("100214"));
        onShopBuyback.setSize(buttonSize[0], buttonSize[1]);
        onShopBuyback.onClick = onShopBuybackClick;
        onShopBuyback.setDepth(1);
        btnArr.Add(onShopBuyback);
    }

    /// <summary>
    /// 军团商店购买确认提示
    /// </summary>
    private void createShopFaction()
    {
        onShopFaction = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onShopFaction.name = "onShopFaction";
        onShopFaction.setText(LanUtil.getValue(LanUtil.getValue(100654)));
        onShopFaction.setSize(buttonSize[0], buttonSize[1]);
        onShopFaction.onClick = onShopFactionClick;
        onShopFaction.setDepth(1);
        btnArr.Add(onShopFaction);
    }


    private void createAuctionSale()
    {
        onAuctionSale = UICreate.createButton(content,"button",0,0,125,54,22);
        onAuctionSale.name = "onAuctionSaleBtn";
        onAuctionSale.setText(LanUtil.getValue("100301"));
        onAuctionSale.setSize(buttonSize[0], buttonSize[1]);
        onAuctionSale.onClick = onAuctionSaleClick;
        onAuctionSale.setDepth(1);
        btnArr.Add(onAuctionSale);
    }

    private void createAuctionBuy()
    {
        onAuctionBuy = UICreate.createButton(content,"button",0,0,125,54,22);
        onAuctionBuy.name = "onAuctionBuyBtn";
        onAuctionBuy.setText(LanUtil.getValue("100306"));
        onAuctionBuy.setSize(buttonSize[0], buttonSize[1]);
        onAuctionBuy.onClick = onAuctionBuyClick;
        onAuctionBuy.setDepth(1);
        btnArr.Add(onAuctionBuy);
    }

    private void createAuctionGetBack()
    {
        onAuctionGetBack = UICreate.createButton(content,"button",0,0,125,54,22);
        onAuctionGetBack.name = "onAuctionGetBackBtn";
        onAuctionGetBack.setText(LanUtil.getValue("100314"));
        onAuctionGetBack.setSize(buttonSize[0], buttonSize[1]);
        onAuctionGetBack.onClick = onAuctionGetBackClick;
        onAuctionGetBack.setDepth(1);
        btnArr.Add(onAuctionGetBack);
    }

    private void createAuctionContinue()
    {
        onAuctionContinue = UICreate.createButton(content,"button",0,0,125,54,22);
        onAuctionContinue.name = "onAuctionContinueBtn";
        onAuctionContinue.setText(LanUtil.getValue("100315"));
        onAuctionContinue.setSize(buttonSize[0], buttonSize[1]);
        onAuctionContinue.onClick = onAuctionContinueClick;
        onAuctionContinue.setDepth(1);
        btnArr.Add(onAuctionContinue);
    }

    /// <summary>
    /// No button is created when the current price is 0 or below, so mall types can end up with
    /// fewer buttons.
    /// </summary>
    private void createMallBuy()
    {
        if (_data.mallData.curr_price <= 0)
            return;
        onMallBuy = UICreate.createButton(content,"button",0,0,125,54,22);
        onMallBuy.name = "onMallBuyBtn";
        onMallBuy.setText(LanUtil.getValue("100906"));
        onMallBuy.setSize(buttonSize[0], buttonSize[1]);
        onMallBuy.onClick = onMallBuyClick;
        onMallBuy.setDepth(1);
        btnArr.Add(onMallBuy);
    }

    private void createMallGift()
    {
        onMallGift = UICreate.createButton(content,"button",0,0,125,54,22);
        onMallGift.name = "onMallGiftBtn";
        onMallGift.setText(LanUtil.getValue("100907"));
        onMallGift.setSize(buttonSize[0], buttonSize[1]);
        onMallGift.onClick = onMallGiftClick;
        onMallGift.setDepth(1);
        btnArr.Add(onMallGift);
    }

    private void createFashionBuy()
    {
        onFashion = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onFashion.name = "onFashionBtn";
        onFashion.setText(LanUtil.getValue(100919));
        onFashion.setSize(125, buttonSize[1]);
        onFashion.onClick = onFashionClick;
        onFashion.setDepth(1);
        btnArr.Add(onFashion);
    }


    private void createFashionVIPShow()
    {
        onFashionVIPShowBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onFashionVIPShowBtn.name = "onFashionVIPShowBtn";
        onFashionVIPShowBtn.setText(LanUtil.getValue(100922));
        onFashionVIPShowBtn.setSize(120, buttonSize[1]);
        onFashionVIPShowBtn.onClick = onFashionVIPShow;
        onFashionVIPShowBtn.setDepth(1);
        btnArr.Add(onFashionVIPShowBtn);
    }

    private void CreateBuyVIP()
    {
        buyVIPBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        buyVIPBtn.name = "onBuyVip";
        buyVIPBtn.setText(LanUtil.getValue("100306")); 
        buyVIPBtn.setSize(buttonSize[0], buttonSize[1]);
        buyVIPBtn.onClick = OnBuyVip;
        buyVIPBtn.setDepth(1);
        btnArr.Add(buyVIPBtn);
	}

	private void CreateBuyDiscount()
	{
		onDiscountBuy = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		onDiscountBuy.name = "onDiscountBuy";
		onDiscountBuy.setText(LanUtil.getValue("100306")); 
		onDiscountBuy.setSize(buttonSize[0], buttonSize[1]);
		onDiscountBuy.onClick = OnBuyDiscount;
		onDiscountBuy.setDepth(1);
		btnArr.Add(onDiscountBuy);
	}

	private void CreateZhaoCaiJinBao()
	{
		onZhaoCaiJinBaoBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		onZhaoCaiJinBaoBtn.name = "onZhaoCaiJinBao";
		onZhaoCaiJinBaoBtn.setText(LanUtil.getValue("100319")); 
		onZhaoCaiJinBaoBtn.setSize(120, buttonSize[1]);
		onZhaoCaiJinBaoBtn.onClick = onZhaoCaiJinBao;
		onZhaoCaiJinBaoBtn.setDepth(1);
		btnArr.Add(onZhaoCaiJinBaoBtn);
	}

	private void CreateTopWar()
	{
		onTopWar = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		onTopWar.name = "onTopWar";
		onTopWar.setText(LanUtil.getValue("107250")); 
		onTopWar.setSize(120, buttonSize[1]);
		onTopWar.onClick = onTopWarClick;
		onTopWar.setDepth(1);
		btnArr.Add(onTopWar);
	}

    /// <summary>
    /// Pack type 1 gets the remove label and the name unInlayBtn; pack type 2 gets the inlay label
    /// and the name onInlayBtn. onInlayBtnClick branches on these names, so they must stay in step.
    /// </summary>
    private void CreateInlay()
    {
        onInlayBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        if (_data.packType == 1) //镶嵌背包中的
        {
            onInlayBtn.setText(LanUtil.getValue("107654"));
            onInlayBtn.name = "unInlayBtn";
        }
        else if (_data.packType == 2)  //镶嵌设置中的
        {
            onInlayBtn.setText(LanUtil.getValue("107653"));
            onInlayBtn.name = "onInlayBtn";
        }
        onInlayBtn.setSize(120, buttonSize[1]);
        onInlayBtn.onClick = onInlayBtnClick;
        onInlayBtn.setDepth(1);
        btnArr.Add(onInlayBtn);
    }

    private void CreateResolve()
    {
        onResolve = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onResolve.name = "onResolve";
        onResolve.setText(LanUtil.getValue("107550"));
        onResolve.setSize(120, buttonSize[1]);
        onResolve.onClick = onResolveClick;
        onResolve.setDepth(1);
        btnArr.Add(onResolve);
    }

    /// <summary>
    /// Shares the onCompound field with CreateCompound but opens the mount equipment compound
    /// screen.
    /// </summary>
    private void createMECompound()
    {
        onCompound = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onCompound.name = "onCompound";
        onCompound.setText(LanUtil.getValue("110902"));
        onCompound.setSize(120, buttonSize[1]);
        onCompound.onClick = onMECompoundClick;
        onCompound.setDepth(1);
        btnArr.Add(onCompound);
    }

    private void CreateCompound()
    {
        onCompound = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        onCompound.name = "onCompound";
        onCompound.setText(LanUtil.getValue("107400"));
        onCompound.setSize(120, buttonSize[1]);
        onCompound.onClick = onCompoundClick;
        onCompound.setDepth(1);
        btnArr.Add(onCompound);
	}
    #endregion

    #region BUTTON ONCLICK

    /// <summary>
    /// Converts the id with Convert.ToInt32, which throws on non-numeric ids, then closes the
    /// window.
    /// </summary>
    private void OnBuyVip(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sGetVipPrice", Convert.ToInt32(_data.id));
        destroy();
    }
    /// <summary>
    /// Uses the item without closing the window, unlike the click handlers.
    /// </summary>
    public void OpenModuleWindow()
    {
        PackUtil.getInstance().useThing(_data);
    }
    /// <summary>
    /// Two ids are checked against active buffs first. For 200000051 with buff 100901, an alert
    /// shows and the window stays open. For 200000052 with buff 100900, a confirm dialog with
    /// cancel enabled defers use to UseTripleExperience. Any other case uses the item and closes.
    /// </summary>
    private void onUseClick(GameObject gameObject)
    {
        switch (_data.id)
        {
            case "200000051":
                if (GlobalVar.mainPanel.buffPanel.HasBuff(100901))
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(101733));
                    return;
                }
                break;
            case "200000052":
                if (GlobalVar.mainPanel.buffPanel.HasBuff(100900))
                {
                    MyAlert.cancelEnable = true;
                    MyAlert.getInstance().showWindow(LanUtil.getValue(101734), UseTripleExperience, "", null);
                    return;
                }
                break;
        }
            PackUtil.getInstance().useThing(_data);
            destroy();
    }

    private void UseTripleExperience()
    {
        PackUtil.getInstance().useThing(_data);
        destroy();
    }

    /// <summary>
    /// The selected index is stored before the menu opens so the forge module can read it.
    /// </summary>
    private void onForgeClick(GameObject gameObject)
    {
        PlayerEquipBase.selectIndex = _data.index;
       AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("equipintensify"));
        destroy();
    }

    private void onEquipClick(GameObject gameObject)
    {
        PackUtil.getInstance().useThing(_data);
        destroy();
    }

    /// <summary>
    /// Type 23 sends the put-in directly. Type 28 refuses bind value 2 and items that
    /// canPutInFactionWarehouse rejects. Type 29 refuses bind value 2. The quantity window opens
    /// only when isSingleItem returns false. The popup closes in every case.
    /// </summary>
    private void onPutInClick(GameObject go)
    {
        switch (windowType)
        {
            case 23:
                AppFacade.getInstance().SendNotification("sPutInWarehouse", _data.index);
                break;
            case 28:
                if (_data.bind == 2)
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(110057));
                }
                else if (ToolUtil.canPutInFactionWarehouse(_data.id))
                {
                    if (!PutInAndTakeOut.isSingleItem(_data, "sPutInFactionWarehouse"))
                        PutInAndTakeOut.getInstance().showWindow(_data, "sPutInFactionWarehouse",
                                                                 1, false);
                }
                else
                    OperateAlert.getInstance().show(LanUtil.getValue(110057));
                break;
            case 29:
                if (!PutInAndTakeOut.isSingleItem(_data, "sPutInTrade"))
                {
                    if (_data.bind != 2)
                        PutInAndTakeOut.getInstance().showWindow(_data, "sPutInTrade",
                                                                 1, true);
                    else
                        OperateAlert.getInstance().show(LanUtil.getValue(110448));
                }
                break;
        }
        destroy();
    }

    private void onTakeOutClick(GameObject go)
    {
        // Reset first so only the type 22 path leaves an item id for the warehouse code to read.
        WarehouseUtil.takeOutItemId = "";
        switch (windowType)
        {
            case 22:
                WarehouseUtil.takeOutItemId = _data.id;
                AppFacade.getInstance().SendNotification("sTakeOutWarehouse", _data.index);
                break;
            case 26:
                // The same table, with opt 0 and the item index, is sent as both the take-out and
                // the stock info request.
                Hashtable action = new Hashtable();
                action["opt"] = 0;
                action["item_index"] = _data.index;
                AppFacade.getInstance().SendNotification("sTakeOutTreasureStock", action);
                AppFacade.getInstance().SendNotification("sTreasureStockInfo", action);
                break;
            case 30:
                // A locked trade refuses the take-out with an alert; otherwise items with bind
                // value 2 are refused, as in put-in.
                if (TradeUtil.isLock)
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(110109));
                }
                else if (!PutInAndTakeOut.isSingleItem(_data, "sTakeOutTrade"))
                {
                    if (_data.bind != 2)
                        PutInAndTakeOut.getInstance().showWindow(_data, "sTakeOutTrade",
                                                                 2, true);
                    else
                        OperateAlert.getInstance().show(LanUtil.getValue(110448));
                }
                break;
        }
        destroy();
    }
    private void onAskForGainClick(GameObject go)
    {
        // Mode 0 for leader type 0, mode 2 otherwise; the window closes even if no quantity window
        // opens.
        if (!PutInAndTakeOut.isSingleItem(_data, "sTakeOutFactionWarehouse"))
            PutInAndTakeOut.getInstance().showWindow(_data, "sTakeOutFactionWarehouse",
                                                     FactionWarehouseUtil.leaderType == 0 ? 0 : 2,
                                                     false);
        destroy();
    }
    private void onEquipOffClick(GameObject gameObject)
    {
        Hashtable list = new Hashtable();
        list.Add("packType", _data.packType);
        list.Add("index", _data.index);
        list.Add("id", _data.id);
        // Records the id in NewBieUtil before the request so guide code can refer to it.
        NewBieUtil.equipOffId = _data.id;
        AppFacade.getInstance().SendNotification("sGetoffEquip", list);
        destroy();
    }
    private void onMountEquipOffClick(GameObject go)
    {
        // Notification names are case-sensitive strings, so sGetOffEquip here and sGetoffEquip
        // above are distinct keys.
        AppFacade.getInstance().SendNotification("sGetOffEquip", _data.index);
        destroy();
    }

    private void onWriteMailClick(GameObject gameObject)
    {
        // Items with bind value 2 cannot be mailed; an alert shows and the window closes.
        if (_data.bind == 2)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110020));
            this.destroy();
        }
        else
        {
            Hashtable email = new Hashtable();
            email.Add("id", _data.id);
            email.Add("index", _data.index);
            email.Add("count", _data.counts);
            AppFacade.getInstance().SendNotification("sPutItemInMail", email);
            destroy();
        }
    }

    private void onDropClick(GameObject gameObject)
    {
        // Looks up the pack entry by index to show its coloured name in the confirm text; the
        // window stays open until the drop is confirmed.
        ToolVO toolItem = PackListUtil.getInstance().getData(_data.index);
        MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(110018), ToolUtil.getItemNameWithColor(toolItem)), delegate() { OnDrop(); }, LanUtil.getValue(110019), null);
    }

    private void OnDrop()
    {
        Hashtable list = new Hashtable();
        list.Add("packType", _data.packType);
        list.Add("index", _data.index);
        // The whole stack in counts is dropped, not a chosen part of it.
        list.Add("count", _data.counts);
        AppFacade.getInstance().SendNotification("sDropPackItem", list);
        destroy();
    }

    /// <summary>
    /// Players below level 2 get an alert and the window closes. Otherwise channel 0 becomes 1,
    /// channels 2 and 3 are swapped (3 is sent as 2), and others pass through. Types 0, 13, 14 and
    /// 32 send the item's own pack type, with type 10001 for equipment, 10003 for fashion (id
    /// prefix 103) and 10002 for props.
    /// </summary>
    private void onFlauntClick(GameObject gameObject)
    {
        if (PlayerData.getInstance().data.lvl < 2)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(105120));
            destroy();
            return;
        }
        FlauntSendVO fsd = new FlauntSendVO();
        fsd.channel = chatMsgData.currentChannel == 0 ? 1 : chatMsgData.currentChannel;
        if (chatMsgData.currentChannel == 2)
        {
            fsd.channel = 3;
        }
        else if (chatMsgData.currentChannel == 3)
        {
            fsd.channel = 2;
        }
        fsd.roleID = chatMsgData.currentChatPerson;
        switch (windowType)
        {
            case 0:
            case 13:
            case 14:
            case 32:
                fsd.goods_id = Convert.ToInt32(_data.id);
                fsd.pack_type = _data.packType;
                fsd.index = _data.index;
                if (_data is EquipVO)
                {
                    fsd.type = 10001;
                    if (Convert.ToInt32((_data as EquipVO).id) / 1000000 == 103)
                    {
                        fsd.type = 10003;
                    }
                }
                else if (_data is PropsVO)
                {
                    fsd.type = 10002;
                }
                break;
            // Worn equipment (type 8) always sends pack type 1 and type 10001.
            case 8:
                fsd.goods_id = Convert.ToInt32(_data.id);
                fsd.pack_type = 1;
                fsd.index = _data.index;
                fsd.type = 10001;
                break;
            // Other types send the message with no goods fields set.
            default:
                break;
        }
        // The window closes before the flaunt is sent.
        destroy();
        AppFacade.getInstance().SendNotification("sSendFlaunt", fsd);
    }

    private void onShopSaleClick(GameObject gameObject)
    {
        Hashtable list = new Hashtable();
        list.Add("packType", _data.packType);
        list.Add("index", _data.index);
        // Sells the whole stack in counts.
        list.Add("count", _data.counts);
        AppFacade.getInstance().SendNotification("sSellItem", list);
        destroy();
    }

    private void onShopBuyClick(GameObject gameObject)
    {
        ShopBuyWindow.getInstance().showWindow(_data);
        destroy();
    }
    private void onPetSkillClick(GameObject go) //宠物技能选择
    {
        MixDataCenter.Instance.ChooseId = _data.id;
        MixSkillPanel.instance.destroy();
        destroy();
    }
    private void onChengShopBuyClick(GameObject gameObject)
    {
        ShopBuyWindow.getInstance().showWindow(_data);
        // Called after showWindow, so the flag applies to the window just opened.
        ShopBuyWindow.getInstance().setIsShopBuy(false);
        destroy();
    }

    private void onShopBuybackClick(GameObject gameObject)
    {
        AppFacade.getInstance().SendNotification("sBuyback", _data.shopData.index);
        destroy();
    }
    /// <summary>
    /// 军团商店购买
    /// </summary>
    /// <param name="gameObject"></param>
    private void onShopFactionClick(GameObject gameObject)
    {
        FactionShopUtil.onItemClick(_data.id);
        destroy();
    }

    private void onAuctionSaleClick(GameObject gameObject)
    {
        // Equipment holding any regular or special jewels cannot be listed; an alert shows and the
        // window closes.
        if (_data is EquipVO && ((_data as EquipVO).jewel_list.Count > 0 || (_data as EquipVO).specialJewel.Count > 0))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100334"));
            destroy();
            return;
        }
        OnSaleWindow.getInstance().showWindow(_data);
        destroy();
    }

    private void onAuctionBuyClick(GameObject gameObject)
    {
        OnBuyWindow.getInstance().showWindow(_data);
        destroy();
    }

    private void onAuctionGetBackClick(GameObject gameObject)
    {
        // Uses the listing's market index, not the pack index.
        AppFacade.getInstance().SendNotification("sGetBackAuctionItem", _data.auctionData.market_index);
        destroy();
    }

    private void onAuctionContinueClick(GameObject gameObject)
    {
        OnContinueWindow.getInstance().showWindow(_data);
        destroy();
    }

    private void onMallBuyClick(GameObject gameObject)
    {
        MallBuyWindow.getInstance().showWindow(_data);
        destroy();
    }

    private void onMallGiftClick(GameObject gameObject)
    {
        MallGivePresentWindow.getInstance().showWindow(_data);
        destroy();
    }
    private void onFashionClick(GameObject gameObject)
    {
        FashionUtil.tipsVo = _data;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("tipsWindow"));
        destroy();
    }

    private void onFashionVIPShow(GameObject gameObject)
    {
        // A vipType of 0 falls back to 103; the VIP menu opens before the fashion menu.
        VipDataCenter.vipIndex = _data.vipType == 0 ? 103 : _data.vipType;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("vip"));
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fashion", -1, 2));
        destroy();
    }

	/// <summary>
	/// Only closes the window.
	/// </summary>
	private void OnBuyDiscount(GameObject go)
	{
		destroy();
	} 

	private void onZhaoCaiJinBao(GameObject go)
	{
		destroy();
		NewBieUtil.closeAllWin();
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("accrualRechareWindow"));
	}

	private void onTopWarClick(GameObject go)
	{
		destroy();
		NewBieUtil.closeAllWin();
		// The activity id is set before the menu opens so the activity window can read it.
		ActivityWindow.activityId = 100000030;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity"));
	}

    private void onInlayBtnClick(GameObject go)
    {
        // Returns with nothing sent when no inlay target is selected; in that case isSpecial is
        // not reset.
        destroy();
        if (InlayWindow.currentVo == null)
            return;
        Hashtable inlay = null;
        // onInlayBtn sends operate 1 with this gem as destination and source 0. unInlayBtn sends
        // operate 2 with this gem as source and destination 0. int.Parse throws on non-numeric
        // ids.
        if (go.name == "onInlayBtn")
        {
            inlay = new Hashtable();
            inlay["operate"] = 1;
            inlay["jewel_src_id"] = 0;
            inlay["jewel_des_id"] = int.Parse(_data.id);
            inlay["des_bind"] = _data.bind;
            inlay["id"] = int.Parse(InlayWindow.currentVo.id);
            inlay["type"] = InlayWindow.currentVo.packType;
            inlay["index"] = InlayWindow.currentVo.index;
            inlay["isSpecial"] = InlayWindow.isSpecial;
            AppFacade.getInstance().SendNotification("sAddJewel", inlay);
        }
        else if (go.name == "unInlayBtn")
        {
            inlay = new Hashtable();
            inlay["operate"] = 2;
            inlay["jewel_src_id"] = int.Parse(_data.id);
            inlay["src_bind"] = _data.bind;
            inlay["jewel_des_id"] = 0;
            inlay["id"] = int.Parse(InlayWindow.currentVo.id);
            inlay["index"] = InlayWindow.currentVo.index;
            inlay["type"] = InlayWindow.currentVo.packType;
            inlay["isSpecial"] = InlayWindow.isSpecial;
            AppFacade.getInstance().SendNotification("sRemoveJewel", inlay);
        }
        // Reset after either request, and also when the name matched neither branch.
        InlayWindow.isSpecial = 0;
	}

    private void onCompoundClick(GameObject go)
    {
        // If the function is not open, the window stays open; otherwise defaultType is set before
        // the menu opens.
        if (MainWinUtil.IsOpenedFunction("CompoundWindow", true))
        {
            destroy();
            CompoundWindow.defaultType = 1;
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("CompoundWindow"));
        }
	}

    private void onMECompoundClick(GameObject go)
    {
        if (MainWinUtil.IsOpenedFunction("MountEquip", true))
        {
			// Both checks must pass to open the pack and then the compound screen; the window
			// closes in every case.
			if (MainWinUtil.isOpenMountEquip)
			{ 
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, 2));
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MECompound", 0, 1));
			}
			else
				OperateAlert.getInstance().show(LanUtil.getValue(110963));
        }
		destroy();
    }

    private void onResolveClick(GameObject go)
    {
        // As with compound, the window stays open when the function is not yet open.
        if (MainWinUtil.IsOpenedFunction("EquipResolve", true))
        {
            destroy();
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipResolve"));
        }
    }
    #endregion
}
