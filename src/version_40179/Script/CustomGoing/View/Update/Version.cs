/*
 * Holds the client's build number as a numeric and a display value.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 程序版本
	/// </summary>
	public class Version
	{
		public const long PROGRAM_VERSION = 40179;
		public const string SHOW_VERSION = "1.0.40179";
	}
}
