/// <summary>
/// 提示框(MyAlert)的类型:带确定、取消的
/// </summary>
public enum TipAlertType
{
	TIP_ALERT_TYPE_CANCEl = 0
}
