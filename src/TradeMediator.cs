/*
 * Connects the trade window to notifications. ListNotificationInterests names the messages the
 * window reacts to, and HandleNotification forwards each one to a TradeWindow method, casting the
 * body where one is needed. The mediator holds no state of its own; the view it was built with
 * does all the work.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class TradeMediator : Mediator {
	public new const string NAME = "TradeMediator";

	// 返回 view 部件
    public new TradeWindow view
    {
        get
        {
            // Casts with as, so a view component of any other type gives null here.
            return ViewComponent as TradeWindow;
        }
    }

    // constructor
    public TradeMediator(System.Object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    // 是否執行此Mediator
    public override IList<string> ListNotificationInterests()
    {
        // Only names in this list reach HandleNotification; a name handled in the switch but left
        // off this list is never delivered.
        List<string> interestList = new List<string>();
        interestList.Add("packListItemInitFinish");
        interestList.Add("rGetPackInfo");
        interestList.Add("RefreshPackItem");
        interestList.Add("rPutInTrade");
        interestList.Add("rTakeOutTrade");
        interestList.Add("aPutInTrade");
        interestList.Add("aTakeOutTrade");
        interestList.Add("aAtivateTradeButton");
        interestList.Add("aTradeSuccess");
        interestList.Add("rLockTrade");
        interestList.Add("aOppositeLock");


        return interestList;
    }

   

	public override void HandleNotification(INotification notification)
	{
        String name = notification.Name;
        System.Object body = notification.Body;

        switch (name) {
            case "packListItemInitFinish":
                view.PackInitFinsh();
                break;
            case "rGetPackInfo":
                view.sortPack();
                break;
            case "RefreshPackItem":
                view.updateItems(body as UpdateVO);
                break;
            // Both r-prefixed item messages pass true, which tells TradeWindow.tradeOperate to
            // fill the player's own slot row. The a-prefixed ones below pass false, which fills
            // the other side's row.
            case "rPutInTrade":
                view.tradeOperate(body as List<ToolVO>, true);
                break;
            case "rTakeOutTrade":
                view.tradeOperate(body as List<ToolVO>, true);
                break;
            case "aPutInTrade":
                view.tradeOperate(body as List<ToolVO>, false);
                break;
            case "aTakeOutTrade":
                view.tradeOperate(body as List<ToolVO>, false);
                break;
            case "aAtivateTradeButton":
                view.ativateTradeButton();
                break;
            case "aTradeSuccess":
                break;
            case "rLockTrade":
                view.lockTrade();
                break;
            case "aOppositeLock":
                view.oppositeLock();
                break;
        }
	}

   

}
