namespace AssemblyCSharp
{
	/// <summary>
	/// 角色的动作状态（同 PlayerActionType 的动作号）
	/// </summary>
	public class ActionState
	{
		public const int RUN = 1;
	}
}
