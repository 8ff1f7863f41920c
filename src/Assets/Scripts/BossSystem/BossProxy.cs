/*
 * Handles the network side of the BOSS system. sBossInfo and sEnterScene send protobuf requests on
 * the default connection, and the constructor subscribes rBossInfo to the floor-list reply. A
 * reply with a nonzero error code is ignored. Otherwise its list is stored in InfoVO under its
 * floor and announced as rBossInfo with that floor.
 */
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// BOSS 系统：一页的 BOSS 列表，进 BOSS 所在的场景
/// </summary>
public class BossProxy : Proxy
{
	public static string NAME = "BossProxy";
	IConnection con;

	public BossProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50401601", rBossInfo);
	}

	public void sBossInfo(int floor)
	{
		Proto10401601 msg = new Proto10401601();
		msg.floor = floor;
		con.sendMsg<Proto10401601>(msg);
	}

	// 一页的列表：记进 InfoVO（BOSS 页和 BOSS 之家里的面板都用）
	private void rBossInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50401601 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50401601)) as Proto50401601;
		InfoVO.Instance.time_tick = msg.time_tick;
		// A later reply for the same floor replaces the stored list outright.
		InfoVO.Instance.AllList[msg.floor] = msg.boss_list;
		if (InfoVO.Instance.SpecialList != null)
			InfoVO.Instance.SpecialList[msg.floor] = msg.boss_list;
		SendNotification("rBossInfo", msg.floor);
	}

	/// <summary>
	/// 进 BOSS 所在的场景：hs 为 boss_sort、floor
	/// </summary>
	public void sEnterScene(Hashtable hs)
	{
		Proto10401602 msg = new Proto10401602();
		// Both keys must hold boxed ints; a missing key or another type throws on the cast.
		msg.boss_sort = (int)hs["boss_sort"];
		msg.floor = (int)hs["floor"];
		con.sendMsg<Proto10401602>(msg);
	}
}
