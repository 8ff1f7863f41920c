/*
 * Delivers level-award replies to LevelAwardWindow. r_GetLvAwardInfo carries the whole reward list
 * for SetData, and r_GetLvAward carries the claimed level so the window can update matching cells.
 * The window registers this mediator in OnStart and removes it in destroy.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;

//等级奖励Mediator
public class LevelAwardMediator : Mediator
{
    public new const string NAME = "LevelAwardMediator";
    public LevelAwardMediator(object viewComponent)
        : base(LevelAwardMediator.NAME, viewComponent)
    {
    }

    public LevelAwardWindow getView()
    {
        return ViewComponent as LevelAwardWindow;
    }
    
    public override IList<string> ListNotificationInterests()
    {
        List<string> noteList = new List<string>();
        noteList.Add("r_GetLvAwardInfo");
        noteList.Add("r_GetLvAward");
        return noteList;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object o = notification.Body;

        switch (name)
        {
            case "r_GetLvAwardInfo":
                // The body is the fresh List<ProtoLvlReward> built by LevelAwardProxy.
                getView().SetData((List<ProtoLvlReward>)o);
                break;

             case "r_GetLvAward":
                getView().rGetAward((int)o);
                break;
        }
           
    }
}
