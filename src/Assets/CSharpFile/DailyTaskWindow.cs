/// <summary>
/// 日常任务窗口，按钮列表切换任务种类
/// </summary>
public class DailyTaskWindow : Window
{
    public string currType = "";

    public void setType(string type)
    {
        currType = type;
    }
}
