/// <summary>
/// 装备升级:升级成功后背包播放升级特效
/// </summary>
public class UpgradeEquipUtil
{
	public static bool isUpgrade = false;
}
