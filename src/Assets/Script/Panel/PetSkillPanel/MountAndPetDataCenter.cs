/*
 * Static state shared by the pet and mount screens that lasts across window openings. Fields keep
 * their values until reassigned, and a currentSelectPet of 0 means no pet is selected.
 */
using System.Collections.Generic;
using Proto;

/// <summary>
/// 坐骑与宠物的数据:宠物列表(id -> 列表项)、当前选中的宠物(id,0 为没有)与它的详情、模型,
/// 列表里选中的高亮,炼魂、坐骑进阶材料不足时是否用元宝
/// </summary>
public class MountAndPetDataCenter
{
	public static long currentSelectPet = 0;
	public static PetDetailInfoVO currentVO;
	public static Dictionary<long, ProtoBaseBeastInfo> _petDetailInfoDic = new Dictionary<long, ProtoBaseBeastInfo>();
	public static int currentSelectPetModel = 0;
	public static UIAtlasSimpleBg lastSelectetPetImage;
	// 打开宠物窗口后第一次显示列表时选中第一只宠物
	public static bool firstOpen = true;
	public static bool petSoulAutoBuy = false;
	public static int petForgeSoulAutoBuy = 0;
	public static bool mountAutoBuy = false;
}
