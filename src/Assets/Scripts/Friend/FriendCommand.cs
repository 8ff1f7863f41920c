/*
 * Dispatches friend notifications. Each name beginning with s calls the FriendProxy method of the
 * same name, with the body cast to the type that method takes, and the proxy is fetched from the
 * facade on first use. sGetAuto and sSendAuto share sAutoPower, and sClickMainFriendItem goes to
 * FriendUtil.showMenu instead.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FriendCommand : SimpleCommand
{
	FriendProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		}
		switch (notification.Name)
		{
		case "sGoodFriendInfo":
			proxy.sGoodFriendInfo();
			break;
		case "sBlackInfo":
			proxy.sBlackInfo();
			break;
		case "sFoesInfo":
			proxy.sFoesInfo();
			break;
		case "sFriendPushInfo":
			proxy.sFriendPushInfo();
			break;
		case "sNearInfo":
			proxy.sNearInfo();
			break;
		case "sFindFriend":
			// Each cast throws if the body has another type; for example, sDelFriend needs a
			// List<long>, not a single id.
			proxy.sFindFriend((string)b);
			break;
		case "sAddFriendToList":
			proxy.sAddFriendToList((Hashtable)b);
			break;
		case "sDelFriend":
			proxy.sDelFriend((List<long>)b);
			break;
		case "sDelBlack":
			proxy.sDelBlack((List<long>)b);
			break;
		case "sGoToFoe":
			proxy.sGoToFoe((long)b);
			break;
		case "sSendPower":
			proxy.sSendPower((long)b);
			break;
		case "sGetAuto":
		case "sSendAuto":
			proxy.sAutoPower((int)b);
			break;
		case "sClickMainFriendItem":
			FriendUtil.showMenu(b as FriendVO);
			break;
		}
	}
}
