/*
 * Displays the result of a treasure-chest draw. showWindow stores the drawn items and the draw
 * type (1 single, 2 ten, 3 fifty), and OnStart then builds the UI and starts two concurrent
 * coroutines. openChest plays the box-opening effects and launches showMovingEffect, which flies
 * effects from the box toward the item slots; for ten and fifty draws each slot is filled as its
 * effect arrives. In parallel, setImage turns the items into VOs and grid slots, then after fixed
 * delays reveals the close button, the three draw buttons, the money row and, for fifty draws, a
 * paged list. Every draw button sends a notification and destroys the window, while onClose sends
 * "sOpenTreasure" and clears the static instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class ChestOpenWindow : Window {
    /// <summary>
    /// Each draw button sets this to true just before sending its notification, and the destroy()
    /// call that follows in the same handler sets it back to false.
    /// </summary>
    public static bool inwindow = false;
    private bool isCreated = false;
    /// <summary>
    /// Atlas backgrounds that destroy() cleans and then empties.
    /// </summary>
    List<UIAtlasSimpleBg>cleanList=new List<UIAtlasSimpleBg>();
    // 1 单抽 2 十连 3 五十连
    int type;
    UILabel lblRecord, lblBtnOnce, lblFree;
    UISprite fillBlackBg;
    GameObject moneyGroup;
    UILabel lblOwnGold, lblOwnKey, lblCostOnce, lblCostTenTimes, lblCostFiftyTimes, lblSendCopper1, lblSendCopper10, lblSendCopper50;

    public ChestOpenWindow() {
    }

    CustomInlayButton btnDrawOnce, btnDrawTenTimes, btnDrawFiftyTimes;

    UISprite leftMoneyIcon, rightMoneyIcon;

    UIEffect getObj, goldBox;
    //场中特效会动的特效
    List<UIEffect> moveEffectList;
    //开启的特效
    UIEffect goldBoxOpening, ringLight;

    ToolImage image;
    /// <summary>
    /// Holds at most ten grid slots, one for each of the first ten items; slot i sits at column i %
    /// 5 and row i / 5.
    /// </summary>
    List<ToolImage> imageList;

    /// <summary>
    /// Holds one VO per drawn item, in item_list order; setImageValue and the fifty-draw pages read
    /// it by the same index as imageList.
    /// </summary>
    List<ToolVO> voList;
    List<Proto.ProtoItem> item_list;

    /// <summary>
    /// A paged view of all items, built hidden in initUI and filled and shown only for type 3.
    /// </summary>
    DragList dragList;

    /// <summary>
    /// Created lazily by getInstance and set back to null only in onClose.
    /// </summary>
    public static ChestOpenWindow instance;

    /// <summary>
    /// These are kept as fields so destroy() can release them.
    /// </summary>
    UIAtlasSimpleBg key;
    UISprite moneyBg1;
    UISprite moneyBg2;

    #region 初始化
    /// <summary>
    /// The centre frame effect hidden here is shown again in destroy(). Invoke delays freshTime by
    /// 0.1 s, so "sOpenTreasure" goes out after "sTreasurePanelInfo".
    /// </summary>
    protected override void OnStart () {
        NewBieEquip.disposeAll();
        initUI();
        Invoke("freshTime", 0.1f);
        AppFacade.getInstance().SendNotification("sTreasurePanelInfo");
        if (TreasureWindow.centerFrameEffect != null)
            TreasureWindow.centerFrameEffect.gameObject.SetActive(false);
    }

    protected override void OnLaterStart() {
        base.OnLaterStart();
        // The close button is moved into place but hidden; setImage shows it again only at the end
        // of its reveal delays.
        btnClose.transform.localPosition = new Vector3(467, 257);
        btnClose.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called once, at the end of setImage, after the close button has been made visible, so the
    /// guide has a visible target.
    /// </summary>
    void ShowNewbie() {
        if (NewBieUtil.IsGuiding())
        {
            NewBieUtil.ShowGuiding(btnClose, null);
        }
    }

    void initUI() {
        er.gameObject.SetActive(false);

        // The scroll object is switched off below and only switched on for fifty draws once the
        // reveal runs.
        dragList = new DragList(gameObject, new Vector4(26, -66, 480, 250), DragList.Vertical, "dragList");
        dragList.isHorizontalPage = true;
        dragList.setCell<ChestListItem>(190, 470, 1, 1, 25, -63);
        dragList.setLocation(1, -49, 0);
        dragList.showPageDot(new Vector3(-64, -215, 0), 30);
        dragList.depth = PopupUtil.getNewDepth();
        dragList.setBarVisible(false);
        dragList.myDragScrollList.SetActive(false);

        //step 1
        lblRecord = UICreate.createLabel(content, "", 28, -90, 100, 30);
        lblRecord.name = "lblRecord";
        lblRecord.fontSize = 24;
        lblRecord.effectStyle = UILabel.Effect.None;
        lblRecord.pivot = UIWidget.Pivot.Center;

        moneyGroup = UICreate.createGameObject(content, 70, 0, 0);
        moneyGroup.name = "moneyGroup";
        moneyGroup.SetActive(false);

        lblOwnGold = UICreate.createLabel(moneyGroup, "", 0, 0, 100, 30);
        lblOwnGold.pivot = UIWidget.Pivot.Right;
        lblOwnGold.transform.localPosition = new Vector3(416, -198);
        lblOwnGold.fontSize = 20;
        lblOwnGold.effectStyle = UILabel.Effect.None;
        lblOwnKey = UICreate.createLabel(moneyGroup, "", 0, 0, 100, 30);
        lblOwnKey.pivot = UIWidget.Pivot.Right;
        lblOwnKey.transform.localPosition = new Vector3(416, -226);
        lblOwnKey.fontSize = 20;
        lblOwnKey.effectStyle = UILabel.Effect.None;

        // Owned gold and key counts are read once when the UI is built; nothing in this class
        // refreshes them after a draw.
        lblOwnKey.text = PackListUtil.getInstance().getDragInfoVO("204000004").counts.ToString();
        lblOwnGold.text = PlayerData.getInstance().data.moneyData.gold.ToString();

        UISprite moneyIcon = UICreate.createMoneyIcon(moneyGroup, 3, 293, -196, -0.01f);
        moneyIcon.depth = 2;
        moneyIcon.name = "moneyIcon";

        moneyBg1 = UICreate.createUISprite(moneyGroup, "ComboBox_defaultImage", 348, -196, null, null);
        moneyBg1.SetDimensions(146, 26);
        moneyBg2 = UICreate.createUISprite(moneyGroup, "ComboBox_defaultImage", 348, -226, null, null);
        moneyBg2.SetDimensions(146, 26);
        key = UICreate.createUIAtlasSimpleBg(moneyGroup, UrlManager.ModuleAtlasPath("treasure", "mini_key", "uiatlas"), 289, -226, 1, 1, 0);
        key.depth = 1;

        //step 2
        fillBlackBg = UICreate.createUISprite(imageContain, "black_bg", 0, 0, null, null);
        fillBlackBg.SetDimensions(2000, 1000);
        fillBlackBg.alpha = 0.5f;
        fillBlackBg.depth = -1;

            btnDrawOnce = UICreate.createCustomInlayButton(content,
                "btn_board", "btn_board",
                "btn_board", "btn_board",
                -188, -206, null, "treasure");
        btnDrawOnce.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawOnce.name = "btnDrawOnce";
        btnDrawOnce.setSize(153, 72);
        btnDrawOnce.setDepth(1);
            // The free-draw flag is consumed on the first click, so only that click sends
            // "sFreeDraw" and later clicks send "sDrawOnce"; either way the window destroys itself
            // right after.
            btnDrawOnce.onClick = delegate(GameObject go) {
                inwindow = true;
                if (TreasureWindow.freeDraw)
                {
                    TreasureWindow.freeDraw = false;
                    AppFacade.getInstance().SendNotification("sFreeDraw");
                }
                else
                    AppFacade.getInstance().SendNotification("sDrawOnce");
                destroy();
            };
            btnDrawOnce.gameObject.SetActive(false);

            lblBtnOnce = UICreate.createLabel(btnDrawOnce.gameObject, LanUtil.getValue(110414), -64, 11, 100, 30);
            lblBtnOnce.effectStyle = UILabel.Effect.None;
            lblBtnOnce.depth = 3;
            btnDrawOnce.setSize(153, 72);

            lblFree = UICreate.createLabel(btnDrawOnce.gameObject, LanUtil.getValue(101202), -26, 0, 100, 30);
            lblFree.name = "lblFree";
            lblFree.effectStyle = UILabel.Effect.None;
            lblFree.depth = 4;
            lblFree.fontSize = 24;
            lblFree.gameObject.SetActive(false);

        btnDrawTenTimes = UICreate.createCustomInlayButton(content,
            "btn_board", "btn_board",
            "btn_board", "btn_board",
            18, -206, null, "treasure");
        btnDrawTenTimes.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawTenTimes.setSize(153, 72);
        btnDrawTenTimes.name = "btnDrawTenTimes";
        btnDrawTenTimes.setDepth(1);
        // This follows the single-draw pattern but has no free-draw case.
        btnDrawTenTimes.onClick = delegate(GameObject go) {
            inwindow = true;
            AppFacade.getInstance().SendNotification("sDrawTenTimes");
            destroy();
        };
        btnDrawTenTimes.gameObject.SetActive(false);

        btnDrawFiftyTimes = UICreate.createCustomInlayButton(content,
            "btn_board", "btn_board",
            "btn_board", "btn_board",
            224, -206, null, "treasure");
        btnDrawFiftyTimes.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawFiftyTimes.setSize(153, 72);
        btnDrawFiftyTimes.name = "btnDrawFiftyTimes";
        btnDrawFiftyTimes.setDepth(1);
        btnDrawFiftyTimes.onClick = delegate(GameObject go) {
            inwindow = true;
            AppFacade.getInstance().SendNotification("sDrawFiftyTimes");
            destroy();
        };
        btnDrawFiftyTimes.gameObject.SetActive(false);


        UILabel tLblTen = UICreate.createLabel(btnDrawTenTimes.gameObject, LanUtil.getValue(110415), -64, 11, 100, 30);
        tLblTen.effectStyle = UILabel.Effect.None;
        tLblTen.depth = 3;
        UILabel tLblFifty = UICreate.createLabel(btnDrawFiftyTimes.gameObject, LanUtil.getValue(110416), -64, 11, 100, 30);
        tLblFifty.effectStyle = UILabel.Effect.None;
        tLblFifty.depth = 3;
        //step 3
            lblCostOnce = UICreate.createLabel(btnDrawOnce.gameObject, "", 0, 0, 100, 30);
            lblCostOnce.depth = 3;
            lblCostOnce.name = "lblMoneyOnce";
            lblCostOnce.effectStyle = UILabel.Effect.None;
            lblCostOnce.pivot = UIWidget.Pivot.Right;
            lblCostOnce.transform.localPosition = new Vector3(33, 11);
            lblCostOnce.text = TreasureWindow.msg.cost_one[0].ToString();
            lblCostTenTimes = UICreate.createLabel(btnDrawTenTimes.gameObject, "", 0, 0, 100, 30);
            lblCostTenTimes.depth = 3;
            lblCostTenTimes.name = "lblMoneyTentimes";
            lblCostTenTimes.effectStyle = UILabel.Effect.None;
            lblCostTenTimes.text = TreasureWindow.msg.cost_ten[0].ToString();
            lblCostTenTimes.pivot = UIWidget.Pivot.Right;
            lblCostTenTimes.transform.localPosition = new Vector3(33, 11);

            lblCostFiftyTimes = UICreate.createLabel(btnDrawFiftyTimes.gameObject, "", 0, 0, 100, 30);
            lblCostFiftyTimes.depth = 3;
            lblCostFiftyTimes.name = "lblMoneyFiftytimes";
            lblCostFiftyTimes.effectStyle = UILabel.Effect.None;
            lblCostFiftyTimes.text = TreasureWindow.msg.cost_fifty[0].ToString();
            lblCostFiftyTimes.pivot = UIWidget.Pivot.Right;
            lblCostFiftyTimes.transform.localPosition = new Vector3(33, 11);

            lblSendCopper1 = UICreate.createLabel(btnDrawOnce.gameObject, string.Format(LanUtil.getValue(110079), TreasureWindow.msg.cost_one[1]), 0, 0, 100, 30);
            lblSendCopper1.pivot = UIWidget.Pivot.Center;
            lblSendCopper1.transform.localPosition = new Vector3(0, -12);
            lblSendCopper1.alignment = NGUIText.Alignment.Center;
            lblSendCopper1.depth = 3;
            lblSendCopper1.overflowMethod = UILabel.Overflow.ShrinkContent;
            lblSendCopper1.SetDimensions(135, 20);
            lblSendCopper1.effectStyle = UILabel.Effect.None;
            lblSendCopper10 = UICreate.createLabel(btnDrawTenTimes.gameObject, string.Format(LanUtil.getValue(110079), TreasureWindow.msg.cost_ten[1]), 0, 0, 100, 30);
            lblSendCopper10.pivot = UIWidget.Pivot.Center;
            lblSendCopper10.transform.localPosition = new Vector3(0, -12);
            lblSendCopper10.alignment = NGUIText.Alignment.Center;
            lblSendCopper10.depth = 3;
            lblSendCopper10.overflowMethod = UILabel.Overflow.ShrinkContent;
            lblSendCopper10.SetDimensions(135, 20);
            lblSendCopper10.effectStyle = UILabel.Effect.None;

            lblSendCopper50 = UICreate.createLabel(btnDrawFiftyTimes.gameObject, string.Format(LanUtil.getValue(110079), TreasureWindow.msg.cost_fifty[1]), 0, 0, 100, 30);
            lblSendCopper50.pivot = UIWidget.Pivot.Center;
            lblSendCopper50.transform.localPosition = new Vector3(0, -12);
            lblSendCopper50.alignment = NGUIText.Alignment.Center;
            lblSendCopper50.depth = 3;
            lblSendCopper50.overflowMethod = UILabel.Overflow.ShrinkContent;
            lblSendCopper50.SetDimensions(135, 20);
            lblSendCopper50.effectStyle = UILabel.Effect.None;

            leftMoneyIcon = UICreate.createMoneyIcon(btnDrawOnce.gameObject, 3, 53, 14, -0.01f);
            leftMoneyIcon.depth = 3;
            leftMoneyIcon.SetDimensions(28, 22);
            leftMoneyIcon.name = "leftMoneyIcon";
            rightMoneyIcon = UICreate.createMoneyIcon(btnDrawTenTimes.gameObject, 3, 53, 14, -0.01f);
            rightMoneyIcon.depth = 3;
            rightMoneyIcon.SetDimensions(28, 22);
            rightMoneyIcon.name = "rightMoneyIcon";
            rightMoneyIcon = UICreate.createMoneyIcon(btnDrawFiftyTimes.gameObject, 3, 53, 14, -0.01f);
            rightMoneyIcon.depth = 3;
            rightMoneyIcon.SetDimensions(28, 22);
            rightMoneyIcon.name = "rightMoneyIcon2";

        // Both coroutines start here. setImage reads item_list and type at once, so showWindow
        // must have stored them before initUI runs.
        StartCoroutine(openChest());

        StartCoroutine(setImage());

        isCreated = true;
    }

    public void freshTime() {
        AppFacade.getInstance().SendNotification("sOpenTreasure");
    }

    /// <summary>
    /// Must be called before OnStart builds the UI, since setImage reads both values as soon as it
    /// starts.
    /// </summary>
    public void showWindow(List<ProtoItem>item_list, int type) {
        this.item_list = item_list;
        this.type = type;
        base.show();
    }

    IEnumerator openChest()
    {
        // Timeline from the start: the opening effect appears at 0.7 s, moving effects start at
        // 1.1 s, and the gold box and ring light appear at 1.5 s.
        yield return new WaitForSeconds(0.7f);
        goldBoxOpening = UICreate.createEffect(content, UrlManager.ModelPath("GUI_baoXiangOpening", "effects/treasureEffect"), 38, 185 , -1);
        yield return new WaitForSeconds(0.4f);
        StartCoroutine(showMovingEffect());
        yield return new WaitForSeconds(0.4f);
        goldBox = UICreate.createEffect(content, UrlManager.ModelPath("GUI_GoldBox", "effects/treasureEffect"), 38, 207, 0);
        ringLight = UICreate.createEffect(content, UrlManager.ModelPath("GUI_RingLight", "effects/treasureEffect"), 38, 207, -3f);
    }

    /// <summary>
    /// 开启宝箱的动画
    /// </summary>
    /// <returns></returns>
    IEnumerator showMovingEffect()
    {
        moveEffectList = new List<UIEffect> ();
        if (type == 1)
        {
            // si is 0 to 4 because integer Random.Range excludes its maximum. For si = 3 the path
            // runs (60, 270) to (44, 320) to (28, -7), ending on the single slot that setImage
            // moves to (28, -7).
            int si = Random.Range(0, 5);
            List<Vector3> wayPoint = new List<Vector3>();
            //第一个点 开始点  第三行随机发射
            wayPoint.Add(new Vector3(si * 20, 240 + si * 10, -4));
            //第二个点 开始点的一半随机
            wayPoint.Add(new Vector3(14 + si * 10, 320));
            //第三个点 物品预览的后边  待随机
            wayPoint.Add(new Vector3(28, -7));
            UIEffect effect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_GoldBoxMoving", "effects/treasureEffect"), 38, 207 , -4);
            //播放动画会显得突兀
            effect.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            effect.gameObject.SetActive(true);
            iTween.MoveTo(effect.gameObject, iTween.Hash("path", wayPoint.ToArray(), "time", 0.8f,
                            "islocal", true, "easeType", iTween.EaseType.easeInSine, "movetopath", false));
            moveEffectList.Add(effect);
            // The effect is removed 1.7 s after it was created, well after its 0.8 s tween has
            // finished.
            Destroy(effect.gameObject, 1.7f);
        }
        else
        {
            // Counts the random draws that asked for a long pause, which caps how many 0.3 s
            // pauses can happen.
            int count = 0;
            List<int> indexs = new List<int>();
            // Slots 1 to 10 go into a pool, and each pass takes one at random and removes it by
            // value, so all ten launch exactly once in random order.
            for (int j = 1; j <= 10; j++)
                indexs.Add(j);
            while (indexs.Count != 0)
            {
                int i = Random.Range(0, indexs.Count);
                int index = indexs[i];
                indexs.Remove(index);
                List<Vector3> wayPoint = new List<Vector3>();
                // Worked example for index 7: column (7-1) % 5 = 1 and row 6 / 5 = 1, giving the
                // path (20, 250) to (-23, 320) to (-67, -110). The -47 / 2 truncates to -23, and
                // the end point equals where setImage places imageList[6].
                wayPoint.Add(new Vector3((index - 1) % 5 * 20, 320 - 10 * index ));
                wayPoint.Add(new Vector3(((index - 1) % 5 * 115 - 162) / 2, 320));
                wayPoint.Add(new Vector3(-162 + (index - 1) % 5 * 95, -15 - (index - 1) / 5 * 95));
                UIEffect effect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_GoldBoxMoving", "effects/treasureEffect"), 38, 207, -4);
                effect.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                effect.gameObject.SetActive(true);
                iTween.MoveTo(effect.gameObject, iTween.Hash("path", wayPoint.ToArray(), "time", 0.8f,
                                "islocal", true, "easeType", iTween.EaseType.easeInSine, "movetopath", false));
                moveEffectList.Add(effect);
                // setImageValue waits 0.8 s, the same as the tween time, so the item appears as
                // its effect lands. This needs ten grid slots, which means at least ten items for
                // types 2 and 3.
                StartCoroutine(setImageValue(index - 1));
                Destroy(effect.gameObject, 1.7f);
                // Stops after the last launch so no pause follows it.
                if (indexs.Count == 0)
                {
                    break;
                }
                else
                {
                    // When r is below 0.7 the loop waits only to the end of the frame. When r is
                    // 0.7 or more it waits 0.3 s, but once count passes 2 every pause becomes
                    // end-of-frame, so at most two 0.3 s pauses happen per draw.
                    float r = Random.Range(0f, 1f);
                    if (r >= 0.7f)
                        count++;
                    if (r < 0.7f || count > 2)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    else
                        yield return new WaitForSeconds(0.3f);
                }
            }
        }
    }

    IEnumerator setImage()
    {
        voList = new List<ToolVO>();
        imageList = new List<ToolImage>();
        // Every item gets a VO, but only the first ten get a grid slot; a fifty draw, for example,
        // creates 50 VOs and 10 images.
        for (int i = 0; i < item_list.Count; i++)
        {
            ToolVO vo = MoreUtil.getVoById(item_list[i].id.ToString());
            vo.bind = item_list[i].bind;
            // For equipment, the polish attributes are also copied from the proto data.
            if (vo as EquipVO != null) {
                setSuperInfo(vo as EquipVO, item_list[i].equipment);
            }
            voList.Add(vo);

            if (i < 10)
            {
                GameObject image = new GameObject("item" + i.ToString("D2"));
                image.transform.parent = content.transform;
                ToolImage toolImage = image.AddComponent<ToolImage>();
                toolImage.cellType = 12;
                toolImage.showItemCount = false;
                toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                if (type == 1)
                    toolImage.setLocation(-162 + i % 5 * 95, -15 - i / 5 * 95);
                else
                    toolImage.setLocation(-162 + i % 5 * 95, -15 - i / 5 * 95);
                toolImage.setDepth(3);
                imageList.Add(toolImage);
            }

        }
        if (type == 1)
            imageList[0].setLocation(28, -7);

        if (type == 3)
        {
            // voList is split into five pages of ten for dragList, which needs at least 50 VOs or
            // the indexing throws.
            List<object> li = new List<object>();
            for (int i = 0; i < 5; ++i)
            {
                List<ToolVO> tempL = new List<ToolVO>();
                for (int j = i * 10; j < i * 10 + 10; ++j)
                    tempL.Add(voList[j]);
                li.Add(tempL);
            }
            dragList.setListData(li);
        }

        // The record text appears at 1.5 s. At 1.7 s a single draw fills its slot and reveals the
        // buttons, while the other types wait until 2.9 s.
        yield return new WaitForSeconds(1.5f);

        if (type == 1)
        {
            // The colour value read from pack config indexes ToolUtil.QuasInt for the prefix, and
            // NGUI's "[-]" tag closes the colour around the item name.
            int color = int.Parse(JsonUtil.getString(PackConfig.getConfig(), voList[0].id + ".color"));
            string name = JsonUtil.getString(PackConfig.getConfig(), voList[0].id + ".name");
            lblRecord.text = LanUtil.getValue(110417) + ToolUtil.QuasInt[color] + "]" + name + "[-]";
        }

        yield return new WaitForSeconds(0.2f);

        if (type == 1)
        {
            // The single-draw branch of showMovingEffect does not call setImageValue, so the slot
            // is filled here.
            imageList[0].Value = voList[0];
            btnClose.gameObject.SetActive(true);
            btnDrawOnce.gameObject.SetActive(true);
            btnDrawTenTimes.gameObject.SetActive(true);
            //重新计算位置
            btnDrawOnce.transform.localPosition = new Vector3(-188, -150);
            btnDrawTenTimes.transform.localPosition = new Vector3(17, -150);
            btnDrawFiftyTimes.gameObject.SetActive(true);
            btnDrawFiftyTimes.transform.localPosition = new Vector3(224, -150);
            moneyGroup.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(1.2f);
            btnClose.gameObject.SetActive(true);
            btnDrawOnce.gameObject.SetActive(true);
            btnDrawTenTimes.gameObject.SetActive(true);
            btnDrawOnce.transform.localPosition = new Vector3(-188, -215);
            btnDrawTenTimes.transform.localPosition = new Vector3(17, -215);
            btnDrawFiftyTimes.gameObject.SetActive(true);
            btnDrawFiftyTimes.transform.localPosition = new Vector3(224, -215);
            moneyGroup.SetActive(true);
            if (type == 3)
            {
                // The paged list is shown first; 0.2 s later the ten grid slots are hidden, so
                // only the list remains on screen.
                dragList.myDragScrollList.SetActive(true);
                yield return new WaitForSeconds(0.2f);
                for (int i = 0; i < imageList.Count; i++)
                {
                    imageList[i].gameObject.SetActive(false);
                }
            }
        }
        ShowNewbie();
    }

    /// <summary>
    /// Replaces superInfo with one entry per polish record. Min and max come from IntensifyConfig
    /// under "13.ex_proper_data.&lt;attr_type&gt;"; when that entry is missing they keep their
    /// defaults, and when it is present it needs at least two values.
    /// </summary>
    void setSuperInfo(EquipVO equip, Proto.ProtoEquip data) {
        equip.superInfo = new List<EquipWashGroupVO>();
        for (int i = 0; i < data.extras_attr.equip_polish_info.Count; i++) {
            EquipWashGroupVO vo = new EquipWashGroupVO();
            vo.attribute_type = data.extras_attr.equip_polish_info[i].attr_type;
            vo.color = data.extras_attr.equip_polish_info[i].color;
            vo.currPro = data.extras_attr.equip_polish_info[i].cur_value;
            vo.index = data.extras_attr.equip_polish_info[i].lock_index;

            List<object> range = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13.ex_proper_data." + vo.attribute_type) as List<object>;
            if (range != null) {
                vo.minPro = System.Convert.ToInt32(range[0]);
                vo.maxPro = System.Convert.ToInt32(range[1]);
            }
            equip.superInfo.Add(vo);
        }
    }

    /// <summary>
    /// Fills one grid slot after 0.8 s, matching the flight time of its moving effect.
    /// </summary>
    IEnumerator setImageValue(int index)
    {
        yield return new WaitForSeconds(0.8f);
        imageList[index].Value = voList[index];
    }

    /// <summary>
    /// Undoes OnStart's hiding of the centre frame effect, resets inwindow, releases the key
    /// background and cleanList, and unloads the treasure atlas resource before base.destroy(). It
    /// does not clear instance; only onClose does that.
    /// </summary>
    public override void destroy() {
        if (TreasureWindow.centerFrameEffect != null)
            TreasureWindow.centerFrameEffect.gameObject.SetActive(true);
        inwindow = false;
        if (key != null)
        {
            key.Clean();
            key = null;
        }
        if (moneyBg1 != null)
        {
            moneyBg1 = null;
        }
        if (moneyBg2 != null)
        {
            moneyBg2 = null;
        }
        
        foreach (UIAtlasSimpleBg bg in cleanList)
            bg.Clean();
        cleanList.Clear ();
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure", "uiatlas"));
        base.destroy();
        isCreated = false;
    }

    /// <summary>
    /// Creates the window on its own new GameObject the first time it is called and returns that
    /// same component until onClose sets it back to null.
    /// </summary>
    public static ChestOpenWindow getInstance() {
        if (instance == null) {
            GameObject o = new GameObject();
            instance = o.AddComponent<ChestOpenWindow>();
            o.name = "ChestOpenWindow";
        }
        return instance;
    }
    /// <summary>
    /// Any pending guide callback runs once and is cleared. If instance is already null the method
    /// stops there; otherwise it sends "sOpenTreasure", clears instance and destroys the window.
    /// </summary>
    public override void onClose(GameObject gameobject) {
        if (NewBieUtil.IsGuiding() && NewBieUtil.callBack != null)
        {
            NewBieUtil.callBack();
            NewBieUtil.callBack = null;
        }
        if (instance == null)
            return;
        AppFacade.getInstance().SendNotification("sOpenTreasure");
        instance = null;
        destroy();
    }
    #endregion
}
