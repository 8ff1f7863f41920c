using System.Collections.Generic;
using Proto;

public class VipInfoVO
{
    public int vipType;//vip类型
    public int leftTimes;//可用vip卡剩余时间
    public int isHaveGift;
    public int free_divine_reset;//神灵重置是否可以免费
    public int freeTransferCounts;//免费转职次数
    public int free_divine_get;//神灵抽取是否可以免费
    public int freePracticeCounts;//免费修炼次数
    public int freeReliveTimes;//免费复活次数
    public int need_gold;//vip系统价格
    public int gold;//vip充钻价格
    /// <summary>
    /// Read by VipGiftItem.AddComponent, which expects it to be non-null when a gift page is
    /// filled.
    /// </summary>
    public List<ProtoVipGift> vip_gift;//vip礼包
}
