/*
 * Forwards loop-task notifications to LoopTaskWindow. "rLoopTaskInfo" bodies go to setData as
 * Proto51400344, and "rDeliverTask" calls awardResult without passing any data. Only these two
 * names are subscribed, so the facade delivers no others to HandleNotification.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using UnityEngine;
public class LoopTaskMediaor:Mediator
{    
        public new const string NAME = "LoopTaskMediaor";

        public LoopTaskMediaor(object viewComponent) : base(NAME, viewComponent)
        {
        }

        /// <summary>
        /// 得到窗体
        /// </summary>
        /// <returns>窗体对象</returns>
        public LoopTaskWindow getView()
        {
            // Returns null when the view component is not a LoopTaskWindow.
            return this.ViewComponent as LoopTaskWindow;
        }



        /// <summary>
        /// 此模块关注的notification
        /// </summary>
        /// <returns>通知列表</returns>
        public override IList<string> ListNotificationInterests()
        {           
            List<string> a = new List<string>();   
            a.Add("rLoopTaskInfo");
            a.Add("rDeliverTask");
            return a;
        }

        /// <summary>
        /// 收到关注的notification后，处理
        /// </summary>
        /// <param name="notification">要处理的notification</param>
        public override void HandleNotification(INotification notification)
        {
            string name = notification.Name;
            object body = notification.Body;
            
            switch (name)
            {
                case "rLoopTaskInfo":
                    // A body of another type reaches setData as null.
                    getView().setData(body as Proto51400344);
                    break;
                case "rDeliverTask":
                    getView().awardResult();
                    break;
            }
        }
    
   }
