// 主界面功能、活动图标的基类
public class ActivityIcon : NewBieButton
{
}
