/*
 * Implements the title tab. Start stores the instance and builds two header bars, two description
 * backgrounds, a horizontal DragList of TitleListItem cells and three static labels for
 * description, attributes and tips. The labels and setTitleInfo are static, so list cells and
 * other windows can update the text without holding the panel. When a title has time left, a frame
 * timer counts it down once per tick in the description. init asks the server for title data with
 * sGetTitleInfo, setListData fills the list, clearCheckStatus unmarks every cell, and dispose
 * releases the list and unloads the title atlas.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using AssemblyCSharp;


public class TitlePanel :MonoBehaviour,ITabbed 
{
	private groupSprite titleDescBg1;
	private groupSprite titleDescBg2;

	private UILabel titleDesc1;
	private UILabel titleDesc2;

	private UISprite titleBg;

	private DragList dragList;

	public static UILabel titleDesc;
    //称号的属性说明
    public static UILabel titleOutput;
    //称号属性的提示
    public static UILabel titleTips;

	public static TitlePanel instance;

	/// <summary>
	/// Seconds left for the title being shown; setTimeLabel decrements it on each timer tick.
	/// </summary>
	public static int time;

	/// <summary>
	/// The plain description is kept so each tick can rebuild the text with the updated time
	/// appended.
	/// </summary>
	public static string desc;

	public void Start()
	{
		instance = this;
		createChildren();
	}

	public static TitlePanel getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("TitlePanel");
			// The fallback object is created inactive, so Start, and with it createChildren, does
			// not run until something activates it.
			go.SetActive(false);
			instance = go.AddComponent<TitlePanel>();
		}

		return instance;
	}

	public static void setTitleInfo(TitleVo vo)
	{
		// Does nothing until createChildren has created titleDesc; titleOutput is created
		// alongside it and is assumed present.
		if (titleDesc != null)
		{
			titleDesc.text = vo.desc;
			desc = vo.desc;
			time = vo.serverLeftTime;
			// With serverLeftTime 3, the label shows 3 now and time drops to 2. The timer then
			// shows 2 and 1, and when time reaches 0 it removes itself and restores the plain
			// description.
			if (vo.serverLeftTime > 0)
			{
				titleDesc.text = desc+"\n"+string.Format(LanUtil.getValue(101001), TimeTransform.getInstance().transSeconds1(time, true));
				time--;
                FrameTimerManager.getInstance().add(FrameTimer.DEFAULT_FRAME_RATE, 0, setTimeLabel);
			}
			titleOutput.text = vo.output;
		}	
    }

    public static void setTimeLabel()
    {
		if (time > 0)
		{
			titleDesc.text = desc + "\n" + string.Format(LanUtil.getValue(101001), TimeTransform.getInstance().transSeconds1(time, true));
			time--;
		}

		// This check runs after the decrement, so the tick that reaches 0 both removes the timer
		// and clears the countdown line.
		if (time == 0)
		{
            FrameTimerManager.getInstance().remove( setTimeLabel);
			titleDesc.text = desc;
		}
    }

    public virtual void createChildren()
    {
        gameObject.transform.localScale = Vector3.one;
        titleBg = UICreate.createUISprite(gameObject, "titleBg6", 410, -31);
        titleBg.SetDimensions(222, 35);
        titleBg.name = "titleBg1";
        titleBg.depth = 1;

        titleDesc1 = UICreate.createLabel(gameObject, LanUtil.getValue(100920), 377, -31, 100, 30, 20);
        titleDesc1.name = "titleDesc1";
        titleDesc1.depth = 2;

        titleDesc1.effectStyle = UILabel.Effect.Outline;
        titleDesc1.effectColor = new Color(147f / 255f, 45f / 255f, 205f / 255f);

        // titleBg is reused for the second header bar, so after this the field references only the
        // lower sprite.
        titleBg = UICreate.createUISprite(gameObject, "titleBg6", 410, -278);
        titleBg.SetDimensions(222, 35);
        titleBg.name = "titleBg2";
        titleBg.depth = 1;

        titleDesc2 = UICreate.createLabel(gameObject, LanUtil.getValue(100921), 377, -278, 100, 30, 20);
        titleDesc2.name = "titleDesc2";
        titleDesc2.depth = 2;

        titleDesc2.effectStyle = UILabel.Effect.Outline;
        titleDesc2.effectColor = new Color(147f / 255f, 45f / 255f, 205f / 255f);

        titleDescBg1 = UICreate.creategroupSprite(gameObject, "defaultBaseboard5", 410, -130, 233, 240, 2, 2,122,68);
        titleDescBg1.name = "titleDescBg1";
        titleDescBg1.depth = 0;

        // The second board sits 202 units lower and is 86 units shorter, 154 high.
        titleDescBg2 = UICreate.creategroupSprite(gameObject, "defaultBaseboard5", 410, -130 - 202, 233, 240 - 86, 2, 2, 122, 68);
        titleDescBg2.name = "titleDescBg2";
        titleDescBg2.depth = 0;

        if (null == dragList)
        {
            // The view rectangle works out to (120, -193, 288, 386), and each cell to 96 by 288.
            dragList = new DragList(gameObject, new Vector4(120, -193, 592-304, 782 - 396),
                DragList.Horizontal, "dragList");
            dragList.setCell<TitleListItem>(480-384, 592-304, 1, 1, 121, -38);
            dragList.setLocation(22, -15, 0);
            dragList.setBarVisible(false);
            dragList.isHorizontalPage = false;
            dragList.depth = FashionUtil.depth;
        }

        // The static labels are created only when null, so a later panel instance reuses the
        // existing ones.
        if (titleDesc == null)
        {
            titleDesc = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            titleDesc.pivot = UIWidget.Pivot.TopLeft;
            titleDesc.SetDimensions(230, 200);
            titleDesc.name = "titleDesc";
			titleDesc.spacingY = 4;
            titleDesc.effectStyle = UILabel.Effect.None;
			titleDesc.transform.localPosition = new Vector3(300, -50);
            titleDesc.overflowMethod = UILabel.Overflow.ClampContent;
        }

        if (titleOutput == null)
        {
            titleOutput = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            titleOutput.pivot = UIWidget.Pivot.TopLeft;
            titleOutput.SetDimensions(230, 110);
            titleOutput.name = "titleOutput";
			titleOutput.spacingY = 4;
			titleOutput.effectStyle = UILabel.Effect.None;
			titleOutput.transform.localPosition = new Vector3(300, -300);
            titleOutput.overflowMethod = UILabel.Overflow.ShrinkContent;
        }

        if (titleTips == null)
        {
            titleTips = UICreate.createLabel(gameObject, LanUtil.getValue(101031), 0, 0, 100, 30, 20);
            titleTips.pivot = UIWidget.Pivot.TopLeft;
            titleTips.SetDimensions(230, 30);
            titleTips.name = "TitleTips";
            titleTips.effectStyle = UILabel.Effect.None;
            titleTips.transform.localPosition = new Vector3(300, -225);
            titleTips.overflowMethod = UILabel.Overflow.ClampContent;
        }
    }

	public void setListData(List<System.Object> arr)
	{
		dragList.setListData(arr);
	}

	public void init()
	{
		AppFacade.getInstance().SendNotification("sGetTitleInfo");
	}

	public void dispose()
	{
		if (null != dragList)
		{
			dragList.dispose();
			dragList = null;
		}

		LoadManager.getInstance().removeResource(UrlManager.ModelPath("title", "uiatlas"));
	}

	public bool isCreated()
	{//创建完成接口
		return true;
	}

	public string getTitle()
	{
		return LanUtil.getValue(101004);
	}

	public string getEnglishTitle()
	{
		return "Title";
	}

	public void clearCheckStatus()
	{
		if (dragList == null) return;
		int count = dragList.list.cellList.Count;
		TitleListItem cell = null;
		// Every cell's vo is set to not current and its box is unchecked, then the cell objects
		// themselves are passed back to setListData.
		List<System.Object> arr = new List<System.Object>();
		for (int i = 0; i < count; i++)
		{
			cell = dragList.list.cellList[i] as TitleListItem;
			if(cell.titleVo != null)
				cell.titleVo.is_current = 0;
			cell.checkBox.Selected = false;
			arr.Add(cell);
		}
		setListData(arr);
	}
}
