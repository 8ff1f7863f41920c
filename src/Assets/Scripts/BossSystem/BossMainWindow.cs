/// <summary>
/// BOSS 系统窗口
/// </summary>
public class BossMainWindow : Window
{
	public static int currentSelect = 0;	//打开时选中的页
}
