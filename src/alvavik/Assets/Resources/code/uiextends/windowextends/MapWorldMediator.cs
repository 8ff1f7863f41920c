/*
 * Forwards map notifications to MapWorldWindow. closeMiniMap destroys the window. rShowAssignMap
 * and rSceneChanged both show a scene id on the current-map tab. r_FECarPositionInfo moves the
 * escort car marker.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 地图窗口的中介:传送后关闭窗口,世界地图"打开"一个场景时在当前地图页显示,换了场景时当前地图页跟着
/// 商车场景里当前地图跟着商车的位置
/// </summary>
public class MapWorldMediator : Mediator
{
	public new const string NAME = "MapWorldMediator";

	public MapWorldMediator(MapWorldWindow view) : base(NAME, view)
	{
	}

	public MapWorldWindow getView()
	{
		return ViewComponent as MapWorldWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "closeMiniMap", "rShowAssignMap", "rSceneChanged", "r_FECarPositionInfo" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "closeMiniMap":
				getView().destroy();
				break;
			case "rShowAssignMap":
			case "rSceneChanged":
				// The body must be a boxed int; unboxing any other type throws
				// InvalidCastException.
				getView().showMap((int)notification.Body);
				break;
			case "r_FECarPositionInfo":
				getView().dartMove(notification.Body as UsData);
				break;
		}
	}
}
