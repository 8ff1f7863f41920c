/*
 * A lazily created singleton whose getModule passes the name and the create flag straight to
 * ShowWin.getWin.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 按模块名取窗口(与"menuOpen"打开的是同一个窗口)
	/// </summary>
	public class ModuleConfig
	{
		private static ModuleConfig instance;

		public static ModuleConfig getInstance()
		{
			if (instance == null)
				instance = new ModuleConfig();
			return instance;
		}

		/// <summary>
		/// 模块的窗口;create为真时没有就创建(不打开)
		/// </summary>
		public Popup getModule(string name, bool create = false)
		{
			return ShowWin.getInstance().getWin(name, create);
		}
	}
}
