/*
 * Maps each faction notification to a FactionProxy request, casting the body to the type that
 * request takes. Several names share one proxy method and differ only by a fixed code: accept and
 * reject send 1 and 2 to sOperationAudit, and the post change, leader change and member removal
 * notifications send 1, 2 and 3 to sMemberOperate. The proxy is looked up on every call, so it
 * must be registered before any of these notifications is sent.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	public class FactionCommand : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			object b = notification.Body;
			FactionProxy proxy = Facade.RetrieveProxy(FactionProxy.NAME) as FactionProxy;
			switch (notification.Name)
			{
			case "sHasFaction":
				proxy.sHasFaction();
				break;
			case "sFactionList":
				// The body must be a List<int> holding page and filter, in the order sFactionList
				// reads them.
				proxy.sFactionList((List<int>)b);
				break;
			case "sJoinInFaction":
				// The body is a List<object> of boxed int faction indexes.
				proxy.sJoinInFaction((List<object>)b);
				break;
			case "sCancelJoinInFaction":
				proxy.sCancelJoinInFaction((int)b);
				break;
			case "sCreateFaction":
				// The Hashtable needs "name", "intro" and "type" keys; see sCreateFaction.
				proxy.sCreateFaction((Hashtable)b);
				break;
			case "sMyFactionInfo":
				proxy.sMyFactionInfo();
				break;
			case "sMemberManager":
				proxy.sMemberManager((int)b);
				break;
			case "sFactionLog":
				proxy.sFactionLog((int)b);
				break;
			case "sFactionAudit":
				proxy.sFactionAudit((int)b);
				break;
			case "sAcceptFactionAudit":
				// The body is a List<long> of role ids; accept and reject share one request and
				// differ only by the code.
				proxy.sOperationAudit((List<long>)b, 1);
				break;
			case "sRejectFactionAudit":
				proxy.sOperationAudit((List<long>)b, 2);
				break;
			case "sFactionAccept":
				proxy.sFactionAccept();
				break;
			case "sfactionPostMan":
				// The body is a boxed long role id; the three member operations differ only by the
				// code.
				proxy.sMemberOperate((long)b, 1);
				break;
			case "sfactionChangeToLeager":
				proxy.sMemberOperate((long)b, 2);
				break;
			case "sLeaveFaction":
				proxy.sMemberOperate((long)b, 3);
				break;
			case "sExitFaction":
				proxy.sExitFaction();
				break;
			case "sEditFactionIntro":
				proxy.sEditFactionIntro((string)b);
				break;
			case "sRecruitFaction":
				proxy.sRecruitFaction();
				break;
			case "sFactionDonate":
				// The Hashtable needs "type", "count" and "isBroadcast" keys, each holding an int.
				proxy.sFactionDonate((Hashtable)b);
				break;
			case "sDonateLeft":
				proxy.sDonateLeft();
				break;
			case "sFactionSkill":
				proxy.sFactionSkill();
				break;
			case "sLearnFactionSkill":
				proxy.sLearnFactionSkill((string)b);
				break;
			case "sCrystal_FactionList":
				proxy.sCrystalFactionList((int)b);
				break;
			case "sEnterOtherFaction":
				proxy.sEnterOtherFaction((int)b);
				break;
			case "sSalaryFaction":
				proxy.sSalaryFaction();
				break;
			}
		}
	}
}
