/*
 * Connects the pet window to PureMVC notifications. ListNotificationInterests registers the names
 * this mediator receives, and HandleNotification routes each one by name to a method on the
 * CutePetWindow view or on one of its petsPanel sub-panels, casting the body to the type that
 * method takes. The view is the viewComponent given to the constructor and is fetched again on
 * every notification, so the mediator keeps no state of its own.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CutePetMediator : Mediator
{
    public const string NAME = "CutePetMediator";
    public CutePetMediator(System.Object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    public CutePetWindow getView()
    {
        // The constructor must be given a CutePetWindow; as returns null for any other type, and
        // every handler below dereferences the result.
        return this.ViewComponent as CutePetWindow;
    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        // Only names in this list reach HandleNotification; a listed name with no case in the
        // switch is received and does nothing.
        System.Collections.Generic.List<string> notificationList = new System.Collections.Generic.List<string>();
        notificationList.Add("rFusePet");
        notificationList.Add("rGetPetInfo");
        notificationList.Add("selectePet");
        notificationList.Add("rGetPetLIst");
        notificationList.Add("rGetPetGrowUp");
        notificationList.Add("rPromotoPetGrowUp");
        notificationList.Add("rGetPetSoul");
        notificationList.Add("rUpdatePetSoul");
        notificationList.Add("rGetPetSkillList");
        notificationList.Add("rGetPetSkillPackList");
        notificationList.Add("addPetSkill");
        notificationList.Add("setPetListIndex");
        notificationList.Add("delPetSkill");
        notificationList.Add("rAddPetSkillList");
        notificationList.Add("rEatPetSkillList");
        notificationList.Add("rAddPetSkillPack");
        notificationList.Add("rEatPetSkillPack");
        notificationList.Add("rListEatList");
        notificationList.Add("rRealizePetSkillError");
        notificationList.Add("rFusePetSuss");
        notificationList.Add("rRemoveFusePet");
        notificationList.Add("rsPetSkillEat");
        notificationList.Add("enableChangeNameBtn");
        notificationList.Add("UpdateMoney");
        notificationList.Add("R_PANEL_MONEY");
        return notificationList;
    }

    public override void HandleNotification(INotification notification)
    {
        String name = notification.Name;
        // Object is System.Object here; bodies are cast with as, so a body of the wrong type
        // reaches the handler as null.
        Object body = notification.Body;

        switch (name)
        {
            case "rGetPetLIst": getView().setPetList(body as System.Collections.Generic.List<System.Object>); break;
            case "selectePet": getView().petsPanel.setSelectPet(); break;
            case "rGetPetInfo": getView().setPetDetailInfo(body as PetDetailInfoVO); break;
            case "rPromotoPetGrowUp": getView().petsPanel.petGrowUP.rGrowUpHandler(body as PetGrowUpVO); break;
            case "rGetPetSoul": getView().petsPanel.petForgeSoul.setSoulData(body as PetSoulVO); break;
            case "rUpdatePetSoul": getView().petsPanel.petForgeSoul.forgeSoulReturn(body as PetSoulVO); break;
            case "rGetPetGrowUp": getView().petsPanel.petGrowUP.setGrowUpValue(body as PetGrowUpVO); break;
            case "rRemoveFusePet": getView().petsPanel.petFuse.resetFuseData(); break;
            case "rFusePet": getView().petsPanel.petFuse.setFuseData(body as PetDetailInfoVO); break;
            // Unboxes directly, so the body must be a boxed int, otherwise InvalidCastException is
            // thrown.
            case "setPetListIndex": getView().petsPanel.petListPanel.setIndex((int)body); break;
            case "rFusePetSuss": getView().petsPanel.petFuse.playEffect(); break;
            case "enableChangeNameBtn": getView().petsPanel.petInfomations.enableNameBtn(); break;
            case "UpdateMoney": getView().setMoney(); break;
            // setPanelMoney receives null unless the body is a Proto51400152 message.
            case "R_PANEL_MONEY": getView().setPanelMoney(body as Proto.Proto51400152); break;
        }
    }
}
