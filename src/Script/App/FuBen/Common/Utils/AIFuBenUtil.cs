namespace AssemblyCSharp
{
	/// <summary>
	/// AI 副本（和机器人对战）工具
	/// </summary>
	public class AIFuBenUtil
	{
		public static bool isAiFuBen(int sceneId)
		{
			return FuBenUtil.sceneTypeIs("aiFuBen", sceneId);
		}
	}
}
