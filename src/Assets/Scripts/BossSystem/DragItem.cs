/*
 * Shows one BOSS row in a drag list. createChildren builds a hidden highlight and a name label and
 * hooks the click. setData fills the row from a ProtoBossVO and lights it when BossSort equals
 * now_id. A click sends the BossSort to the enclosing BossBasePanel.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// BOSS 页左边的一只 BOSS：名字和等级，选中时亮，点中时 BOSS 页显示它
	/// </summary>
	public class DragItem : DragListCell
	{
		public int id;			//BossSort

		private UILabel lblName;
		private UISprite light;

		protected override void createChildren()
		{
			base.createChildren();
			light = UICreate.createUISprite(gameObject, "itemSelect", 0, 0);
			light.SetDimensions(width, height);
			light.gameObject.SetActive(false);
			lblName = UICreate.createLabel(gameObject, "", -60, 0, 100, 30, 20);
			lblName.name = "lblName";
			onClick = select;
		}

		protected override void setData(object v)
		{
			data = v;
			ProtoBossVO vo = v as ProtoBossVO;
			id = vo.BossSort;
			lblName.text = vo.BossName + " Lv" + vo.BossLevel;
			ShowLight(vo.BossSort == vo.now_id);
		}

		public void ShowLight(bool b)
		{
			if (light != null)
				light.gameObject.SetActive(b);
		}

		private void select(GameObject go)
		{
			GetComponentInParent<BossBasePanel>().rBossData(id);
		}
	}
}
