/// <summary>
/// 装备面板(PlayerEquipPanel)的样式:3 点装备处理(升级、升橙)
/// </summary>
public enum PanelType
{
	ClickHandle = 3
}
