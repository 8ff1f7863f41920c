/*
 * Keeps the single pack as a sorted map from cell index to item. setDataProvides fills it
 * wholesale and update patches it. The query methods walk the map in index order, so lists, totals
 * and the first match all follow cell order.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 背包数据:背包序号 -> 格子里的物品
/// </summary>
public class PackListUtil
{
	private static PackListUtil instance;

	// 装备能否强化/升级(装备id -> 是否可以)
	public static Dictionary<string, bool> IntensifyDic = new Dictionary<string, bool>();
	public static Dictionary<string, bool> UpgradeDic = new Dictionary<string, bool>();

	// 已开启的格子数
	public int packCounts = 0;
	/// <summary>
	/// Empty cells have no entry, so Count is the number of occupied cells.
	/// </summary>
	private SortedDictionary<int, IToolVO> bag = new SortedDictionary<int, IToolVO>();

	public static PackListUtil getInstance()
	{
		if (instance == null)
			instance = new PackListUtil();
		return instance;
	}

	public void setData(IToolVO vo)
	{
		bag[vo.index] = vo;
	}

	/// <summary>
	/// 整个背包:开启的格子数与每格的物品
	/// </summary>
	public void setDataProvides(int packCounts, List<PackUpdateVO> list)
	{
		this.packCounts = packCounts;
		// Clearing first drops every cell that is missing from the new list.
		bag.Clear();
		foreach (PackUpdateVO u in list)
			setData(toVo(u));
	}

	/// <summary>
	/// 格子变化:ADD 新增或数量变化(同一物品只改数量和绑定),DEL 清空这一格
	/// </summary>
	public void update(UpdateVO vo)
	{
		foreach (PackUpdateVO u in vo.uList)
		{
			IToolVO old = getData(u.index);
			if (vo.type == UpdateConfig.DEL)
				bag.Remove(u.index);
			else if (old != null && old.id == u.id)
			{
				// A cell that keeps the same item id is changed in place, so holders of that
				// object see the new count; a different id replaces the object.
				old.counts = u.count;
				old.bind = u.bind;
			}
			else
				setData(toVo(u));
		}
	}

	/// <summary>
	/// 格子里的物品:配置里的属性加上格子的位置、数量、绑定
	/// </summary>
	public static ToolVO toVo(PackUpdateVO u)
	{
		ToolVO vo = MoreUtil.PackVo(u.id);
		vo.packType = u.packType;
		vo.index = u.index;
		vo.counts = u.count;
		vo.bind = u.bind;
		vo.isNew = u.new_tag == 1;
		return vo;
	}

	// 开启的格子都有物品了
	public IToolVO getVoByPackUpdateVO(PackUpdateVO u)
	{
		return toVo(u);
	}

	public bool isFull()
	{
		// With 30 cells open and 30 occupied this is true, even if some stacks still have room.
		return bag.Count >= packCounts;
	}

	public ToolVO getData(int index)
	{
		IToolVO vo;
		// Items that are not ToolVO also come back as null.
		return bag.TryGetValue(index, out vo) ? vo as ToolVO : null;
	}

	/// <summary>
	/// 按背包序号排好的物品(0..n-1);type为0时全部,否则只要这一类(ToolUtil.getItemPackType)
	/// </summary>
	public Hashtable getDataProvides(int type = 0)
	{
		Hashtable list = new Hashtable();
		foreach (IToolVO vo in bag.Values)
		{
			// Keys run 0..n-1 in cell order. With cells 3, 7 and 10 where 7 is filtered out, cell
			// 3 lands at key 0 and cell 10 at key 1.
			if (type == 0 || ToolUtil.getItemPackType(vo.id) == type)
				list[list.Count] = vo;
		}
		return list;
	}

	/// <summary>
	/// 这种物品(配置里的名字、价格等),counts 为背包里的总数,没有时为0
	/// </summary>
	/// <summary>
	/// 背包放得下一件 id：有空格子，或有没叠满的同种物品
	/// </summary>
	public bool canPutInto(string id)
	{
		if (bag.Count < packCounts)
			return true;
		foreach (IToolVO t in bag.Values)
		{
			if (t.id == id && t.counts < AssemblyCSharp.PackConfig.CELL_MAX_COUNTS)
				return true;
		}
		return false;
	}

	public ToolVO getVoInBag(string id)
	{
		ToolVO vo = MoreUtil.PackVo(id);
		vo.counts = 0;
		foreach (IToolVO t in bag.Values)
		{
			// Stacks are summed across cells, so 999 and 20 give 1019.
			if (t.id == id) vo.counts += t.counts;
		}
		return vo;
	}

	/// <summary>
	/// 银币不足部分要花的元宝(1元宝补1000银币),绑定银币与银币都算
	/// </summary>
	public static int GetLackCopperGold(int copper)
	{
		AssemblyCSharp.MoneyVO money = AssemblyCSharp.PlayerData.getInstance().data.moneyData;
		int lack = copper - money.bind_coppper - money.copper;
		// Needing 2500 with 300 bound and 700 unbound leaves a lack of 1500, which rounds up to 2.
		return lack > 0 ? UnityEngine.Mathf.CeilToInt(lack / 1000f) : 0;
	}

	/// <summary>
	/// 这种物品在背包里的总数和第一格的位置
	/// </summary>
	public PackInfoVO getDragInfoVO(string id)
	{
		PackInfoVO info = null;
		foreach (IToolVO vo in bag.Values)
		{
			if (vo.id != id) continue;
			// The lowest matching cell supplies index, packType and bind, while counts add up over
			// all matches.
			if (info == null)
			{
				info = new PackInfoVO();
				info.index = vo.index;
				info.packType = vo.packType;
				info.bind = vo.bind;
			}
			info.counts += vo.counts;
		}
		return info ?? new PackInfoVO();	// 没有时数量为 0，调用处都直接读 counts
	}
}
