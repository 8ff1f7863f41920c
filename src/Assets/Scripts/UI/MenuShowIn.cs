namespace AssemblyCSharp
{
	/// <summary>
	/// ModuleParam.showIn:窗口显示在哪里
	/// </summary>
	public class MenuShowIn
	{
		public const int MAIN = 0;	//主界面
	}
}
