/*
 * Connects PureMVC notifications to the MountIllusionWindow this mediator wraps. It subscribes to
 * four notification names and passes each notification's body to the matching window method: level
 * data, the model to preview, the equip reply, and single-entry refreshes. The window registers
 * this mediator before it sends its first data request, and removes it again by NAME when the
 * window is destroyed.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MountIllusionMediator : Mediator
{
	public const string NAME = "MountIllusionMediator";

	public MountIllusionMediator(object viewComponent):base(NAME,viewComponent)
	{
	}

	public MountIllusionWindow view
	{
        get { return this.ViewComponent as MountIllusionWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
        List<string> temp = new List<string>();
        temp.Add("rGetMounIllusion");
	    temp.Add("LookMountIllusionInfo");
        temp.Add("rSelectMountIllusion");
        temp.Add("refreshMountIllusiondata");
        return temp;

	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
        object data = notification.Body;


	    switch (name)
	    {
	        case "rGetMounIllusion":
	            // The two message bodies are cast with `as`, so a body of the wrong type arrives
	            // as null. The two id notifications unbox straight to int, which throws if the
	            // body is not an int.
	            view.setData(data as Proto.Proto51400406);
	            break;
            case "LookMountIllusionInfo":
	            view.setMountModel((int)data);
	            break;
            case "rSelectMountIllusion":
	            view.setButton((int)data);
	            break;
            case "refreshMountIllusiondata":
	            view.refreshMountIllusionData(data as Proto.Proto80400604);
	            break;

	    }
	}
}
