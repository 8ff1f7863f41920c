/*
 * Static store for login-gift state, written by LoginGiftProxy from server replies. showIcon and
 * showWin come from the presence reply, and loginDays, drawDays, giftList and drawVips are filled
 * when the gift-list reply arrives. giftList is one flat list holding five items per day, and
 * GetNextDayGifts slices it by day index. LoginGiftListVO pairs a day number with exactly one
 * day's five items.
 */
using System.Collections.Generic;
using Proto;

public class LoginGiftDataCenter
{
    /// <summary>
    /// 登陆奖励状态
    /// </summary>
    public static bool showIcon = false;
    public static bool showWin = false;

    /// <summary>
    /// 登陆天数
    /// </summary>
    public static int loginDays;

    /// <summary>
    /// 已领取天数
    /// </summary>
    public static List<int> drawDays;

    /// <summary>
    /// 奖品列表
    /// </summary>
    public static List<TipsItem> giftList;

    /// <summary>
    /// 购买过充值的Vip
    /// </summary>
    public static List<int> drawVips;

    /// <summary>
    /// 还有下一天的礼物
    /// </summary>
    /// <returns></returns>
    public static bool HasNextDayGifts()
    {
        // True only while the last presence reply reported a reward and fewer than seven days are
        // logged in.
        if (showIcon && loginDays < 7)
            return true;
        else
            return false;
    }

    /// <summary>
    /// 获得下一天的奖励
    /// </summary>
    /// <returns></returns>
    public static List<TipsItem> GetNextDayGifts()
    {
        int count = loginDays;
        List<TipsItem> gifts = new List<TipsItem>();
        int size = 5;//每天5个物品
        // The day index times five gives the slice start, so a loginDays of 2 yields giftList[10]
        // through giftList[14], the items of the third day.
        int start = count * size;
        for (int i = start; i < start + size; i++)
        {
            gifts.Add(giftList[i]);
        }
        return gifts;
    }

    private static void setd(int id, int i = 1)
    {
        TipsItem item = new TipsItem();
        item.id = id;
        item.amount = i;
        giftList.Add(item);
    }
}

public class LoginGiftListVO
{
    public int day;//第几天,第几天的礼物
    public TipsItem[] giftsData;

    public LoginGiftListVO(int day, TipsItem[] gifts)
    {
        // Fields are set only for a non-null array of exactly five items; otherwise day stays 0
        // and giftsData stays null.
        if (gifts != null)
        {
            if (gifts.Length == 5)
            {
                this.day = day;
                this.giftsData = gifts;
            }
        }
    }
}
