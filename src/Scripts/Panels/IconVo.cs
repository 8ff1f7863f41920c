/// <summary>
/// 主界面提示图标的数据
/// </summary>
public class IconVo
{
	public int type;			//IconPanel.ICON_...
	public bool isRemove;		//点过后去掉
	public object data;			//处理时用的数据(交易:邀请者的名字)
}
