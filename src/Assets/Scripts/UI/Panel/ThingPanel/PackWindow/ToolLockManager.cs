/*
 * Keeps each registered listener with its pack type; registering the same listener again replaces
 * its pack type.
 */
using System.Collections.Generic;

/// <summary>
/// 物品锁定管理:注册的界面(按背包类型)在格子被锁定/解锁时得到通知
/// </summary>
public class ToolLockManager
{
	private Dictionary<IToolLock, int> locks = new Dictionary<IToolLock, int>();

	public void registerLock(IToolLock listener, int packType)
	{
		locks[listener] = packType;
	}
}
