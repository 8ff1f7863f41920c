/*
 * Static state shared by the spin feature. It holds the two window names, the canClick flag that
 * LuckySpinProxy resets after a failed lottery, and openList, which LuckySpinProxy fills from the
 * server and both methods read.
 */
using UnityEngine;
using System.Collections.Generic;

public class LuckySpinConfig
{
    public readonly static string PurchaseSpin = "SpinPurchase";
    public readonly static string RechargeSpin = "SpinRecharge";
    public static bool canClick = true;

    /// <summary>
    /// Null until LuckySpinProxy stores the server's state list. GetButtonList reads indices 0 and
    /// 1, so the list needs at least two entries.
    /// </summary>
    public static List<int> openList;

    public static string OpenWindow()
    {
        // Index 0 equal to 1 picks the purchase spin; any other value falls back to the recharge
        // spin.
        if (openList[0] == 1)
            return PurchaseSpin;
        else
            return RechargeSpin;
    }

    public static ButtonList.ListType GetButtonList()
    {
        // Both flags at 1 give the combined list, only index 0 at 1 gives purchase, and every
        // other case gives recharge, even when index 1 is not 1.
        if (openList[0] == 1 && openList[1] == 1)
            return ButtonList.ListType.LUCKYSPIN;
        else if (openList[0] == 1)
            return ButtonList.ListType.PURCHASESPIN;
        else
            return ButtonList.ListType.RECHARGESPIN;
    }
}
