/*
 * Routes two notifications to DailyTaskProxy: an info request, and a reward claim whose body must
 * be a boxed int.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

public class DailyTaskCommand : SimpleCommand
{
    private DailyTaskProxy proxy;

    public override void Execute(INotification notification)
    {
        // The proxy is looked up on the first Execute and cached.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(DailyTaskProxy.NAME) as DailyTaskProxy;
        }
        String name = notification.Name;
        Object body = notification.Body;
        switch (name)
        {
            case "SGetDailyTaskInfo":
                proxy.sGetDailyTaskInfo();
                break;
            case "SGetDailyTaskReward":
                proxy.sGetDailyTaskReward((int)body);
                break;
        }
    }
}
