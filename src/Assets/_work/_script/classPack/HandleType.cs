/// <summary>
/// 装备面板(PlayerEquipPanel)当前服务的锻造功能
/// </summary>
public enum HandleType
{
	Intensify,
	Upgrade,
	ToOrange,
	Wash,
	Inlay,
	Resolve,
	Quenching
}
