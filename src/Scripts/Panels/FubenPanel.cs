/*
 * A hidden container under the given parent for the instance info page. showTypePanel only records
 * which page to show; hideTypePanel resets the page to -1 and hides the container.
 */
namespace AssemblyCSharp
{
	using UnityEngine;

	/// <summary>
	/// 任务栏里的副本页：进副本后显示副本信息
	/// </summary>
	public class FubenPanel
	{
		private GameObject content;
		public int typeIndex = -1;		//显示的副本信息页，-1 不显示

		public FubenPanel(GameObject parent)
		{
			this.content = UICreate.createGameObject(parent, 0f, 0f, 0f);
			this.content.name = "fubenPanel";
			this.content.SetActive(false);
		}

		public void setLocation(float x, float y, float z = 0f)
		{
			this.content.transform.localPosition = new Vector3(x, y, z);
		}

		public void setVisible(bool b)
		{
			this.content.SetActive(b);
		}

		public void showTypePanel(FubenTypeVo vo)
		{
			// Visibility is not changed here; setVisible controls it.
			this.typeIndex = vo.showFuBenPanelIndex;
		}

		public void hideTypePanel()
		{
			this.typeIndex = -1;
			this.content.SetActive(false);
		}
	}
}
