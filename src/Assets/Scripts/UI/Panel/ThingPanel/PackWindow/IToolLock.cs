/// <summary>
/// 物品锁定的界面:背包格子里的物品被锁定/解锁时通知
/// </summary>
public interface IToolLock
{
	void toolLock(int index, bool isLock = true);
}
