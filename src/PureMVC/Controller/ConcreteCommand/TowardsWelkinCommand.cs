/*
 * Turns TowardsWelkin request notifications into calls on TowardsWelkinProxy, which is fetched
 * once from the facade when the command is built. Execute switches on the notification name and
 * passes the body only to the vote-info, vote and watch requests. Unknown names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
public class TowardsWelkinCommand : SimpleCommand
{
	TowardsWelkinProxy proxy;
	public TowardsWelkinCommand():base()
	{
		proxy=Facade.RetrieveProxy(TowardsWelkinProxy.NAME) as TowardsWelkinProxy;
	}
	override public void Execute(INotification notification)
	{
		object body = notification.Body;
		string type = notification.Name;
		switch(type)
		{
			case "s_EnterTowardsWelkin":
				proxy.sEnterTowardsWelkin();
				break;
			case "s_GetTowardsWelikinQulify":
				proxy.sGetQualify();
				break;
			case "s_GetVotePanelInfo":
				proxy.sGetVoteInfo(body);
				break;	
			case "s_Vote":
				proxy.sVote(body);
				break;	
			case "s_GetWelkinRankInfo":
				proxy.sGetRankingInfo();
				break;	
			case "s_AskWatch":
				proxy.SAskWatch(body);
				break;	
		}
	}
}
