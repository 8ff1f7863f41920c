namespace AssemblyCSharp
{
	/// <summary>
	/// LoadManager.Load 加载的资源类型
	/// </summary>
	public enum LoadFileType
	{
		UNITY3D		// 场景/特效/模型资源包
	}
}
