/// <summary>
/// 挂在模型挂点上的特效：挂点名和特效名
/// </summary>
internal class EffectVO
{
	/// <summary>
	/// Both fields stay null until set; neither has a default.
	/// </summary>
	public string point;
	public string effect;
}
