/*
 * Loads the sensitive-word list once, on the first GetInstance call, trimming each line and
 * dropping blank ones; a missing file leaves the list empty. Both checks scan the words in file
 * order with case-sensitive substring matching.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 敏感词:Resources/lang/filter.txt,每行一个
	/// </summary>
	public class FilterText
	{
		private static FilterText instance;
		private List<string> words = new List<string>();

		public static FilterText GetInstance()
		{
			if (instance == null)
			{
				instance = new FilterText();
				TextAsset asset = Resources.Load<TextAsset>("lang/filter");
				if (asset != null)
				{
					foreach (string line in asset.text.Split('\n'))
					{
						if (line.Trim().Length > 0) instance.words.Add(line.Trim());
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// 敏感词换成*
		/// </summary>
		public string GetFilterStr(string str, int type = 0)
		{
			foreach (string word in words)
				str = str.Replace(word, new string('*', word.Length));
			return str;
		}

		/// <summary>
		/// 是否含敏感词
		/// </summary>
		public bool IsInvalid(string str, bool isName = false, int type = 0)
		{
			foreach (string word in words)
			{
				if (str.Contains(word)) return true;
			}
			return false;
		}
	}
}
