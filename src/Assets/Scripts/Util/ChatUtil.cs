/*
 * Chat input helpers: a length gate for typed characters, a digits-only test and colour-tag
 * removal.
 */
using System.Text.RegularExpressions;

namespace AssemblyCSharp
{
	/// <summary>
	/// 输入文字的检查
	/// </summary>
	public class ChatUtil
	{
		public static bool isHorn = false;	//用喇叭发言
		public const string HORN_ID = "110030001";	//喇叭

		/// <summary>
		/// 输入框的输入检查:超过maxChars个字时不再接受(返回0)
		/// </summary>
		public static char CheckInput(int maxChars, string text, char nextChar)
		{
			// A maxChars of zero or less means no limit; with maxChars 5 and a five-character
			// text, any next character comes back as (char)0.
			if (maxChars > 0 && text != null && text.Length >= maxChars) return (char)0;
			return nextChar;
		}

		/// <summary>
		/// 是否全是数字
		/// </summary>
		public static bool checkStringIsNum(string text)
		{
			return Regex.IsMatch(text ?? "", "^[0-9]+$");
		}

		/// <summary>
		/// 去掉NGUI的颜色标记[rrggbb]、[-]
		/// </summary>
		public static string filterColor(string text)
		{
			return Regex.Replace(text ?? "", @"\[([0-9a-fA-F]{6}|-)\]", "");
		}
	}
}
