/*
 * Builds a fixed proposal-choice window with three WeddingCostItem options, a confirm button and a
 * custom close button, and turns the player's choice into a notification. OnStart sizes the window
 * and calls InitUI, and InitUI ends by preselecting option 1. Clicking confirm runs several checks
 * in order, then either sends the selection index straight away or first shows a confirmation
 * dialog that sends a different notification. The index kept in selectIndex, from 1 to 3 or -1 for
 * none, is shared by SetCurrentSelected, OnConfirmBtn and confirm. destroy drops the widget
 * references, clears the static instance and releases two UI atlas resources.
 */
using UnityEngine;
using System;
using AssemblyCSharp;
using Object = UnityEngine.Object;

public class GodsentMarriageWindow : Window
{
    /// <summary>
    /// Set by the constructor and reset to null in destroy, so it refers to the most recently built
    /// window until that window is destroyed.
    /// </summary>
    private static GodsentMarriageWindow instance = null;

    /// <summary>
    /// 标题文字
    /// </summary>
    private UILabel title2;

    private UIAtlasSimpleBg titleImage = null;
    private UIAtlasSimpleBg itemBgImage = null;

    private Button confirmBnt = null;
    private CustomInlayButton closeBtn = null;
    private UILabel lblText = null;

    private object data = null;

    /// <summary>
    /// Registering in the constructor means the static reference exists before OnStart has built
    /// any UI.
    /// </summary>
    public GodsentMarriageWindow()
    {
        instance = this;
    }

    protected override void OnStart()
    {
        this.setSize(1008, 598);
        this.setBGStyle("cellbg1");
        this.InitUI();
    }

    /// <summary>
    /// Each option's Index, 1, 2 or 3, matches the selectIndex values that SetCurrentSelected and
    /// OnConfirmBtn compare against.
    /// </summary>
    private WeddingCostItem item1 = null;
    private WeddingCostItem item2 = null;
    private WeddingCostItem item3 = null;

    private void InitUI()
    {
        //半透明背景 black background
        SimpleBg bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("others/winTitleBg.png"), 503, -300, 0, 0, 0);
        bg.depth = -1;
        //“天赐良缘”标题文字
        if (title2 == null)
        {
            title2 = UICreate.createColorLabel(gameObject, "天赐良缘", 443, -15, 200, 30, 20);
            title2.fontSize = 30;
            title2.effectStyle = UILabel.Effect.Outline;
            title2.effectColor = new Color32((byte)70, (byte)8, (byte)0, (byte)255);
            title2.applyGradient = true;
            title2.gradientBottom = new Color32((byte)255, (byte)220, (byte)110, (byte)255);
            title2.gradientTop = Color.white;
            title2.depth = NGUITools.CalculateNextDepth(gameObject);

        }
        // The three option blocks differ only in x position (203, 503, 803), Index, weddingType
        // and the LanUtil keys for cost and prop id. Each one is parented to this window with zero
        // position and unit scale, and SetLocation then places it.
        GameObject itemObj1 = new GameObject();
        this.item1 = itemObj1.AddComponent<WeddingCostItem>();
        itemObj1.transform.transform.parent = this.transform;
        itemObj1.transform.localPosition = Vector3.zero;
        itemObj1.transform.localScale = Vector3.one;
        this.item1.SetLocation(203, -325);
        this.item1.Index = 1;
        WeddingCostVO vo1 = new WeddingCostVO();
        vo1.weddingType = "xingfumantang";
        vo1.weddingCost = LanUtil.getValue(107906);
        vo1.propId = LanUtil.getValue(107909);
        this.item1.setData(vo1);

        GameObject itemObj2 = new GameObject();
        this.item2 = itemObj2.AddComponent<WeddingCostItem>();
        itemObj2.transform.transform.parent = this.transform;
        itemObj2.transform.localPosition = Vector3.zero;
        itemObj2.transform.localScale = Vector3.one;
        this.item2.SetLocation(503, -325);
        this.item2.Index = 2;
        WeddingCostVO vo2 = new WeddingCostVO();
        vo2.weddingType = "tianmishengdian";
        vo2.weddingCost = LanUtil.getValue(107907);
        vo2.propId = LanUtil.getValue(107910);
        this.item2.setData(vo2);

        GameObject itemObj3 = new GameObject();
        this.item3 = itemObj3.AddComponent<WeddingCostItem>();
        itemObj3.transform.transform.parent = this.transform;
        itemObj3.transform.localPosition = Vector3.zero;
        itemObj3.transform.localScale = Vector3.one;
        this.item3.SetLocation(803, -325);
        this.item3.Index = 3;
        WeddingCostVO vo3 = new WeddingCostVO();
        vo3.weddingType = "putiantongqing";
        vo3.weddingCost = LanUtil.getValue(107908);
        vo3.propId = LanUtil.getValue(107911);
        this.item3.setData(vo3);



        if (confirmBnt == null)
        {
            // The button is parented to content, while the other widgets here are parented to
            // gameObject.
            confirmBnt = UICreate.createButton(content, LanUtil.getValue(105702), 874, -490, 150, 54, 22);
            confirmBnt.FontSize = 24;
            confirmBnt.styleName = "Button_yellow";
            confirmBnt.onClick = OnConfirmBtn;
            confirmBnt.setText(LanUtil.getValue(105702));
            confirmBnt.setDepth(1);
            confirmBnt.name = "confirmbutton";

        }

