/*
 * Maps each team fuben notification to a FuBenTeamProxy call and converts the body to what that
 * call takes. The proxy is looked up on first use and reused by this command instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FuBenTeamCommand : SimpleCommand
{
	FuBenTeamProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(FuBenTeamProxy.NAME) as FuBenTeamProxy;
		}
		switch (notification.Name)
		{
		case "sFubenTeamInfo":
			// The direct casts need a boxed int, a bool or the exact list type. Convert.ToInt64
			// accepts any numeric body or a numeric string.
			proxy.sFubenTeamInfo((int)b);
			break;
		case "sFubenTeamInfo2":
			// Asking with 0 fetches the player's own team.
			proxy.sFubenTeamInfo(0);
			break;
		case "sFubenSwitch":
			proxy.sFubenSwitch((int)b);
			break;
		case "sFubenInto":
			proxy.sFubenInto((List<int>)b);
			break;
		case "sFubenPrepare":
			proxy.sFubenPrepare((bool)b);
			break;
		case "sExitTeam":
			proxy.sExitTeam();
			break;
		case "sTeamerCloseWindow":
			proxy.sTeamerCloseWindow();
			break;
		case "sFubenDissolve":
			proxy.sFubenDissolve();
			break;
		case "sTeamOut":
			proxy.sTeamOut(Convert.ToInt64(b));
			break;
		case "sFubenRecruitAll":
			proxy.sFubenRecruitAll();
			break;
		case "sFubenTeamFriend":
			proxy.sFubenTeamFriend();
			break;
		case "sFubenInviteToTeam":
			proxy.sFubenInviteToTeam(Convert.ToInt64(b));
			break;
		case "sFubenApplyToTeam":
			proxy.sFubenApplyToTeam((List<long>)b);
			break;
		case "sRecruitNewbie":
			proxy.sRecruitNewbie((int)b);
			break;
		case "sFubenRecruit":
			proxy.sFubenRecruit(Convert.ToInt64(b));
			break;
		case "sInviteToTeam":
		case "sApplyToTeam":
			// Both answer notifications share one proxy method, which branches on the notification
			// name.
			proxy.sAnswer(notification.Name, (Hashtable)b);
			break;
		}
	}
}
