/*
 * Static object cache, one list per type, created on first use. getFromPool returns the first
 * entry without removing it; removeOne takes an object out. The key is typeof(T), so store and
 * fetch calls must use the same T.
 */
using System;
using System.Collections.Generic;

// 按类型缓存对象 (如战斗数字特效)
public class PoolManager
{
	public const int MAX_COUNT = 50;

	private static Dictionary<Type, List<object>> pools = new Dictionary<Type, List<object>>();

	private static List<object> getPool(Type t)
	{
		List<object> pool;
		if (!pools.TryGetValue(t, out pool))
		{
			pool = new List<object>();
			pools[t] = pool;
		}
		return pool;
	}

	public static T getFromPool<T>() where T : class
	{
		List<object> pool = getPool(typeof(T));
		return pool.Count > 0 ? pool[0] as T : null;
	}

	public static void removeOne<T>(T obj)
	{
		getPool(typeof(T)).Remove(obj);
	}

	public static bool returnToPool<T>(object obj)
	{
		List<object> pool = getPool(typeof(T));
		// Returns false and does not store the object once 50 are held for that type.
		if (pool.Count >= MAX_COUNT)
			return false;
		pool.Add(obj);
		return true;
	}
}
