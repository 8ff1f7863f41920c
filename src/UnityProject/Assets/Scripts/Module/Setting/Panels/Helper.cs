/*
 * Shows a paged help browser over a configuration dictionary whose entries are keyed "1", "2" and
 * so on. Each entry holds an icon name and a list. A row across the top shows up to five entry
 * icons per page, with arrow buttons to change page. Clicking an icon loads that entry's list into
 * a horizontal DragList of HelpItem cells, keeping only rows the player's level allows. OnStart
 * must load the configuration and work out the page count before CreateChildren builds page 1. The
 * static initIndex lets other code preselect an icon before the panel starts, and dispose resets
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Proto;
using AssemblyCSharp;
using Com.Game.Module;

public class Helper : BasePanel
{
    /// <summary>
    /// One-based page number.
    /// </summary>
    int currentPage = 1;
    /// <summary>
    /// Page count, rounded up: 12 entries give 3 pages and 5 entries give 1.
    /// </summary>
    int Configcount = 0;
    CustomInlayButton LeftArrow;
    CustomInlayButton RightArrow;
    List<UIAtlasImage> itemImgList;
    List<UISprite> itemImgBgList;
    List<UILabel> itemNameList;
    DragList dragList;
    Dictionary<string, object> objArr;
    UISprite imgBg;
    UIAtlasImage img;
    UISprite Bg;
    UILabel itemName;
    UISprite itemSelect;
    /// <summary>
    /// Position within page 1's icons to select on start; -1 means none.
    /// </summary>
    public static int initIndex = -1;
    public static bool isHelper = false;

    protected override void OnStart()
    {
        objArr = SettingUtil.getConfig();
        // Dividing by 5d keeps the fraction so Ceiling can round up; an integer division would
        // round 12 / 5 down to 2.
        Configcount = (int)Math.Ceiling(objArr.Count / 5d);
        itemImgList = new List<UIAtlasImage>();
        itemImgBgList = new List<UISprite>();
        itemNameList = new List<UILabel>();
        CreateChildren();
        transform.localPosition = new Vector3(0, -8, 0);
    }
    public void CreateChildren()
    {
        // The drag list and the arrows are created only if they don't exist yet.
        if (dragList == null) {
            dragList = new DragList(gameObject,new Vector4(372,-186,772,374),DragList.Horizontal,"dragList");
            dragList.setCell<HelpItem>(92,566,1,1,283,-40);
            dragList.setLocation(190,-152,0);
            dragList.depth = depth;
            dragList.setBarVisible(false);
        }
        Bg = UICreate.createUISprite(gameObject, "defaultBaseboard2", 570, -328, null, null);
        Bg.SetDimensions(805, 398);
        Bg.depth = 0;
        Bg.name = "announceBg";
        UISprite decorate = UICreate.createUISprite(Bg.gameObject,"flowerDecorate0",0,0,null,null);
        decorate.SetDimensions(84,46);
        decorate.transform.localScale = new Vector2(1,-1);
        decorate.transform.localEulerAngles = new Vector3(0,0,-140);
        decorate.depth = Bg.depth;
        // Places the decoration in Bg's top-left corner with integer halves: x = -402 + 42 - 6 =
        // -366 and y = 199 - 23 + 6 = 182 for an 805 by 398 board and an 84 by 46 sprite.
        decorate.transform.localPosition = new Vector2(Bg.width/-2 + decorate.width/2 - 6,Bg.height/2 - decorate.height/2 + 6);

        // Bg is reused for the header board, so the field now refers to this second sprite.
        Bg = UICreate.createUISprite(gameObject, "defaultBaseboard5", 570, -75, null, null);
        Bg.SetDimensions(805, 102);
        Bg.depth = 0;
        Bg.name = "imageBg";
        if (LeftArrow == null) {
            LeftArrow = UICreate.createCustomInlayButton(gameObject, "LeftArrow", "leftArrow_nomal", "leftArrow_nomal", "", 250, -75, onLeftClick, "achievement");
            LeftArrow.setDepth(1);
            LeftArrow.gameObject.SetActive(false);
        }
        if (RightArrow == null) {
            RightArrow = UICreate.createCustomInlayButton(gameObject, "RightArrow", "rightArrow_nomal", "rightArrow_nomal", "", 890, -75, onRightClick, "achievement");
            RightArrow.setDepth(1);
            RightArrow.gameObject.SetActive(false);
        }
        // One highlight sprite is moved between icon backgrounds instead of one being made per
        // icon.
        itemSelect = UICreate.createUISprite(gameObject, "hangBtnClick",0,0,null,null);
        itemSelect.depth = 2;
        // Passing true also loads the first entry's list, and the highlight then starts on the
        // first icon; itemImgBgList[0] needs at least one configuration entry.
        setPageData(currentPage,true);
        SetImgSelected(itemImgBgList[0],true);
        // initIndex indexes page 1's icons, so it has to be below both 5 and the entry count.
        if (initIndex != -1) onImgClick(itemImgList[initIndex].gameObject);
    }

    /// <summary>
    /// Sets the image selected.
    /// </summary>
    /// <param name='item'>
    /// Item.
    /// </param>
    /// <param name='selected'>
    /// If set to <c>true</c> selected.
    /// </param>
    public void SetImgSelected(UISprite item, bool selected)
    {
        // A false argument leaves the highlight where it is; only a true call reparents it, so the
        // loop in onImgClick moves it to the clicked icon.
        if (selected)
        {
            itemSelect.transform.parent = item.transform;
            itemSelect.transform.localPosition = Vector3.zero;
            itemSelect.transform.localScale = Vector3.one;
            
        }
    }
    /// <summary>
    /// Raises the image click event.
    /// </summary>
    /// <param name='go'>
    /// Go.
    /// </param>
    public void onImgClick(GameObject go)
    {
        // The icon's name is its one-based configuration key, e.g. the second icon on page 2 is
        // named "7", so its list is loaded.
        setListData(Convert.ToInt32(go.name));
        // "BG" is the background child that setPageData creates under each icon.
        UISprite imgBg = go.transform.FindChild("BG").GetComponent<UISprite>();
        UISprite item;
        int g = itemImgBgList.Count;
        for(int i=0;i<g;i++){
            item = itemImgBgList[i];
            if (item !=imgBg)
            {
                SetImgSelected(item,false);
                
            }else{
                SetImgSelected(item,true);
            }
        }
    }

    /// <summary>
    /// Raises the left click event.
    /// </summary>
    /// <param name='go'>
    /// Go.
    /// </param>
    public void onLeftClick(GameObject go)
    {
        // setPageData hides the left arrow on page 1 and the right arrow on the last page, which
        // keeps the page within range.
        currentPage--;
        setPageData(currentPage);
    }

    /// <summary>
    /// Raises the right click event.
    /// </summary>
    /// <param name='go'>
    /// Go.
    /// </param>
    public void onRightClick(GameObject go)
    {
        // Changing page doesn't reload the drag list; it keeps the previous entry's list until an
        // icon is clicked.
        currentPage++;
        setPageData(currentPage);
    }

    /// <summary>
    /// Sets the Data.
    /// </summary>
    public void setPageData(int page, bool setDragListData = false)
    {
        // Calls Destroy on each stored icon, background and name component from the previous page,
        // then empties the three lists.
        int length = itemImgList.Count;
        if (length > 0)
        {
            for (int j = 0; j < length; j++)
            {
                UIAtlasImage itemImf = itemImgList[j];
                itemImf.Clean();
                UnityEngine.Object.Destroy(itemImf);
                itemImf = null;
            }
            itemImgList.Clear();
        }
        length = itemImgBgList.Count;
        if (length > 0)
        {
            for (int j = 0; j < length; j++)
            {
                UISprite item = itemImgBgList[j];
                UnityEngine.Object.Destroy(item);
                item = null;
            }
            itemImgBgList.Clear();
        }
        length = itemNameList.Count;
        if (length > 0)
        {
            for (int j = 0; j < length; j++)
            {
                UILabel item = itemNameList[j];
                UnityEngine.Object.Destroy(item);
                item = null;
            }
            itemNameList.Clear();
        }

        // Starts at the page's first index and breaks at page * 5; page 2 of 7 entries covers i =
        // 5 and 6, i.e. keys "6" and "7", at x 350 and 460.
        for (int i = (page - 1) * 5; i < objArr.Count; i++)
        {
            if (i < page * 5)
            {
                string iconStr = JsonUtil.getString(objArr,(i+1).ToString()+".icon");
                img = UICreate.createUIAtlasImage(gameObject,UrlManager.ModuleAtlasPath("setting", iconStr , "uiatlas"), 350 + 110 * (i % 5), -75,85, 85);
                img.setDepth(2);
                // The one-based key as a name is what onImgClick converts back to a number.
                img.name = (i + 1).ToString();
                img.onClick = onImgClick;
                itemImgList.Add(img);

                imgBg = UICreate.createUISprite(img.gameObject,"hangBtnNormal", 0, 0, null, null);
                imgBg.SetDimensions(85, 85);
                imgBg.name = "BG";
                imgBg.transform.localScale = Vector3.one;
                imgBg.depth = 1;
                itemImgBgList.Add(imgBg);


                itemName = UICreate.createColorLabel(img.gameObject, "", 0, 0, 100, 30, 20);
                itemName.depth = 3;
                itemName.pivot = UIWidget.Pivot.Center;
                itemName.gradientBottom = new Color32(210,169,173,255);
                itemName.transform.localPosition = new Vector3(0,-40,0);
                itemName.effectStyle = UILabel.Effect.Outline;
                itemName.effectColor = new Color32(62, 36, 45, 255);
                itemNameList.Add(itemName);
                // setItemName writes to the itemName field, so it has to come after that field is
                // set to this icon's label.
                setItemName(iconStr);

            }
            else
            {
                break;
            }
        }

        // With a single page both arrows stay hidden; otherwise each arrow hides at its end of the
        // range.
        if (Configcount == 1)
        {
            LeftArrow.gameObject.SetActive(false);
            RightArrow.gameObject.SetActive(false);
        }else{
            if (page == 1)
            {
                LeftArrow.gameObject.SetActive(false);
                RightArrow.gameObject.SetActive(true);          
            }else if (page == Configcount)
            {
                LeftArrow.gameObject.SetActive(true);
                RightArrow.gameObject.SetActive(false);
            }else{
                LeftArrow.gameObject.SetActive(true);
                RightArrow.gameObject.SetActive(true);
            }
        }
        if (setDragListData)
        {
            // Loads the page's first entry, e.g. key 11 on page 3.
            setListData((page - 1) * 5 + 1);
        }

    }
    /// <summary>
    /// cur is a one-based key whose "list" holds dictionaries with name, source, star and
    /// level_limit; a row is kept only when level_limit is at most the player's level, so at level
    /// 30 a limit of 30 stays and 35 is dropped.
    /// </summary>
    public void setListData(int cur)
    {
        List<object> data = new List<object>();
        List<object> curData = JsonUtil.getMiniObject(objArr,cur+".list") as List<object>;
        Dictionary<string, object> item = null;
        int len = curData.Count;
        int lvl = PlayerData.getInstance().data.lvl;
        for (int i = 0; i < len; i++ )
        {
            item = curData[i] as Dictionary<string, object>;
            HelpVo vo = new HelpVo();
            vo.name = item["name"].ToString();
            vo.Source = item["source"].ToString();
            vo.starNum = Convert.ToInt32(item["star"]);
            vo.level_limit = Convert.ToInt32(item["level_limit"]);
            if (vo.level_limit <= lvl)
            {
                data.Add(vo);
            }
        }    
        dragList.setListData(data);
    }

    /// <summary>
    /// Only the five listed icon names get text; any other name leaves the label as the empty
    /// string it was created with.
    /// </summary>
    private void setItemName(string name)
    {
        if (name == "needStronger")
        {
            itemName.text = LanUtil.getValue(111601);
        }
        if(name == "needExp")
        {
            itemName.text = LanUtil.getValue(111602);
        }
        if (name == "needCopper")
        {
            itemName.text = LanUtil.getValue(111603);
        }
        if (name == "needPets")
        {
            itemName.text = LanUtil.getValue(111604);
        }
        if (name == "needActivity")
        {
            itemName.text = LanUtil.getValue(111605);
        }
    }
	
    /// <summary>
    /// The data comes from SettingUtil's configuration, so this override has nothing to apply.
    /// </summary>
    public override void setData(object data)
    {
		
    }
    public override void dispose()
    {
        // Resetting the static index stops a later Helper from preselecting the same icon.
        initIndex = -1;
        if (LeftArrow != null)
        {
            LeftArrow.dispose();
            LeftArrow = null;
        }
        if (RightArrow != null)
        {
            RightArrow.dispose();
            RightArrow = null;
        }
        // img and imgBg refer only to the last icon and background created by setPageData.
        if (img != null)
        {
            img.Clean();
            img = null;
        }
        if (imgBg != null) imgBg = null;
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
        if (itemImgList != null && itemImgList.Count > 0)
        {
            int len = itemImgList.Count;
            for (int i = 0; i < len; i++)
            {
                UIAtlasImage item = itemImgList[i];
                item.Clean();
                UnityEngine.Object.Destroy(item);
                item = null;
            }
            itemImgList.Clear();
        }
        if (itemImgBgList != null && itemImgBgList.Count > 0)
        {
            int len = itemImgBgList.Count;
            for (int i = 0; i < len; i++)
            {
                UISprite item = itemImgBgList[i];
                UnityEngine.Object.Destroy(item);
                item = null;
            }
            itemImgBgList.Clear();
        }
        if (itemNameList != null && itemNameList.Count > 0)
        {
            int len = itemNameList.Count;
            for (int i = 0; i < len; i++)
            {
                UILabel item = itemNameList[i];
                UnityEngine.Object.Destroy(item);
                item = null;
            }
            itemNameList.Clear();
        }
        Bg = null;

    }

}
