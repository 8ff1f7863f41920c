/*
 * Maps the two level-award request notifications to LevelAwardProxy, which is looked up once in
 * the constructor. s_GetLvAward needs the level to claim as a boxed int body.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using UnityEngine;

//等级奖励Command
public class LevelAwardCommand : SimpleCommand
{
    private LevelAwardProxy proxy;
    public LevelAwardCommand()
    {
        proxy = (Facade.RetrieveProxy(LevelAwardProxy.NAME) as LevelAwardProxy);
    }

    public override void Execute(INotification notification)
    {
        object o = notification.Body;
        string name = notification.Name;
        switch (name)
        {
            case "s_GetLvAwardInfo":
                proxy.sGetLvAwardInfo();
                break;
            
            case "s_GetLvAward":
                proxy.sGetAward((int)o);
                break;
        }
    }
}
