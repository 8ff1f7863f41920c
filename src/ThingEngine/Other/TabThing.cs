/*
 * sort snapshots the scene things in order of distance and resets the cursor. nextThingId walks
 * that snapshot from the cursor, wrapping around, until it finds a matching kind.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Tab 选目标：按离玩家的远近排场景里的物件，依次取下一个
	/// </summary>
	public class TabThing
	{
		private static TabThing instance;

		private List<ThingPlayer> sorted = new List<ThingPlayer>();
		private int index = -1;

		public static TabThing getInstance()
		{
			if (instance == null)
				instance = new TabThing();
			return instance;
		}

		public void sort()
		{
			Vector2 p = GlobalVar.player._currentPoint;
			sorted = new List<ThingPlayer>(ThingUtil.things().Values);
			sorted.Sort((a, b) => Vector2.Distance(p, new Vector2(a.data.px, a.data.py)).CompareTo(Vector2.Distance(p, new Vector2(b.data.px, b.data.py))));
			index = -1;
		}

		/// <summary>
		/// 下一个种类为 kind 的物件 id，没有时为 0
		/// </summary>
		public long nextThingId(int kind)
		{
			// Checks each entry at most once. For example, with kinds [1,2,1], calls for kind 1
			// return indexes 0, then 2, then 0 again. An empty list returns 0 without reaching the
			// modulo.
			for (int n = 0; n < sorted.Count; n++)
			{
				index = (index + 1) % sorted.Count;
				if (sorted[index].data.kind == kind)
					return sorted[index].data.roleId;
			}
			return 0;
		}
	}
}
