namespace AssemblyCSharp
{
	using UnityEngine;

	/// <summary>
	/// 任务栏里的附近玩家页；列表由社交模块的附近数据填
	/// </summary>
	public class NearUserPanel : MonoBehaviour
	{
		public static NearUserPanel instance;

		public NearUserPanel()
		{
			instance = this;
		}

		public void setVisible(bool b)
		{
			gameObject.SetActive(b);
		}

		/// <summary>
		/// 附近玩家的数据到了
		/// </summary>
		public void SetData()
		{
		}

		/// <summary>
		/// 一个附近玩家的数据变了
		/// </summary>
		public void UpdateData(long id)
		{
		}
	}
}
