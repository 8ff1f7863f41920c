/*
 * Pop-up guide window listing help entries for one page of the settings config in a horizontal
 * drag list. getInstance creates the single instance lazily on a new GameObject. OnStart loads the
 * config, builds the list for currentPage and sizes the window; showWindow shows it and sets
 * currentPage. setListData keeps only entries whose level_limit the player has reached.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public class SAGuideWindow : Window {
    private int currentPage = 1;
    private DragList dragList;


    private Dictionary<string,object> objArr;
    public static SAGuideWindow instance;


	protected override void OnStart()
	{
        objArr = SettingUtil.getConfig();
        CreateChildren();
		setSize(832,432);
        setBGStyle("cellbg1");

        updateReaderQ(3420);

        transform.localPosition = new Vector3(0, 15, 0);
	}

	/// <summary>
	/// currentPage is assigned after show(); the list reflects it only when CreateChildren runs
	/// after this assignment.
	/// </summary>
	public void showWindow(int type)
    {
        show();
        currentPage = type;
    }

	public void CreateChildren()
	{
        // The drag list is created once; later calls just reload its data.
        if (dragList == null)
        {
            dragList = new DragList(gameObject, new Vector4(372, -186, 772, 374), DragList.Horizontal);
            dragList.setCell<HelpItem>(92, 566, 1, 1, 283f, -40);
            dragList.setLocation(34, -43, 0);
            dragList.depth = PopupUtil.getNewDepth();
            dragList.setBarVisible(false);
        }

        setListData(currentPage);
	}

    public static int initIndex = -1;

    /// <summary>
    /// Selected items use the click sprite at 90×90, unselected the normal sprite at 80×80.
    /// </summary>
    public void SetImgSelected(UISprite item,bool selected)
    {
        if (!selected)
        {
            item.spriteName = "hangBtnNormal";
            item.SetDimensions(80, 80);

        }
        else
        {
            item.spriteName = "hangBtnClick";
            item.SetDimensions(90, 90);
        }
    }

    

    public static SAGuideWindow getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<SAGuideWindow>();
            go.name = "SAGuideWindow";
        }
        return instance;
    }

    public void setListData(int cur)
    {
        List<object> list = new List<object>();
        // Reads the page's entries from the key "<page>.list", e.g. page 2 reads "2.list".
        List<object> temp = JsonUtil.getMiniObject(objArr, cur + ".list") as List<object>;
        int len = temp.Count;
        int playerLevel = PlayerData.getInstance().data.lvl;
        for (int i = 0; i < len; i++)
        {
            Dictionary<string, object> obj = temp[i] as Dictionary<string, object>;
            HelpVo vo = new HelpVo();
            vo.name = obj["name"].ToString();
            vo.Source = obj["source"].ToString();
            vo.starNum = Convert.ToInt32(obj["star"]);
            vo.level_limit = Convert.ToInt32(obj["level_limit"]);
            // Entries above the player's level are skipped, e.g. level_limit 30 is hidden from a
            // level 25 player.
            if (vo.level_limit <= playerLevel)
                list.Add(vo);
        }

        dragList.setListData(list);
    }
	public override void destroy()
	{
		base.destroy();
	}
}
