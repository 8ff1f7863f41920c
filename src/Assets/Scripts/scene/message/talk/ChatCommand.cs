/*
 * Routes chat notifications. It opens a private chat, opens or closes the chat window, buys horns
 * through the usual mall purchase ("sMallBuy"), and passes flaunted items to FlauntProxy.
 */
using System.Collections;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 聊天窗口的打开与关闭、私聊,买喇叭(商城的普通商店里买),在频道里炫耀物品
/// </summary>
public class ChatCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		switch (notification.Name)
		{
		case "chatOpenPrivtae":
			ChatWindow.getInstance().openPrivate(b as PrivateChatVO);
			break;
		case "chatOpenClose":
			// The body must be a boxed int: 0 closes the window, and any other value shows it.
			if ((int)b == 0)
				ChatWindow.getInstance().destroy();
			else
				ChatWindow.getInstance().show();
			break;
		case "sBuyHorn":
			Hashtable ht = new Hashtable();
			ht["shop_type"] = MallConfig.typeArr[MallConfig.USUAL];
			ht["item_id"] = int.Parse(ChatUtil.HORN_ID);
			// The notification body is the number of horns to buy.
			ht["item_amount"] = (int)b;
			SendNotification("sMallBuy", ht);
			break;
		case "sSendFlaunt":
			(Facade.RetrieveProxy(FlauntProxy.NAME) as FlauntProxy).sSendFlaunt(b as FlauntSendVO);
			break;
		}
	}
}
