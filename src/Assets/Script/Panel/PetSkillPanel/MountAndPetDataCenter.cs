/// <summary>
/// 坐骑与宠物的数据:当前选中的宠物(id,0 为没有)与它的详情
/// </summary>
public class MountAndPetDataCenter
{
	public static long currentSelectPet = 0;
	public static PetDetailInfoVO currentVO;
}
