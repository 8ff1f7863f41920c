/*
 * Builds the fashion screen: a power number, the worn-title sprite, a save button, a rotatable
 * player model and a three-tab pane, all created once in createChildren when Start runs.
 * setListData passes incoming list data to the selected tab's panel, but only when the table's
 * type code matches that tab. The save button creates a FashionProPanel child on its first click
 * and re-shows it afterwards through disableProPanel. Tab index 2 (the third tab, TitlePanel)
 * decides which attribute set and heading that panel shows. The static _currentShowFashionVo is
 * shared by every instance and reset by setListData and dispose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FashionPanel : MonoBehaviour
{
	//的标题标签
	private UISprite titleImage;
    private NumberImage forceLabel;
	private Button saveBtn;
	private UILabel titlePro;
	public TabbedPane tabbed;
	
	//的选择和捆绑的时尚ToolVO
	public static ToolVO _currentShowFashionVo = null;
	//当前显示的标题信息
	private TitleVo _currentShowTitleVo = null;
	
	private UIPanel containFashion;
	private FashionProPanel proPanel;
	
	public RotationPlayer avatar = null;
	/// <summary>
	/// Eight x,y pairs in two columns (x 90 and 195), each row 25 units lower than the one before.
	/// </summary>
	private int[,] posArr = new int[,]{{90,-400},{195,-400},{90,-425},{195,-425},{90,-450},{195,-450},{90,-475},{195,-475}};
    void Start()
    {
        // Children are built before the scale is reset, so every child is created under this
        // object's transform.
        createChildren();

        this.gameObject.transform.localScale = Vector3.one;
    }

    void Awake()
	{
		
	}

    public void hidden()
	{
	}
	
	public void show()
	{
	}

	/// <summary>
	/// Every block is guarded by a null check, so a second call adds nothing twice. containFashion
	/// must come first: titleImage copies its layer and saveBtn is parented to it.
	/// </summary>
	protected void createChildren()
	{
        if (containFashion == null)       
        {
            containFashion = NGUITools.AddChild<UIPanel>(this.gameObject);
            containFashion.name = "containFashion";
            containFashion.transform.localPosition = new Vector3(0, 0, 0);
            containFashion.transform.localScale = Vector3.one;
            containFashion.depth = FashionUtil.depth;
        }

        if (forceLabel == null)
        {
            forceLabel = UICreate.create<NumberImage>(this.gameObject, 224, -125);
            forceLabel._depth = 3;
            forceLabel.name = "fightingImage";
            forceLabel.numWidth = 12;
            forceLabel.prefix = "at_";
            // Starts from the stored fighting value; UpdateforceLabel replaces it later.
            forceLabel.setNum(PlayerData.getInstance().data.fighting, "");
        }

        if (titleImage == null)
        {
            GameObject obj = new GameObject();
            titleImage = obj.AddComponent<UISprite>();
            obj.layer = containFashion.gameObject.layer;
            obj.transform.parent = this.gameObject.transform;
            titleImage.atlas = MyUISettings.atlas3;
            titleImage.transform.localPosition = new Vector3(222, -162);
            titleImage.gameObject.name = "titleImage";
            titleImage.transform.localScale = Vector3.one;
            titleImage.depth = 1;
            TitleVo vo;
            // With no entry under ToolUtil.PART_TITLE the sprite stays hidden until
            // setCurrentTitleImage shows it.
            if (PlayerData.getInstance().data.titleList.TryGetValue(ToolUtil.PART_TITLE, out vo))
            {
                titleImage.spriteName = vo.id.ToString();
                titleImage.SetDimensions(235, 65);
            }
            else
            {
                titleImage.spriteName = "";
                titleImage.gameObject.SetActive(false);
            }         
        }

        if (saveBtn == null)
        {
            saveBtn = UICreate.createButton(containFashion.gameObject, "button", 0, 0, 125, 54, 22);
            saveBtn.setText(LanUtil.getValue(101011));
            saveBtn.name = "saveBtn";
            saveBtn.setSize(125, 54);
            saveBtn.setLocation(220, -514, -1);
            saveBtn.onClick = onBtnClick;
        }

        if (avatar == null)
        {
            avatar = new RotationPlayer(this.gameObject, "");
            // Career 3 sits 10 units lower (y -460) than the other careers (y -450).
            avatar.setLocation(230, PlayerData.getInstance().data.career == 3 ? -460 : -450, -355);
            avatar.setColliderCenter(0, 110, 0);//碰撞盒中心点
            // Loads the model's body from the RotationPlayer's model data.
            avatar.changeBody();
        }

        if (tabbed == null)
        {
            tabbed = UICreate.createTabbedPane(this.gameObject);
            tabbed.needDispose = false;
            tabbed.tabOffset = 60;
            tabbed.tabGap = 10;
            tabbed.setLocation(434, -104);
            tabbed.setSize(544, 418);
            tabbed.styleName = "TabbedPane_Special";
            tabbed.haveFlower = 0;
            tabbed.appendTab<ClothPanel>();
            tabbed.appendTab<WeaponPanel>();
            tabbed.appendTab<TitlePanel>();
            // Reopens on the tab stored in PackUtil when isPackUse is set, and on the first tab
            // otherwise.
            if (PackUtil.isPackUse)
                tabbed.selectedIndex = PackUtil.fashionPanelIndex;
            else
                tabbed.selectedIndex = 0;
            tabbed.setBgVisible(true);
        }
        refreshBodyFashion();
    }

    public void setCurrentFashionVo(ToolVO vo, bool clear = false)
    {
        _currentShowFashionVo = vo;
    }

    /// <summary>
    /// A true argument activates the panel, a false one hides it. When shown, the label is rebuilt
    /// so it matches the tab that is selected now.
    /// </summary>
    public void disableProPanel(bool disable)
    {
        if (proPanel != null)
        {
            proPanel.gameObject.SetActive(disable);
            if (disable)
            {
                // Index 2 is the third appended tab, TitlePanel, which shows title attributes in
                // place of fashion attributes.
                if (tabbed.selectedIndex != 2)
                {                    
                    proPanel.setLabel(FashionUtil.fashionPro, LanUtil.getValue(101012));
                }
                else
                {             
                    proPanel.setLabel(FashionUtil.titleProp, LanUtil.getValue(101009));
                }
            }
        }
    }

    /// <summary>
    /// The first click creates the attribute pop-up and fills its label straight away, before the
    /// pop-up's own Start has run.
    /// </summary>
    private void onBtnClick(GameObject btn)
    {
        if (proPanel == null)
        {
            GameObject obj = new GameObject();
            proPanel = obj.AddComponent<FashionProPanel>();
            obj.name = "FashionProPanel";
            obj.layer = this.gameObject.layer;
            obj.transform.parent = this.gameObject.transform;
            proPanel.gameObject.transform.localPosition = new Vector3(220, -350, -500);
            if (tabbed.selectedIndex != 2)
            {
                proPanel.setLabel(FashionUtil.fashionPro, LanUtil.getValue(101012));
            }
            else
            {
                proPanel.setLabel(FashionUtil.titleProp, LanUtil.getValue(101009));
            }
        }else{
            // Later clicks reuse the existing pop-up and show it again with a fresh label.
            disableProPanel(true);
        }
    } 

    public void refreshBodyFashion(int btnText = 101011)
    {
    }
	
	/// <summary>
	/// Only the static selection takes vo; the model preview is drawn from FashionUtil.preViewVo.
	/// </summary>
	public void showSelectedFashion(ToolVO vo)
    {
        _currentShowFashionVo = vo;
        Dictionary<int, EquipVO> tmpList = new Dictionary<int, EquipVO>();

        avatar.previewBody(FashionUtil.preViewVo);
    }

    /// <summary>
    /// The table needs an int under "type" and a List&lt;object&gt; under "list". A type that does
    /// not belong to the selected tab (0→2, 1→11, 2→22) is ignored, and so is the list.
    /// </summary>
    public void setListData(Hashtable table)
    {
        _currentShowFashionVo = null;
        FashionUtil.showLightBg(gameObject, false);//隐藏背景光
        FashionUtil.showLightTitleBg(gameObject, false);
        int tindex = tabbed.selectedIndex;
        GameObject panel = tabbed.getPanelByIndex(tindex);
        int type = (int)table["type"];
        // The save button is made visible again on every list load, whatever the type.
        saveBtn.gameObject.SetActive(true); 
        if (tindex == 0 && type == 2)//时装
        {
            ClothPanel cp = panel.GetComponent<ClothPanel>();
            if (cp != null)
            {
                // An empty list is skipped, so the cloth tab keeps its current items.
                if ((table["list"] as List<object>).Count != 0)
                {
                    cp.setListData(table["list"] as List<object>);
                }
            }
        }
        else if (tindex == 1 && type == 11)//武器
        {
            WeaponPanel wp = panel.GetComponent<WeaponPanel>();
            if (wp != null)
            {
                if ((table["list"] as List<object>).Count != 0)
                {
                    wp.setListData(table["list"] as List < object >);
                }
            }
        }
        else if (tindex == 2 && type == 22)//称号
        {
            TitlePanel tp = panel.GetComponent<TitlePanel>();
            if (tp != null)
            {
                // No empty check here, so an empty list still reaches the title tab.
                tp.setListData(table["list"] as List<object>);
            }
        }
    }

    /// <summary>
    /// The id is sent to both the cloth tab and the weapon tab, whichever one is selected; the
    /// title tab is not told.
    /// </summary>
    public void rUpdateItem(string id)
    {
        GameObject panel = tabbed.getPanelByIndex(0);
        ClothPanel cp = panel.GetComponent<ClothPanel>();
        if (cp != null)
        {
            cp.updateSingleItem(id);
        }

        panel = tabbed.getPanelByIndex(1);
        WeaponPanel wp = panel.GetComponent<WeaponPanel>();
        if (wp != null)
        {
            wp.updateSingleItem(id);
        }
    }

    public void setCurrentTitle(TitleVo vo)
    {
        _currentShowTitleVo = vo;
    }

    //设置称号背景图
    public void setCurrentTitleImage(TitleVo vo)
    {       
        // The sprite name is the title id, shown at a fixed size of 235x65.
        titleImage.spriteName = vo.id.ToString();

        titleImage.SetDimensions(235, 65);
        // act 1 hides the sprite; any other value shows it.
        if(vo.act == 1){
            titleImage.gameObject.SetActive(false);
        }else{
            titleImage.gameObject.SetActive(true);
        }
    }

    public void updateTitleProp(string str)
    {
    }

    public void UpdateforceLabel(int value)
    {
        if (forceLabel != null)
            forceLabel.setNum(value, "");
    }

    /// <summary>
    /// Destroying the avatar also removes its per-frame Update. The tab index is set back to 0 so
    /// the next open starts on the first tab, and only the title tab and the pop-up get their own
    /// dispose calls.
    /// </summary>
    public void dispose()
    {
        _currentShowFashionVo = null;
        if (avatar != null)
            avatar.destroy();
        tabbed.selectedIndex = 0;
        GameObject panel = tabbed.getPanelByIndex(2);
        if (panel != null)
        {
            TitlePanel tp = panel.GetComponent<TitlePanel>();
            if (tp != null) tp.dispose();
        }

        if (proPanel != null){
            proPanel.dispose();
        }
    }
}
