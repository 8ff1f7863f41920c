/*
 * A lazily created singleton holding one fuben id string that starts empty. Callers share it
 * through getInstance.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 当前要进的 AI 副本（和机器人组队），空为普通组队副本
	/// </summary>
	public class AIFuBenData
	{
		private static AIFuBenData instance;

		public string fubenID = "";

		public static AIFuBenData getInstance()
		{
			if (instance == null)
				instance = new AIFuBenData();
			return instance;
		}
	}
}
