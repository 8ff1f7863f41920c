namespace AssemblyCSharp
{
	/// <summary>
	/// 进出副本时主界面按钮的状态
	/// </summary>
	public class FubenTypeVo
	{
		public int fubenExitState;			//0 不在副本，其他为退出按钮的样式
		public int showFuBenPanelIndex;		//副本面板显示第几页
	}
}
