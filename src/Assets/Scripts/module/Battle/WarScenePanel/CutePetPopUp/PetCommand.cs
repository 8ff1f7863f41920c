/*
 * Caches PetProxy on first use and routes each request name to the matching proxy method. The body
 * is cast per case: message objects pass straight through, sChangePetName needs a string,
 * sUpdatePetSoul a boxed int, sFuseAdd a boxed long and sFusePet a Hashtable. A body boxed as
 * another numeric type, or a null body for int and long, throws. Unknown names do nothing.
 */
using System.Collections;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 宠物的请求交给 PetProxy
/// </summary>
public class PetCommand : SimpleCommand
{
	PetProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(PetProxy.NAME) as PetProxy;
		}
		object body = notification.Body;
		switch (notification.Name)
		{
		case "sGetPetList":
			proxy.sGetPetList();
			break;
		case "sGetPetInfo":
			proxy.sGetPetInfo();
			break;
		case "sFightOrSitePet":
			proxy.sFightOrSitePet();
			break;
		case "sAddSkill":
			proxy.sAddSkill((Proto11400504)body);
			break;
		case "sChangePetName":
			proxy.sChangePetName((string)body);
			break;
		case "sFreePetLife":
			proxy.sFreePetLife();
			break;
		case "sSendProtect":
			proxy.sSendProtect((Proto11400523)body);
			break;
		case "sGetPetGrowUp":
			proxy.sGetPetGrowUp();
			break;
		case "sPromotoPetGrowUp":
			proxy.sPromotoPetGrowUp();
			break;
		case "sGetPetSoul":
			proxy.sGetPetSoul();
			break;
		case "sUpdatePetSoul":
			proxy.sUpdatePetSoul((int)body);
			break;
		case "sFusePet":
			proxy.sFusePet((Hashtable)body);
			break;
		case "sFuseAdd":
			proxy.sFuseAdd((long)body);
			break;
		case "sFuseBuy":
			proxy.sFuseBuy((Proto11400522)body);
			break;
		case "sCreateSkill":
			proxy.sCreateSkill((Proto11400510)body);
			break;
		case "sChoosePetSkill":
			proxy.sChoosePetSkill((Proto11400511)body);
			break;
		case "sGetLuck":
			proxy.sGetLuck();
			break;
		case "sMixBook":
			proxy.sMixBook((Proto11400512)body);
			break;
		}
	}
}
