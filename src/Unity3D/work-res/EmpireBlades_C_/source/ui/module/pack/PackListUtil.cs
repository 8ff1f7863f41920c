using System.Collections;
using System.Collections.Generic;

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

	public IToolVO getData(int index)
	{
		IToolVO vo;
		return bag.TryGetValue(index, out vo) ? vo : null;
	}

	/// <summary>
	/// 按背包序号排好的物品(0..n-1);type为0时全部,否则只要这一类(ToolUtil.getItemPackType)
	/// </summary>
	public Hashtable getDataProvides(int type)
	{
		Hashtable list = new Hashtable();
		foreach (IToolVO vo in bag.Values)
		{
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
			if (t.id == id) vo.counts += t.counts;
		}
		return vo;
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
			if (info == null)
			{
				info = new PackInfoVO();
				info.index = vo.index;
				info.packType = vo.packType;
				info.bind = vo.bind;
			}
			info.counts += vo.counts;
		}
		return info;
	}
}
