/*
 * A plain parameter bag for menuOpen. isClose combines type and showIn, so type 0 with showIn 2
 * still counts as a close.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// "menuOpen" 通知的参数：窗口名，操作（-1、2 关闭，其余打开），显示位置（2 也是关闭），打开时缩放的起点
	/// </summary>
	public class ModuleParam
	{
		public string name;
		public int type;
		public int showIn;
		public MyVector pos;

		public ModuleParam(string name, int type = 0, int showIn = 0, MyVector pos = null)
		{
			this.name = name;
			this.type = type;
			this.showIn = showIn;
			this.pos = pos;
		}

		public bool isClose
		{
			get { return type == -1 || type == 2 || showIn == 2; }
		}
	}
}
