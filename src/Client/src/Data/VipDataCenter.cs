/*
 * Static VIP state shared by the views: proxy data in vipInfo and the fashion type chosen in
 * VipItem.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;
public class VipDataCenter
{
    /// <summary>
    /// VipGiftItem reads vip_gift from this object when it builds a gift list.
    /// </summary>
    public static VipInfoVO vipInfo = new VipInfoVO();
    
    /// <summary>
    /// 当前使用的豪侠类型
    /// </summary>
    public static int useFashionType = -1;
    public static int vipIndex = -1;
    public static bool isBuyVip=false;
    /// <summary>
    /// Rebuilt by VipItem.OnActivateClick with copies of the pairs whose obj_value matches the
    /// chosen type.
    /// </summary>
    public static List<ProtoPairObj> useFashionList;//<道具id,vip类型>
}
