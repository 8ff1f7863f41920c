/// <summary>
/// 坐骑信息:进阶等级、使用的外形、是否骑着(1 骑着)
/// </summary>
public class MountInfoVO
{
	public int mount_grade;
	public int mount_shape;
	public int mount_prop;
}
