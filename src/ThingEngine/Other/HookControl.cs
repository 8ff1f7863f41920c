namespace AssemblyCSharp
{
	/// <summary>
	/// 挂机控制:开关挂机,并同步右上角的挂机图标
	/// </summary>
	public class HookControl
	{
		private static HookControl instance;

		public static HookControl Instance
		{
			get
			{
				if (instance == null)
					instance = new HookControl();
				return instance;
			}
		}

		/// <summary>
		/// 切换挂机状态
		/// </summary>
		public void HookChange()
		{
			if (GlobalVar.hooking)
				Stop();
			else
				setHooking(true);
		}

		/// <summary>
		/// 停止挂机
		/// </summary>
		public void Stop()
		{
			setHooking(false);
		}

		private void setHooking(bool value)
		{
			GlobalVar.hooking = value;
			if (TopRightPanel.instance != null)
				TopRightPanel.instance.changeHookStates(value);
		}
	}
}
