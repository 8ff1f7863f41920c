/*
 * Wraps one empty child object. Because content is static, a second TeamPanel replaces the object
 * that setLocation and setVisible act on for every instance.
 */
namespace AssemblyCSharp
{
	using UnityEngine;

	/// <summary>
	/// 任务栏里的队伍页
	/// </summary>
	public class TeamPanel
	{
		public static GameObject content;		//队伍页（BOSS 信息面板把它挪进自己的页签）

		public TeamPanel(GameObject parent)
		{
			content = UICreate.createGameObject(parent, 0f, 0f, 0f);
			content.name = "teamPanel";
		}

		public void setLocation(float x, float y, float z = 0f)
		{
			content.transform.localPosition = new Vector3(x, y, z);
		}

		public void setVisible(bool b)
		{
			content.SetActive(b);
		}
	}
}
