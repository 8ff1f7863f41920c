/*
 * A list cell that shows the "name" field of its data and, when clicked, asks the nearest
 * FuBenListDrag above it to select it.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 副本列表的一个副本：名字，点中即选中
	/// </summary>
	public class FuBenListDragCell : ListCell
	{
		private UILabel lblName;
		private UISprite selectBg;

		protected override void createChildren()
		{
			selectBg = UICreate.createUISprite(gameObject, "itemSelect", 140, -20);
			selectBg.SetDimensions(270, 38);
			selectBg.gameObject.SetActive(false);
			lblName = UICreate.createLabel(gameObject, "", 20, -10, 100, 30, 20);
			BoxCollider box = gameObject.AddComponent<BoxCollider>();
			// The collider shares the highlight's center and 270 width, so the clickable area
			// matches the selection background.
			box.center = new Vector3(140, -20, 0);
			box.size = new Vector3(270, 40, 0);
			UIEventListener.Get(gameObject).onClick = onClick;
		}

		protected override void setData(object v)
		{
			data = v;
			lblName.text = JsonUtil.getString(v, "name");
		}

		public override void selected(bool b)
		{
			// Guards calls made before createChildren has built the background.
			if (selectBg != null)
				selectBg.gameObject.SetActive(b);
		}

		private void onClick(GameObject go)
		{
			// Searches this object and its ancestors; with no FuBenListDrag there, this throws.
			GetComponentInParent<FuBenListDrag>().select(this);
		}
	}
}
