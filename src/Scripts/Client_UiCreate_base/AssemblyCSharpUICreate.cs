namespace AssemblyCSharp
{
	/// <summary>
	/// UICreate 在 AssemblyCSharp 命名空间下的名字
	/// </summary>
	public class UICreate : global::UICreate
	{
	}
}