        if (closeBtn == null)
        {
            closeBtn = UICreate.createCustomInlayButton(gameObject, "closeBtn", "closebtn_up", "closebtn_press",
                                                                    "", 1044, -108, OnCloseBtn, "MyUISettings", true);
            ((CustomInlayButton)closeBtn).setDepth(10);
           
        }

        if (lblText == null)
        {
            lblText = UICreate.createNormalLabel(gameObject, LanUtil.getValue(107901), 64, -100, 835, 50, 20);
            lblText.name = "lblText";
            lblText.overflowMethod = UILabel.Overflow.ShrinkContent;
            lblText.spacingY = 5;
            lblText.depth = PopupUtil.getNewDepth();

        }
        // Hides the inherited btnClose, so closeBtn is the only close control.
        btnClose.gameObject.SetActive(false);
        // selectIndex starts at -1, so this call takes the non-toggle branch and marks option 1 as
        // selected.
        this.SetCurrentSelected(1);

    }
    private int selectIndex = -1;
    /// <summary>
    /// Acts as a toggle. Passing the current index clears the selection to -1 and un-grays all
    /// three items. Any other index is stored, and only the item whose Index matches gets
    /// SetGray(true). For example, with 2 selected, calling with 2 gives -1 and no gray item, while
    /// calling with 3 grays only item3. An index that matches no item is still stored, but nothing
    /// is grayed.
    /// </summary>
    public void SetCurrentSelected(int index)
    {
        if (this.selectIndex == index)
        {
            this.item1.SetGray(false);
            this.item2.SetGray(false);
            this.item3.SetGray(false);

            this.selectIndex = -1;
        }
        else
        {
            this.selectIndex = index;
            if (this.selectIndex == this.item1.Index)
            {
                this.item1.SetGray(true);
                this.item2.SetGray(false);
                this.item3.SetGray(false);
            }
            else if (this.selectIndex == this.item2.Index)
            {
                this.item1.SetGray(false);
                this.item2.SetGray(true);
                this.item3.SetGray(false);
            }
            else if (this.selectIndex == this.item3.Index)
            {
                this.item1.SetGray(false);
                this.item2.SetGray(false);
                this.item3.SetGray(true);
            }
            else
            {
                this.item1.SetGray(false);
                this.item2.SetGray(false);
                this.item3.SetGray(false);
            }
        }
    }
    /// <summary>
    /// Closing does not destroy the window directly. It only sends a "menuOpen" notification naming
    /// this window.
    /// </summary>
    private void OnCloseBtn(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("GodsentMarriageWindow", 0, 2));
    }
    /// <summary>
    /// 确认按钮
    /// </summary>
    private void OnConfirmBtn(GameObject go)
    {
        // The checks run in order and each one returns early with its own alert: the player must
        // be team leader, an option must be selected, and option 1 also needs copper plus
        // bind_coppper to reach at least 50000.
        if (!PlayerData.getInstance().data.teamVo.isLeager)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110291));
            return;
        }

        if (this.selectIndex < 1)
        {
            //请选择一种求婚类型
            OperateAlert.getInstance().show(LanUtil.getValue(110292));
            return;
        }
        if (this.selectIndex == 1)
        {
            if (PlayerData.getInstance().data.moneyData.copper + PlayerData.getInstance().data.moneyData.bind_coppper < 50000)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(110293));
                return;
            }
        }

        // item1 is the default, so any selectIndex other than 2 or 3 that got past the checks
        // above uses item1's data.
        WeddingCostItem item = this.item1;
        if (this.selectIndex == 2)
            item = this.item2;
        if (this.selectIndex == 3)
            item = this.item3;
        if (MarryUtil.keepsakeId != 0)
        {          
            MyAlert.cancelEnable = true;
            MyAlert.align = NGUIText.Alignment.Left;
            // The dialog text key is 107914 plus selectIndex, so option 2 uses key 107916. The
            // item's propId is resolved to a name through MoreUtil.PackVo. Accepting runs confirm.
            MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(110294), LanUtil.getValue(107914+this.selectIndex), MoreUtil.PackVo(item.data.propId).name), confirm, "", null, 0, false, 24, 478, 277);
        }
        else
        {
            // With no keepsake the request goes out at once and the window is destroyed in the
            // same click.
            AppFacade.getInstance().SendNotification("sRequestMarryType", selectIndex);
            this.destroy();
        }
    }
    /// <summary>
    /// Called only from the dialog shown by OnConfirmBtn, and it uses the selectIndex as it stands
    /// when the dialog is accepted.
    /// </summary>
    private void confirm()
    {
        AppFacade.getInstance().SendNotification("sMendMarry", this.selectIndex);
        this.destroy();        
    }

    /// <summary>
    /// Cleanup happens before base.destroy. Only itemBgImage and closeBtn get explicit clean-up
    /// calls; the other fields are just set to null.
    /// </summary>
    public override void destroy()
    {
        if (title2 != null)
        {
            title2 = null;
        }
        if (itemBgImage != null)
        {
            itemBgImage.Clean();
            itemBgImage = null;
        }
        if (closeBtn != null)
        {
            closeBtn.dispose();
            closeBtn = null;
        }
        if (confirmBnt != null)
        {
            confirmBnt = null;

        }
        instance = null;
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("firstCharge", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("wedding", "uiatlas"));
        base.destroy();
    }

    public static bool isMendMarry = false;
}
