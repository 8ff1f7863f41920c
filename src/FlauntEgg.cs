/*
 * Shows a shared item as a detail card. initComponet builds the name bar, decorated background,
 * labels, item icon, price row and separator lines, and setDatas fills them from a FlauntVO and
 * stacks them downward with a running y offset. A setDatas call that arrives before initComponet
 * has run is stored and replayed at the end of initComponet. The item's model loads asynchronously
 * and is placed by loadMountsComplete at a height saved during layout. The final offset sizes both
 * the owning FlauntWindow and the background, and getHeight reports it.
 */
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class FlauntEgg : BasePanel
{
    /// <summary>
    /// Running y cursor for the layout in setDatas. It ends below where it started, and its
    /// absolute value becomes the card height.
    /// </summary>
    public int containMAXHeight = -140;

    /// <summary>
    /// isCreate and isWaiting together defer a setDatas call until initComponet has built the
    /// widgets.
    /// </summary>
    public bool isCreate;

    private bool isWaiting;

    private UISprite bgSprite, nameBg;

    private UILabel itemNameText, itemLvlText, itemDesText, itemPriceText, itemlistDes;

    private ToolImage itemImage, tempitemImage;

    private UISprite moneySprite, separatorSprite2, separatorSprite3, flowBoard1, flowBoard2, flowBoard3, flowBoard4, flowBoard5;

    private FlauntVO thisvo = null;

    /// <summary>
    /// Cursor value saved when the model load starts, read later by loadMountsComplete.
    /// </summary>
    private int tempHeight = 0;

    private string modelName = "";

    private int thisID;

    private GameObject go, petModel;

    private List<object> giftList;

    // 基础面板
    private FlauntWindow flawin;

    void Start()
    {
        initComponet();
    }

    public void initComponet()
    {
        nameBg = UICreate.createUISprite(gameObject, "titleBg6", 175f, -25, null, null);
        nameBg.SetDimensions(300, 30);
        nameBg.name = "nameBg";
        nameBg.depth = 0;

        // The background pivots at its bottom-left and is resized in setDatas. The flower sprites
        // are its children, so the positions given to them later are relative to it.
        bgSprite = UICreate.createUISprite(gameObject, "defaultBoard1", 0f, 0, null, null);
        bgSprite.pivot = UIWidget.Pivot.BottomLeft;
        bgSprite.transform.localPosition = new Vector3(15, -42);
        bgSprite.name = "bg";
        bgSprite.depth = 0;

        // Five decorations reuse two sprites at the background's depth; the mirrored scales and
        // the 140 and -140 degree rotations give each copy its own orientation.
        flowBoard5 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0f, 0, null, null);
        flowBoard5.SetDimensions(84, 46);
        flowBoard5.transform.localScale = new Vector2(-1, -1);
        flowBoard5.transform.localEulerAngles = new Vector3(0, 0, 140);
        flowBoard5.depth = bgSprite.depth;

        flowBoard4 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0f, 0, null, null);
        flowBoard4.SetDimensions(84, 46);
        flowBoard4.transform.localScale = new Vector2(-1, 1);
        flowBoard4.transform.localEulerAngles = new Vector3(0, 0, -140);
        flowBoard4.depth = bgSprite.depth;

        flowBoard3 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0f, 0, null, null);
        flowBoard3.SetDimensions(84, 46);
        flowBoard3.transform.localEulerAngles = new Vector3(0, 0, 140);
        flowBoard3.depth = bgSprite.depth;

        flowBoard2 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0f, 0, null, null);
        flowBoard2.SetDimensions(32, 25);
        flowBoard2.depth = bgSprite.depth;

        flowBoard1 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0f, 0, null, null);
        flowBoard1.SetDimensions(32, 25);
        flowBoard1.transform.localScale = new Vector2(-1, -1);
        flowBoard1.depth = bgSprite.depth;
        //添加名字
        itemNameText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new Vector3(175, -25, 0);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;
        //添加等级
        itemLvlText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemLvlText.name = "itemLvlText";
        itemLvlText.transform.localPosition = new Vector3(115, -92, 0);
        //初始化说明
        itemDesText = UICreate.createNormalLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemDesText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemDesText.pivot = UIWidget.Pivot.BottomLeft;
        itemDesText.name = "itemDesText";
        itemDesText.SetDimensions(300, 20);
        itemDesText.spacingY = 4;

        itemlistDes = UICreate.createNormalLabel(gameObject,LanUtil.getValue(105500), 0, 0, 100, 30, 20);
        itemlistDes.name = "itemlistDes";
        itemlistDes.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemlistDes.pivot = UIWidget.Pivot.BottomLeft;
        itemlistDes.transform.localPosition = new Vector3(22, -111.8f, 0);
        itemlistDes.SetDimensions(300, 20);
        itemlistDes.spacingY = 7;
        //添加图片
        go = UICreate.createGameObject(gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        itemImage.setSize(PackUtil.packBgWidth, PackUtil.packBgWidth);
        itemImage.setLocation(65, -90, 0);
        go.name = "itemImage";
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;

        //售价
        itemPriceText = UICreate.createLabel(gameObject, LanUtil.getValue("105501") + "  ", 0, 0, 100, 30, 20);
        itemPriceText.pivot = UIWidget.Pivot.BottomLeft;
        itemPriceText.transform.localPosition = new Vector3(0f, 0f, 0f);
        itemPriceText.name = "itemPriceText";
        itemImage.showItemCount = false;

        // The money icon is a child of the price label, so its position set in setDatas is
        // relative to that label.
        moneySprite = UICreate.createMoneyIcon(itemPriceText.gameObject, 1, 0, 0, -0.01f, 0);

        //胸部分割线
        separatorSprite2 = UICreate.createUISprite(gameObject, "cutoffRule", 0, 0, null, null);
        separatorSprite2.name = "separatorSprite2";
        separatorSprite2.SetDimensions(300, 3);
        //底部分割线
        separatorSprite3 = UICreate.createUISprite(gameObject, "cutoffRule", 0, 0, null, null);
        separatorSprite3.name = "separatorSprite3";
        separatorSprite3.SetDimensions(300, 3);


        // Creation is marked done before the replay so the deferred setDatas passes its isCreate
        // check.
        isCreate = true;

        if (isWaiting)
        {
            isWaiting = false;

            setDatas(this.thisvo, this.flawin);
        }
    }

    public void setDatas(object data, FlauntWindow fw)
    {
        FlauntVO addVO = data as FlauntVO;
        // Data that is not a FlauntVO is ignored, and earlier state is left unchanged.
        if (addVO == null)
            return;
        // The vo and window are stored before the isCreate check so initComponet can replay this
        // call with them.
        this.thisvo = addVO;
        this.flawin = fw;
        if (!isCreate)
        {
            isWaiting = true;

            return;
        }

        // addVO.msg is deserialized as a Proto10002 that supplies the item id and bind status.
        Proto10002 vo = MsgUtil.unSerialize(addVO.msg, typeof(Proto10002)) as Proto10002;

        thisID = vo.item_id;

        ToolVO tool = new ToolVO();
        // The tool built from the item id takes the message's bind status, and that value indexes
        // BIND_TYPE_ARR for the second label.
        tool = MoreUtil.PackVo(thisID+"");
        //绑定状态
        tool.bind = vo.bind_status;

        itemNameText.text = ToolUtil.getItemNameWithColor(tool);

        itemLvlText.text = ToolUtil.BIND_TYPE_ARR[tool.bind];

        //道具介绍
        System.Collections.Generic.Dictionary<string, object> myobjFa = AssemblyCSharp.JsonUtil.getMiniObject(
            PackConfig.getConfig(), tool.id) as System.Collections.Generic.Dictionary<string, object>;

        // The optional petAptitude value from the item's pack config entry is appended after text
        // 105467. When the key is absent, nothing is appended.
        string talentStr = "";
        object talentObj;
        if (myobjFa.TryGetValue("petAptitude",out talentObj))
        {
            talentStr = talentObj.ToString();
        }
        
        itemDesText.text =tool.des + "\n" + LanUtil.getValue("105467") + talentStr;

        //售价
        if (tool.sysPrice > 0)
        {
            // Only a positive system price is shown, with a money_ icon chosen by sellMoneyType;
            // otherwise text 105502 is shown and the icon is hidden.
            itemPriceText.text = LanUtil.getValue("105501") + "   " + tool.sysPrice;
            moneySprite.spriteName = "money_" + tool.sellMoneyType;
        }
        else
        {
            itemPriceText.text = LanUtil.getValue("105502");
            moneySprite.gameObject.SetActive(false);
        }
        itemImage.Value = tool;

        //胸部分割线
        containMAXHeight += 5;
        // Layout from the initial -140: separator2 at -135, description text at -140, then 180
        // reserved for it, leaving -320 as tempHeight for the model.
        separatorSprite2.transform.localPosition = new Vector3(175, containMAXHeight , 0);

        containMAXHeight -= 5;
        //道具介绍背景
        itemDesText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
        containMAXHeight -= 180;
        //模型
        modelName = JsonUtil.getString(PackConfig.getConfig(), tool.id + ".model");
        tempHeight = containMAXHeight;
        // The load finishes asynchronously, so the model may appear after the rest of the layout;
        // 100 units are reserved for it below tempHeight.
        AssemblyCSharp.LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(modelName, "mounts"), loadMountsComplete, null, null, null, 2);
        containMAXHeight -= 100;
        //坐骑效果
        itemlistDes.text = LanUtil.getValue("100584") + HtmlUtil.Color(tool.outputDes, HtmlUtil.yellow);
        itemlistDes.transform.localPosition = new Vector3(22, containMAXHeight, 0);
        itemlistDes.gameObject.AddComponent<HreflLabel>();
        // The effect text moves the cursor down by its printed height plus 5. A 40-high text from
        // -420 gives -465, then separator3 at -464.5, price at -475 and a final -510.
        containMAXHeight -= (int)itemlistDes.printedSize.y +5;

        separatorSprite3.transform.localPosition = new Vector3(175, containMAXHeight + 0.5f, 0);

        containMAXHeight -= 10;

        itemPriceText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
        moneySprite.transform.localPosition = new Vector3(65, -10, 0);
        containMAXHeight -= 35;

        // With -510 the window gets 510, and the background becomes 460 high and 30 narrower than
        // the window.
        flawin.setBGsize(DataUtils.absInt(containMAXHeight));
        bgSprite.SetDimensions(fw.width - 30, DataUtils.absInt(containMAXHeight) - 50);

        // Flower positions come from their own half sizes and the background's new width and
        // height, so they must follow the bgSprite.SetDimensions call.
        flowBoard1.transform.localPosition = new Vector2(flowBoard1.width / 2, flowBoard1.height / -2);
        flowBoard2.transform.localPosition = new Vector2(bgSprite.width - flowBoard2.width / 2, bgSprite.height * -1 + flowBoard2.height / 2);
        flowBoard3.transform.localPosition = new Vector2((flowBoard3.width / 2 - 6), bgSprite.height * -1 + flowBoard3.height / 2 - 6);
        flowBoard4.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width / 2 + 6, bgSprite.height * -1 + flowBoard4.height / 2 - 6);
        flowBoard5.transform.localPosition = new Vector2(bgSprite.width - flowBoard5.width / 2 + 6, flowBoard5.height / -2 + 6);
        // The window reference is dropped once sized, so a later setDatas must pass it again.
        this.flawin = null;
    }

    //判断更换模型
    private void loadMountsComplete(AssemblyCSharp.LoadParam param)
    {
        // Any previous model is destroyed before the new one is made, so at most one is kept under
        // this panel.
        if (petModel != null)
        {
            GameObject.Destroy(petModel);
            petModel = null;
        }
        // Uses modelName and tempHeight as they stand when the load finishes.
        petModel = GameObject.Instantiate(param.assetbundle.Load(modelName, typeof(UnityEngine.GameObject)), transform.localPosition, UnityEngine.Quaternion.identity) as GameObject;

        petModel.transform.parent = gameObject.transform;
        petModel.transform.localScale = UnityEngine.Vector3.one;
        // The model is placed 75 below the saved cursor at z -150, e.g. y -395 for a tempHeight of
        // -320.
        petModel.transform.localPosition = new UnityEngine.Vector3(175, tempHeight - 75, -150);
        petModel.transform.eulerAngles = new UnityEngine.Vector3(5, 120, 0);
        //接着执行动画
        if (petModel.GetComponent<Animator>() != null)
            petModel.GetComponent<Animator>().SetInteger("action", 0);
    }

    public override int getHeight()
    {
        // Returns the layout height as a positive number, e.g. 510 for a cursor of -510.
        return DataUtils.absInt(containMAXHeight);
    }

    public void dispose()
    {
        // Resets the cursor to -110 and drops references before the panel's GameObject is
        // destroyed.
        this.containMAXHeight = -110;
        this.petModel = null;
        this.giftList = null;
        GameObject.Destroy(gameObject);
    }
}
