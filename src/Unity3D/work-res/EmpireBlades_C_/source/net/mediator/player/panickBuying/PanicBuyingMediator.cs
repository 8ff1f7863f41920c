/*
 * PureMVC mediator that forwards the "rPanicInfo" notification to the panic-buying window. It
 * declares that single interest, and when the notification arrives it casts the body to
 * Proto50101301 and hands it to the view's setData.
 */
using System.Collections.Generic;

namespace AssemblyCSharp {
	using PureMVC.Patterns;
	using PureMVC.Interfaces;
	using Proto;
	
	/** 
 	* 玩家功能模块调用类 
 	*/
	public class PanicBuyingMediator : Mediator {
		/** mediator唯一名称 */
		public const string NAME = "PanicBuyingMediator";
		
		/** 构建 */
		public PanicBuyingMediator (string mediatorName = null, UnityEngine.Component viewComponent = null) : base (mediatorName, viewComponent)
		{
		}
		
		public PanicBuyingWindow view {
			get {
				return ViewComponent as PanicBuyingWindow;
			}
		}
		
		override public IList<string> ListNotificationInterests ()
		{
			IList<string> arr = new List<string> ();
			arr.Add ("rPanicInfo");
			return arr;
		}
		
		override public void  HandleNotification (INotification notification)
		{
			string name = notification.Name;
			object body = notification.Body;
			switch (name) {
				case ("rPanicInfo"):
					// The as-cast gives null instead of throwing, so a body of another type
					// reaches setData as null.
					view.setData (body as Proto50101301);
					break;
			}
		}
	}
}
