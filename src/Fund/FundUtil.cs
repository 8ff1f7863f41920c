/*
 * Keeps the fund data shared between the proxy and the views, and maps a card type to its art and
 * text. FundProxy fills voList and calls UpdateGetAwardTimes. Notification senders and the cards
 * then read getAwardTimes and voList.
 */
using System.Collections.Generic;

public class FundUtil
{
    public static List<FundInfoVO> voList = new List<FundInfoVO>();
    public static int getAwardTimes = 0;
    public static int ActiveAwardNum = 0;

    /// <summary>
    /// Counts the cards whose state is 1, the claimable state handled by FundDetailView. For states
    /// [1, 2] the result is 1, which is both cached in getAwardTimes and returned.
    /// </summary>
    public static int UpdateGetAwardTimes()
    {
        int times = 0;
        foreach (FundInfoVO fundInfoVO in voList)
        {
            if (fundInfoVO.buttonState == 1)
            {
                times++;
            }
        }
        getAwardTimes = times;
        return times;
    }

    public static string GetTitleSpriteNameWithType(FundCardType type)
    {
        // Any type other than Week or Month falls back to the week art.
        string str = "bg_week";
        switch (type)
        {
            case FundCardType.Week:
                str = "bg_week";
                break;
            case FundCardType.Month:
                str = "bg_month";
                break;
        }
        return str;
    }

    public static string GetPriceStringWithType(FundCardType type)
    {
        // Any type other than Week or Month yields an empty string, and so does
        // GetFundNameWithType below.
        string str = "";
        switch (type)
        {
            case FundCardType.Week:
                str = LanUtil.getValue(102504);
                break;
            case FundCardType.Month:
                str = LanUtil.getValue(102505);
                break;
        }
        return str;
    }

    public static string GetFundNameWithType(FundCardType type)
    {
        string str = "";
        switch (type)
        {
            case FundCardType.Week:
                str = LanUtil.getValue(102512);
                break;
            case FundCardType.Month:
                str = LanUtil.getValue(102513);
                break;
        }
        return str;
    }
}
