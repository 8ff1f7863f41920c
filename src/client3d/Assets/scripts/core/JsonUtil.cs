/*
 * Walks a dot-separated path through MiniJSON data, using keys for dictionaries and indices for
 * lists. The typed getters convert the result with the invariant culture, and a missing value
 * becomes null or 0.
 */
using System;
using System.Collections;
using System.Globalization;

namespace AssemblyCSharp
{
	/// <summary>
	/// 按"a.b.0.c"这样的路径取MiniJSON数据(字典按键,列表按下标)里的值
	/// </summary>
	public class JsonUtil
	{
		public static object getMiniObject(object obj, string path)
		{
			foreach (string key in path.Split('.'))
			{
				IDictionary dic = obj as IDictionary;
				IList list = obj as IList;
				int index;
				if (dic != null)
					obj = dic.Contains(key) ? dic[key] : null;
				else if (list != null && int.TryParse(key, out index) && index >= 0 && index < list.Count)
					obj = list[index];
				else
					return null;
			}
			// Example: "1.refine_result" on the intensify config reads dic["1"]["refine_result"];
			// "a.5" on a three-item list returns null.
			return obj;
		}

		public static string getString(object obj, string path)
		{
			object value = getMiniObject(obj, path);
			return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static int getInt(object obj, string path)
		{
			object value = getMiniObject(obj, path);
			// A missing path and a stored 0 both return 0, so callers cannot tell them apart.
			return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static long getInt64(object obj, string path)
		{
			object value = getMiniObject(obj, path);
			return value == null ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);
		}

		public static float getFloat(object obj, string path)
		{
			object value = getMiniObject(obj, path);
			return value == null ? 0 : Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}
	}
}
