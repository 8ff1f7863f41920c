/*
 * Static trade state shared by the proxy and the windows: partner, lock flag and pack copy.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 交易工具类
/// </summary>
public class TradeUtil
{
    public static bool inTrade = false;

    public static long traderId = 0;
    public static string traderName ="";


    public static bool isLock = false;
    public static Hashtable packClone;
}
