/*
 * Forwards dungeon notifications to the FuBenProxy method of the same name, casting the body to
 * that method's parameter type. Names not listed fall through without effect.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FuBenCommand : SimpleCommand
{
	FuBenProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		// Looked up on first use. If FuBenProxy is not registered, proxy stays null and the switch
		// throws a NullReferenceException.
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(FuBenProxy.NAME) as FuBenProxy;
		}
		switch (notification.Name)
		{
		case "sExchallengeFuben":
			// Needs at least three entries, in this order: fuben id, piece, chapter.
			proxy.sExchallengeFuben((List<int>)b);
			break;
		case "sFubenExit":
			proxy.sFubenExit();
			break;
		case "sFubenPause":
			proxy.sFubenPause();
			break;
		case "sFubenStart":
			proxy.sFubenStart();
			break;
		case "sTurnCard":
			proxy.sTurnCard((int)b);
			break;
		case "sFubenList":
			proxy.sFubenList();
			break;
		case "sFubenChapter":
			proxy.sFubenChapter();
			break;
		case "sFubenZhanyao":
			proxy.sFubenZhanyao((int)b);
			break;
		case "sZhayaoAwardInfo":
			proxy.sZhayaoAwardInfo((int)b);
			break;
		case "sFubenTime":
			proxy.sFubenTime((int)b);
			break;
		case "sFubenAddTimes":
			// Needs boxed int values under "id" and "num".
			proxy.sFubenAddTimes((Hashtable)b);
			break;
		case "sBuyFubenTime":
			proxy.sBuyFubenTime((int)b);
			break;
		case "sBuyFubenStrength":
			proxy.sBuyFubenStrength((int)b);
			break;
		case "sFubenReveiveInfo":
			proxy.sFubenReveiveInfo((int)b);
			break;
		case "sFubenBuyUse":
			proxy.sFubenBuyUse((int)b);
			break;
		case "sDramaFubenStart":
			proxy.sDramaFubenStart((int)b);
			break;
		case "sDramaFubenStep":
			proxy.sDramaFubenStep((int)b);
			break;
		case "sTransferToSpecialPosition":
			// The BaseVo supplies sceneId, posX and posY.
			proxy.sTransferToSpecialPosition((BaseVo)b);
			break;
		case "sTransferNewBie":
			proxy.sTransferNewBie((BaseVo)b);
			break;
		case "sSceneChange":
			proxy.sSceneChange((int)b);
			break;
		}
	}
}
