using AssemblyCSharp;

/// <summary>
/// 物品详情旁对比身上同部位装备的窗口;打开时记在 instance,物品详情关闭时一起关闭
/// </summary>
public class CompareWindow : Window
{
	public static CompareWindow instance;

	protected override void OnStart()
	{
		instance = this;
	}

	public override void destroy()
	{
		instance = null;
		base.destroy();
	}
}
