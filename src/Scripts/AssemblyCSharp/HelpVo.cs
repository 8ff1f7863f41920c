/*
 * Plain data holder with public fields and an empty constructor.
 */
namespace AssemblyCSharp
{
	public class HelpVo
	{
		public string IconName;
		public int starNum;
		public string Source;
		public int level_limit;
		public string name;
		public HelpVo()
		{
		}
	}
}
