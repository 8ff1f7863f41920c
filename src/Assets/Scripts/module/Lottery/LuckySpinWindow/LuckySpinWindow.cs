/*
 * Serves as the shared window for both spin wheels, and the subclasses choose the wheel through
 * GetWindow. OnStart resets the click lock and adds LuckySpinPanel, LuckySpinLog and LuckSpinTitle
 * as children. It also builds the tab ButtonList, swaps in a custom close button, and later
 * requests sGetSpinInfo with 0 for the purchase wheel and 1 otherwise. Server replies arrive
 * through SetInitData, SetLotteryData and SetLog, which forward the message fields to the three
 * parts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class LuckySpinWindow : Window
{
	private LuckySpinPanel luckSpinPanel;
	private LuckySpinLog luckSpinLog;
	private LuckSpinTitle luckSpinTitle;
	private ButtonList buttonList;
	private CustomInlayButton closeBtn;

	protected override void OnStart()
	{
		base.OnStart();

        setSize(1038, 620);
        // canClick is static, so it is reset here in case an earlier window closed while it was
        // still false.
        LuckySpinConfig.canClick = true;
        GameObject winbase = UICreate.createGameObject(content, 0, 0, 0);
        luckSpinPanel = winbase.AddComponent<LuckySpinPanel>();
        luckSpinPanel.SetWindow(GetWindow());
        winbase = UICreate.createGameObject(content, 0, 0, 0);
        luckSpinLog = winbase.AddComponent<LuckySpinLog>();
        winbase = UICreate.createGameObject(content, 0, 0, 0);
        luckSpinTitle = winbase.AddComponent<LuckSpinTitle>();
        luckSpinTitle.SetWindow(GetWindow());

        GameObject buttonListObj = new GameObject("ButtonList");
        buttonList = buttonListObj.AddComponent<ButtonList>();
        buttonListObj.layer = content.layer;
        buttonListObj.transform.parent = content.transform;
        buttonList.transform.localPosition = new Vector3(-127, -7, 0);
        buttonList.setType((int)LuckySpinConfig.GetButtonList(), GetWindow());
        buttonList.onCreateCompletely = ButtonComplete;
        // The built-in close button is hidden; closeBtn replaces it and its handler also sends
        // sCloseSpinWindow.
        btnClose.gameObject.SetActive(false);
        closeBtn = UICreate.createCustomInlayButton(content, "closeBtn", "closebtn_up", "closebtn_press", "",
        981, -4, OnCloseClick, "MyUISettings", true);
        closeBtn.setDepth(10);
        // 等转盘上的物品格建好再要转盘信息
        FrameTimerManager.getInstance("default").add(2, 1, () => AppFacade.getInstance().SendNotification("sGetSpinInfo", GetWindow() == LuckySpinConfig.PurchaseSpin ? 0 : 1));
    }

    private void ButtonComplete()
    {
        ArrayList pageArr = buttonList.pageArr;
        for (var i = 0; i < pageArr.Count; i++)
        {
            // openList[0] governs the SpinPurchase tab and openList[1] the SpinRecharge tab. A tab
            // is enabled only when its status is 1, and any other button name keeps 0, so that
            // button is greyed and disabled.
            var openStatus = 0;
            Button btn = pageArr[i] as Button;
            switch (btn.name)
            {
                case "SpinPurchase":
                    openStatus = LuckySpinConfig.openList[0];
                    break;
                case "SpinRecharge":
                    openStatus = LuckySpinConfig.openList[1];
                    break;
	        }

            btn.SetBtnGray(openStatus != 1);
            btn.enable = openStatus == 1;
        }
    }

    private void OnCloseClick(GameObject go)
    {
        // The close notification is sent before destroy(), which in the subclasses also clears
        // their Instance.
        AppFacade.getInstance().SendNotification("sCloseSpinWindow");
        destroy();
    }
	
	protected override void OnLaterStart()
	{
        base.OnLaterStart();
		setLocation(-444, 336 , -10);
    }
    
	private IEnumerator SetWindowLocation(Vector3 loc)
	{
		yield return 1;
		gameObject.transform.parent.transform.localPosition = loc;
    }

    public void SetInitData(Proto50101801 msg)
    {
        // left_time is the remaining draw count shown by the log, while the start, end and left
        // ticks drive the title.
        luckSpinLog.SetData(msg.left_time);
        luckSpinTitle.SetData(msg.start_tick, msg.end_tick, msg.left_tick);
        luckSpinPanel.SetData(msg.item_list, msg.cost, msg.baseline);
    }

    public void SetLotteryData(Proto50101802 msg)
    {
        luckSpinLog.SetData(msg.left_time);
        // A draw changes only the draw count and the wheel; the title and button costs stay as
        // they were.
        luckSpinPanel.SetLotteryData(msg.item_index_list);
    }

    public void SetLog(Proto81400911 msg)
    {
        luckSpinLog.SetLog(msg.record_list);
    }

    /// <summary>
    /// The base version returns an empty string, which both SetWindow methods treat as the recharge
    /// wheel.
    /// </summary>
    protected virtual string GetWindow()
    {
        return "";
    }
}
