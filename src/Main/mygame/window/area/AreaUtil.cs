/*
 * Holds two names and a count that the arena window turns into announcement text.
 */
using AssemblyCSharp;
using Proto;

namespace AssemblyCSharp
{
	public class DoubleKillVo {
		public string winNmae;
		public string loseName;
		public int count;
		public DoubleKillVo(){}
	}
}
