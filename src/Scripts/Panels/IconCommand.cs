/*
 * Passes sShowIcon bodies as IconVo and sRemoveIcon bodies as an int type to the lazily created
 * IconPanel.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 主界面提示图标的显示与去掉
/// </summary>
public class IconCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		switch (notification.Name)
		{
		case "sShowIcon":
			IconPanel.getInstance().showIcon(notification.Body as IconVo);
			break;
		case "sRemoveIcon":
			IconPanel.getInstance().removeIcon((int)notification.Body);
			break;
		}
	}
}
