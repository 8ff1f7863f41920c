/*
 * Lazily created singleton that shows the battle mode alert and then runs the newbie guide
 * callback, if one is set.
 */
using AssemblyCSharp;

/// <summary>
/// 战斗模式：新手第一次打怪时提示，提示完接着做新手引导的回调（NewBieUtil.callBack）
/// </summary>
public class BattleMode
{
	private static BattleMode instance;

	public static BattleMode Instance
	{
		get
		{
			if (instance == null)
				instance = new BattleMode();
			return instance;
		}
	}

	public void ShowNewbie()
	{
		OperateAlert.getInstance().show("战斗模式已开启");
		VoidCallback cb = NewBieUtil.callBack;
		if (cb != null)
			cb();
	}
}
