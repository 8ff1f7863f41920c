/*
 * Shows hunter rewards in a one-row horizontal DragList read from the "hunter" config. OnStart
 * sizes the window and registers the mediator. OnLaterStart builds the widgets and loads the data,
 * one HunterAwardVO per configured id.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class HunterAwardWindow : Window
{

    HunterAwardMediator mediator;
    private UISprite titleBg;
    private UILabel lblTitle;
    private UISprite bg;
    private Dictionary<string, object> dic;
    private DragList dragList;
    private List<object> configList;

    protected override void OnStart()
    {
        base.OnStart();
        setSize(654, 396);
        setBGStyle("cellbg1");
        mediator = new HunterAwardMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
    }

    /// <summary>
    /// The UI is built here rather than in OnStart, after the base window has run its own start
    /// steps.
    /// </summary>
    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        InitUI();
    }

    private void InitUI()
    {
        titleBg = UICreate.createUISprite(content, "titleBg6", 328, 19, null, null);
        titleBg.SetDimensions(314, 39);
        titleBg.depth = 1;
        lblTitle = UICreate.createLabel(content, LanUtil.getValue(110424), 279, 17, 100, 30, 20);//猎魔奖励
        lblTitle.fontSize = 24;
        lblTitle.effectStyle = UILabel.Effect.Outline;
        lblTitle.effectColor = new Color(147 / 255f, 45 / 255f, 205 / 255f);
        lblTitle.depth = 2;
        bg = UICreate.createUISprite(content, "defaultBaseboard3", 161, 0, null, null);
        bg.SetDimensions(618, 318);
        bg.transform.localPosition = new Vector3(327,-166,0);
        dragList = new DragList(content, new Vector4(246, -104, 640, 282), DragList.Horizontal, "dragList");
        // Cells are 100 by 100, laid out 6 by 1.
        dragList.setCell<HunterAwardItem>(100, 100, 6, 1, 0F);
        dragList.setLocation(77, -63, -1);
        dragList.depth = getParentDepth() + 6;
        dic = ConfigManager.getInstance().getMiniJson("hunter") as Dictionary<string, object>;
        // The "id" list holds the reward ids. Each id also keys its own bind and count, e.g. id
        // "5" is read through "5.bind" and "5.count".
        configList = JsonUtil.getMiniObject(dic,"id") as List<object>;

        SetData();
    }

    private void SetData()
    {
        // Config order is kept, and each id becomes one cell.
        List<object> list = new List<object>();
        for (int i = 0; i < configList.Count; i++)
        {
            HunterAwardVO vo = new HunterAwardVO();
            vo.id = configList[i].ToString();
            vo.bind = JsonUtil.getInt(dic, vo.id + ".bind");
            vo.count = JsonUtil.getInt(dic, vo.id + ".count");
            list.Add(vo);
        }
        dragList.setListData(list);
    }

    public override void destroy()
    {
       
        base.destroy();
    }
}
