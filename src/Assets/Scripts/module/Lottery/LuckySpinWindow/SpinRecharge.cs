/*
 * Sets up the recharge-wheel window. GetWindow returns RechargeSpin, and the static Instance is
 * held from construction until destroy(), so IsOpen reports whether one exists.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class SpinRecharge : LuckySpinWindow
{
    public static SpinRecharge Instance;
    
    protected override string GetWindow()
    {
		return LuckySpinConfig.RechargeSpin;
    }

    public SpinRecharge()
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
