/// <summary>
/// 坐骑窗口:打开着时记下自己(宠物界面这时不加载自己的模型)
/// </summary>
public class MountWindow : Window
{
	public static MountWindow instance;

	public MountWindow()
	{
		instance = this;
	}

	public override void destroy()
	{
		base.destroy();
		instance = null;
	}
}
