/// <summary>
/// 角色的动作
/// </summary>
public enum V2Action
{
	/// <summary>
	/// WALK is the only action this enum defines.
	/// </summary>
	WALK,
}
