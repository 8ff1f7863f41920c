/*
 * Sets up the purchase-wheel window. GetWindow returns PurchaseSpin, and the static Instance is
 * held from construction until destroy(), so IsOpen reports whether one exists.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class SpinPurchase : LuckySpinWindow
{
    public static SpinPurchase Instance;
    
    protected override string GetWindow()
    {
		return LuckySpinConfig.PurchaseSpin;
    }

    public SpinPurchase()
    {
        Instance = this;
    }

    public override void destroy()
    {
        base.destroy();
        Instance = null;
    }

    public static bool IsOpen()
    {
        return Instance != null;
    }
}
