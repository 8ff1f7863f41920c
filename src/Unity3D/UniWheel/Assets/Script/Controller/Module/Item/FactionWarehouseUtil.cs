/// <summary>
/// 军团仓库:自己的权限(0 成员,取出要申请;其余 可直接取出)
/// </summary>
public class FactionWarehouseUtil
{
	public static int leaderType = 0;
}
