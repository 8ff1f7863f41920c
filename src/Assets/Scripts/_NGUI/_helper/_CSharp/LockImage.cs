// 奖励物品图: needBoxCollider 为 false 时不接收点击
public class LockImage : ToolImage
{
	public bool needBoxCollider
	{
		get { return box.enabled; }
		set { box.enabled = value; }
	}
}
