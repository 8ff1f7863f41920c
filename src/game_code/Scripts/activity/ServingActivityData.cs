/*
 * Plain data holders for the activity windows: intro text, charge rows, reward targets with claim
 * state and discount packs. Static shared dictionaries and category constants are kept in
 * ServingActivityData.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using AssemblyCSharp;
using Proto;

public class IntroduceVo
{
	public string name;
	public string context;
}

public class ChargeVO
{
	public string name;
	public string money;
	public int pageIndex;
	public ProtoPairObj statue;
}

public class ZhanYaoVO
{
	public int target; // 目标
    public List<object> item; // 奖励列表
    public int statue; // 领取状态 0 不可领取 1 可领取 2 已领取
}

public class ServingActivityData
{
	/// <summary>
	/// Starts at -1, which matches none of the category constants below.
	/// </summary>
	public static int getType = -1;
	public static Dictionary<int, int> typeCountDic = new Dictionary<int, int>();
	public static Dictionary<int, Hashtable> discountDic = new Dictionary<int, Hashtable>();

	public const int charge = 1;
	public const int vip = 2;
	public const int level = 4;
	public const int force = 5;
	public const int pet = 6;
	public const int fashion = 7;
	public const int intensify = 8;
	public const int zhanyao = 9;
	public const int faction = 10;
}

public class DiscountVO
{
	public int packId;
	public int count;
	public int beforePrice;
	public int currentPrice;
	public string name;
}
