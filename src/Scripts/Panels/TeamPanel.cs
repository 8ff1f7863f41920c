namespace AssemblyCSharp
{
	using UnityEngine;

	/// <summary>
	/// 任务栏里的队伍页
	/// </summary>
	public class TeamPanel
	{
		private GameObject content;

		public TeamPanel(GameObject parent)
		{
			this.content = UICreate.createGameObject(parent, 0f, 0f, 0f);
			this.content.name = "teamPanel";
		}

		public void setLocation(float x, float y, float z = 0f)
		{
			this.content.transform.localPosition = new Vector3(x, y, z);
		}

		public void setVisible(bool b)
		{
			this.content.SetActive(b);
		}
	}
}
