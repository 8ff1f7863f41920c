/*
 * Bridges PureMVC notifications into the task singleton. Task list data sent as "rTaskList" goes
 * to TaskControl.setData, and single changes sent as "rTaskUpdate" go to TaskControl.update. A
 * body of the wrong type reaches them as null.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TaskMediator : Mediator
{
    new public const string NAME = "TaskMediator";

    public TaskMediator(string mediatorName = null, UnityEngine.Object viewComponent = null) : base(mediatorName, viewComponent) 
    {

    }

    public override IList<string> ListNotificationInterests()
    {
		List<string> mList = new List<string>();
		mList.Add("rTaskList");
		mList.Add("rTaskUpdate");
        return mList;
    }

    public override void HandleNotification(INotification notification)
    {
        string type = notification.Name;
        object obj = notification.Body;
		switch (type)
		{
			case "rTaskList":
				TaskControl.getInstance().setData(obj as List<TaskVO>);
				break;
			case "rTaskUpdate":
				TaskControl.getInstance().update(obj as TaskUpdateVO);
				break;
		}
    }
}
