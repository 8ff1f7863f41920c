/*
 * Server side of the warehouse. Send methods post requests, with the body unboxed as the slot
 * index. Reply handlers update the static WarehouseUtil store and then post rWarehouseInfo so the
 * window redraws. The info and sort replies replace the whole store, the enable reply changes only
 * the open count, and the 80100301 push patches single slots.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 仓库:物品、存入、取出、整理、开启格子;仓库格子的变化和背包一样由80100301推送(背包类型3)
/// </summary>
public class WarehouseProxy : Proxy
{
	public static string NAME = "WarehouseProxy";
	public const int PACK_TYPE = 3;
	IConnection con;

	public WarehouseProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100311", rWarehouseInfo);
		MsgUtil.addEventListener("50100314", rSortWarehouse);
		MsgUtil.addEventListener("50100315", rEnableWarehouse);
		MsgUtil.addEventListener("80100301", aUpdateWarehouse);
	}

	public void sWarehouseInfo()
	{
		con.sendMsg(new BaseCmd(10100311));
	}

	private void rWarehouseInfo(object evt)
	{
		// An error reply returns without notifying, so the window keeps its old contents.
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100311 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100311)) as Proto50100311;
		WarehouseUtil.setItems(msg.open_count, PackProxy.toUpdateList(PACK_TYPE, msg.item_list));
		SendNotification("rWarehouseInfo");
	}

	public void sPutInWarehouse(object body)
	{
		Proto10100312 msg = new Proto10100312();
		// The body is unboxed, so it must be a boxed int; any other type throws.
		msg.index = (int)body;
		con.sendMsg<Proto10100312>(msg);
	}

	public void sTakeOutWarehouse(object body)
	{
		Proto10100313 msg = new Proto10100313();
		msg.index = (int)body;
		con.sendMsg<Proto10100313>(msg);
	}

	public void sSortWarehouse(object body)
	{
		con.sendMsg(new BaseCmd(10100314));
	}

	private void rSortWarehouse(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100314 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100314)) as Proto50100314;
		WarehouseUtil.setItems(msg.open_count, PackProxy.toUpdateList(PACK_TYPE, msg.item_list));
		SendNotification("rWarehouseInfo");
	}

	public void sEnableWarehouse(object body)
	{
		Proto10100315 msg = new Proto10100315();
		msg.index = (int)body;
		con.sendMsg<Proto10100315>(msg);
	}

	private void rEnableWarehouse(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100315 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100315)) as Proto50100315;
		// Only the count changes and items stay as they are, so refresh just unlocks the newly
		// opened cells.
		WarehouseUtil.openCount = msg.open_count;
		SendNotification("rWarehouseInfo");
	}

	// 仓库格子变化:删除的清空,新增和数量变化的换成新的物品
	private void aUpdateWarehouse(object evt)
	{
		Proto80100301 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100301)) as Proto80100301;
		// The push is shared with the bag, so updates for other pack types are skipped.
		if (msg.pack_type != PACK_TYPE)
			return;
		foreach (ProtoPackUpdate u in msg.update_list)
		{
			// Action 2 removes the slot key. Any other action writes the converted item at
			// item.index, replacing whatever was in that slot.
			if (u.action == 2)
				WarehouseUtil.items.Remove(u.item.index);
			else
				WarehouseUtil.items[u.item.index] = PackListUtil.toVo(PackProxy.toUpdateVO(PACK_TYPE, u.item));
		}
		SendNotification("rWarehouseInfo");
	}
}
