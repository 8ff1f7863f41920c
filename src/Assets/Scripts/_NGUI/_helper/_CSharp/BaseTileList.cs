/*
 * Holds selection settings for tile lists of ListCell types. selectedCells is the shared selection
 * state for derived lists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	// 列表的选中规则: SINGLE 由单元自己处理点击, MULTI 点单元切换选中(最多 maxSelectCount 个)
	public abstract class BaseTileList<T> : MonoBehaviour where T : ListCell
	{
		public enum RuleType
		{
			SINGLE,
			MULTI
		}

		public RuleType selectedRule = RuleType.SINGLE;
		public int maxSelectCount = 1;

		protected List<T> selectedCells = new List<T>();
	}
}
