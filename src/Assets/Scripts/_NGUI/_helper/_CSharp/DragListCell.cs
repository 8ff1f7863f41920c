/*
 * A list cell that, when ListCell's Start builds its children, adds three things: a BoxCollider of
 * width by height centred at colliderOffset, a UIDragPanelContents so that dragging on a cell
 * scrolls the enclosing panel, and a click hook that forwards to onClick. colliderOffset and the
 * size must therefore be set before Start.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	// DragList 的单元: 带可拖动、可点击的碰撞框
	public class DragListCell : ListCell
	{
		public UIEventListener.VoidDelegate onClick;

		// 碰撞框相对单元原点的中心
		public Vector2 colliderOffset = Vector2.zero;

		protected BoxCollider bgCollider;
		// 拖动单元时带动的列表
		protected UIDragPanelContents dragPanelCon;

		protected override void createChildren()
		{
			bgCollider = gameObject.AddComponent<BoxCollider>();
			bgCollider.center = new Vector3(colliderOffset.x, colliderOffset.y, 0);
			bgCollider.size = new Vector3(width, height, 0);
			dragPanelCon = gameObject.AddComponent<UIDragPanelContents>();
			UIEventListener.Get(gameObject).onClick += onCellClick;
		}

		private void onCellClick(GameObject go)
		{
			if (onClick != null)
				onClick(go);
		}

		// 单元在可视区内外时显示/隐藏特效
		public virtual void showEffect(bool show)
		{
		}
	}
}
