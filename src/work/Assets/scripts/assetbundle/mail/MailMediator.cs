/*
 * PureMVC mediator for MailWindow. It subscribes to mail notification names and routes four of
 * them to the window. "rMailDetailInfo" fills the read popup. "rSubmitAttachment" refreshes an
 * open ReadMailPane. "rDeleteMail" and "rMailList" rebuild the list for the tab recorded in
 * MailDataCenter.currentTabName.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

// 与MailPane相关的中介者
public class MailMediator : Mediator {
    /// <summary>
    /// MailWindow registers this mediator and removes it under this name in its destroy.
    /// </summary>
    public new const string NAME = "MailMediator";

    public MailMediator(object viewComponent) : base(NAME, viewComponent) {

    }

    public MailWindow getView() {
        // The "as" cast gives null if the view component is not a MailWindow.
        return (ViewComponent as MailWindow);
    }
    /// <summary>
    /// Lists the notification interests.
    /// 监听的通知
    /// </summary>
    /// <returns>
    /// The notification interests.
    /// </returns>
    public override IList<string> ListNotificationInterests() {
        List<string> result = new List<string>();
        result.Add("rMailDetailInfo");
        result.Add("rDeleteMail");
        result.Add("rSubmitAllAttachment");
        result.Add("rSubmitAttachment");
        result.Add("haveNewMail");
        result.Add("rMailList");
        return result;
    }
    //处理监听的通知
    public override void HandleNotification(INotification notification) {
        string name = notification.Name;
        object body = notification.Body;
        switch (name) {
            case "rMailDetailInfo":
                this.getView().OpenReadMailPopUp(body as MailInfoVO);
                break;
            case "rSubmitAttachment":
                if (ReadMailPane.isOpened) {
                    ReadMailPane.getInstance().requestInfoAgain();
                }
                break;
            case "rDeleteMail":
            case "rMailList":
                // MailProxy sends "rMailList" with deposit_mail_amount as an int body and
                // "rDeleteMail" with no body. After a delete the count is therefore 0, which hides
                // the new-mail tip.
                refreashData(body is int ? (int)body : 0);
                break;
        }
    }

    private void refreashData(int mailNumber = 0) {
        // An unknown or unset tab name falls back to the full list, the same as "all".
        switch (MailDataCenter.currentTabName) {
            case "all":
                this.getView().addNewMessage(MailDataCenter.allMail, mailNumber);
                break;
            case "haveRead":
                this.getView().addNewMessage(MailDataCenter.haveRead, mailNumber);
                break;
            case "unRead":
                this.getView().addNewMessage(MailDataCenter.noRead, mailNumber);
                break;
            default:
                this.getView().addNewMessage(MailDataCenter.allMail, mailNumber);
                break;
        }
    }

}
