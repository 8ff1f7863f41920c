/*
 * Builds a clipped list that can be dragged. The root object holds an NGUI panel with soft
 * clipping and a draggable panel on the same child. Under that child sits a TileList that lays out
 * the cells, and beside it sits a bar that does not scroll. Scroll state lives only in the panel's
 * local position along one axis. setBarValue, jumpToPage, onDragFinished and checkEffects all read
 * it through scrolled, using the cell sizes and page lines stored by setCell. When a drag ends,
 * the list can snap to a page, ask the caller for the next or previous batch of data, and refresh
 * the page dots and per-cell effects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	// 可拖动的列表: 裁剪面板 + 拖动 + TileList, 可分页、拖到底自动加载下一页
	public class DragList
	{
		/// <summary>
		/// The direction also picks the drag axis in the constructor, and whether cellHeight or
		/// cellWidth counts as one line in the scroll and page math.
		/// </summary>
		public const int Horizontal = 0;	// 按行排, 上下拖
		public const int Vertical = 1;		// 按列排, 左右拖

		/// <summary>
		/// isDiff is false when the page reached equals the page that was already current.
		/// </summary>
		public delegate void PageScrollCallBack(int page, bool isDiff);

		public GameObject gameObject;
		public UIPanel uiPanel;
		public UIDraggablePanel uiDPanel;
		public TileList list;

		public UIEventListener.VoidDelegate onComplete;
		public PageScrollCallBack pageScrollCallBack;
		public VoidCallback autoRefreshNextPageCallBack;
		public VoidCallback autoRefreshLastPageCallBack;
		/// <summary>
		/// Each load flag only acts together with its matching callback, and both are checked in
		/// onDragFinished.
		/// </summary>
		public bool isNeedToLoadNextData = false;
		public bool isNeedToLoadLastData = false;
		/// <summary>
		/// When true, every finished drag snaps to the nearest page.
		/// </summary>
		public bool isHorizontalPage = false;

		/// <summary>
		/// These are the line lengths along the scroll axis: cellHeight is used when the direction
		/// is Horizontal, and cellWidth otherwise.
		/// </summary>
		public int cellHeight;
		public int cellWidth;

		private int direction;
		private Vector4 _clipRange;
		private GameObject refreshTip;
		/// <summary>
		/// Lines per page. Times the line length it gives pageSize; times maxPerLine it gives the
		/// item count per page used by pageCount.
		/// </summary>
		private int pageLines = 1;
		/// <summary>
		/// The 1-based page last reached. It picks which dot gets the selected sprite.
		/// </summary>
		private int currPage = 1;
		private GameObject bar;
		private List<UISprite> pageDots;
		private Vector3 pageDotPos;
		private int pageDotGap;
		/// <summary>
		/// The last effect state sent to each cell, so showEffect fires only on a change. It stays
		/// null until autoShowAndHideEffect runs.
		/// </summary>
		private Dictionary<DragListCell, bool> effectShown;
		private int effectHead;
		private int effectTail;

		public DragList(GameObject parent, Vector4 clipRange, int direction, string name = "dragList")
		{
			// This runs through the property setter while uiPanel is still null, so only the field
			// is stored; the panel gets the region a few lines below.
			this.clipRange = clipRange;
			this.direction = direction;

			gameObject = new GameObject(name);
			gameObject.layer = parent.layer;
			gameObject.transform.parent = parent.transform;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;

			GameObject panelGo = new GameObject("panel");
			panelGo.layer = parent.layer;
			panelGo.transform.parent = gameObject.transform;
			panelGo.transform.localPosition = Vector3.zero;
			panelGo.transform.localScale = Vector3.one;
			uiPanel = panelGo.AddComponent<UIPanel>();
			uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
			uiPanel.baseClipRegion = clipRange;
			uiDPanel = panelGo.AddComponent<UIDraggablePanel>();
			// The drag scale lets the content move on y only for Horizontal, and on x only for
			// Vertical.
			uiDPanel.scale = direction == Horizontal ? new Vector3(0, 1, 0) : new Vector3(1, 0, 0);
			uiDPanel.disableDragIfFits = true;
			uiDPanel.onDragFinished += onDragFinished;

			GameObject listGo = new GameObject("list");
			listGo.layer = parent.layer;
			listGo.transform.parent = panelGo.transform;
			listGo.transform.localPosition = Vector3.zero;
			listGo.transform.localScale = Vector3.one;
			list = listGo.AddComponent<TileList>();
			list.arrangement = direction;
			// onListStart passes the TileList's start on to onComplete, with the root object as
			// the argument.
			list.onStart = onListStart;

			// The bar is a child of the root and not of the panel, so it stays in place while the
			// content scrolls.
			bar = new GameObject("bar");
			bar.layer = parent.layer;
			bar.transform.parent = gameObject.transform;
			bar.transform.localScale = Vector3.one;
			// The bar sits at the right edge of the clip region, at its centre y, with a track as
			// tall as the region.
			bar.transform.localPosition = new Vector3(clipRange.x + clipRange.z / 2, clipRange.y, 0);
			UISprite track = UICreate.createUISprite(bar, "sliderBg");
			track.SetDimensions(10, (int)clipRange.w);
			UICreate.createUISprite(bar, "sliderThumb").depth = 1;
		}

		private void onListStart()
		{
			if (onComplete != null)
				onComplete(gameObject);
		}

		// 裁剪区域 (x, y 中心, z, w 宽高)
		public Vector4 clipRange
		{
			get { return _clipRange; }
			set
			{
				_clipRange = value;
				// uiPanel is null during the constructor's first assignment, hence this check.
				if (uiPanel != null)
					uiPanel.baseClipRegion = value;
			}
		}

		// 拖动的面板的物体 (可弹回原位、可隐藏)
		public GameObject myDragScrollList
		{
			get { return uiDPanel.gameObject; }
		}

		// 能否拖动
		public void dragable(bool v)
		{
			uiDPanel.enabled = v;
		}

		// 内容放得下时能否拖动
		public void SetDragIfFit(bool v)
		{
			// The argument is inverted: passing true lets the panel drag even when the content
			// fits.
			uiDPanel.disableDragIfFits = !v;
		}

		// 拖到头尾加载上/下一页时的"加载中"提示的位置
		public void setAutoRefreshPos(float x, float y)
		{
			// The tip is created on the first call; until then showRefreshTip does nothing.
			if (refreshTip == null)
			{
				refreshTip = UICreate.createLabel(gameObject, LanUtil.getValue(3), 0, 0, 200, 30, 20).gameObject;
				refreshTip.name = "refreshTip";
				refreshTip.SetActive(false);
			}
			refreshTip.transform.localPosition = new Vector3(x, y, 0);
		}

		private void showRefreshTip(bool v)
		{
			if (refreshTip != null)
				refreshTip.SetActive(v);
		}

		public TileList getTileList
		{
			get { return list; }
		}

		public int depth
		{
			get { return uiPanel.depth; }
			set { uiPanel.depth = value; }
		}

		// cellHeight/cellWidth 单元大小, maxPerLine 每行个数, pageLines 每页行数, x/y 单元碰撞框中心
		public void setCell<T>(int cellHeight, int cellWidth, int maxPerLine = 1, int pageLines = 1, float x = 0, float y = 0) where T : ListCell
		{
			// pageLines is kept only here for the paging math; the TileList receives the other
			// values.
			this.cellHeight = cellHeight;
			this.cellWidth = cellWidth;
			this.pageLines = pageLines;
			list.setCell<T>();
			list.cellHeight = cellHeight;
			list.cellWidth = cellWidth;
			list.maxPerLine = maxPerLine;
			list.colliderOffset = new Vector2(x, y);
		}

		// 换可视区域
		public void updateClipRange(Vector4 range)
		{
			clipRange = range;
			uiPanel.baseClipRegion = range;
		}

		public void setLocation(float x, float y, float z = 0)
		{
			gameObject.transform.localPosition = new Vector3(x, y, z);
		}

		public void setListData(List<object> data)
		{
			// New data starts at the top and on page 1, and the callback is told the page changed.
			resetPosition();
			showRefreshTip(false);
			list.setListData(data);
			currPage = 1;
			updatePageDots();
			if (pageScrollCallBack != null)
				pageScrollCallBack(1, true);
		}

		public void addNewData(List<object> data)
		{
			// Hides the loading tip shown when the end was reached. The scroll position is kept,
			// so the view does not jump.
			showRefreshTip(false);
			list.addListData(data);
			updatePageDots();
		}

		public void refresh()
		{
			list.reposition();
		}

		private void resetPosition()
		{
			uiPanel.transform.localPosition = Vector3.zero;
			uiPanel.clipOffset = Vector2.zero;
		}

		// 滚到列表的 v 处(0 开头, 1 末尾)
		public void setBarValue(float v)
		{
			// Example: 25 items at 4 per line give 7 lines; at cellHeight 50 that is 350. A clip
			// height of 200 leaves 150 of travel, so v 0.5 puts the panel at y 75.
			int lines = list.maxPerLine > 0 ? (list.items.Count + list.maxPerLine - 1) / list.maxPerLine : 0;
			float total = lines * (direction == Horizontal ? cellHeight : cellWidth);
			float d = Mathf.Max(0, total - (direction == Horizontal ? clipRange.w : clipRange.z)) * v;
			uiPanel.transform.localPosition = direction == Horizontal ? new Vector3(0, d, 0) : new Vector3(-d, 0, 0);
		}

		public void setBarVisible(bool v)
		{
			bar.SetActive(v);
		}

		public void setBarLocation(float x, float y, float z = 0)
		{
			bar.transform.localPosition = new Vector3(x, y, z);
		}

		public void addDragStartFunc(UIDraggablePanel.OnDragStart func)
		{
			uiDPanel.onDragStart += func;
		}

		// 已拖动的距离
		private float scrolled
		{
			get
			{
				Vector3 p = uiPanel.transform.localPosition;
				return direction == Horizontal ? p.y : -p.x;
			}
		}

		private float pageSize
		{
			get { return pageLines * (direction == Horizontal ? cellHeight : cellWidth); }
		}

		private int pageCount
		{
			get
			{
				// Example: 25 items, 4 per line and 2 lines per page give 8 per page, which rounds
				// up to 4 pages.
				int perPage = list.maxPerLine * pageLines;
				return perPage > 0 ? (list.items.Count + perPage - 1) / perPage : 0;
			}
		}

		private void onDragFinished()
		{
			// Example: with scrolled 130 and pageSize 100, the rounded 1.3 gives 1, plus 1 gives
			// page 2. The result is clamped to between 1 and at least 1 page.
			if (isHorizontalPage && pageSize > 0)
				jumpToPage(Mathf.Clamp(Mathf.RoundToInt(scrolled / pageSize) + 1, 1, Mathf.Max(pageCount, 1)), true);
			if (isNeedToLoadNextData && autoRefreshNextPageCallBack != null)
			{
				int lines = list.maxPerLine > 0 ? (list.items.Count + list.maxPerLine - 1) / list.maxPerLine : 0;
				float total = lines * (direction == Horizontal ? cellHeight : cellWidth);
				float view = direction == Horizontal ? clipRange.w : clipRange.z;
				// Fires once the view's far edge reaches the content's end, for example scrolled
				// 150 plus view 200 reaches a total of 350.
				if (scrolled + view >= total)
				{
					showRefreshTip(true);
					autoRefreshNextPageCallBack();
				}
			}
			// Asks for the previous batch only when the drag ended with the content pulled past
			// its start.
			if (isNeedToLoadLastData && autoRefreshLastPageCallBack != null && scrolled < 0)
				autoRefreshLastPageCallBack();
		}

		// 翻到第 page 页 (从 1 起)
		public void jumpToPage(int page, bool isSpring)
		{
			// Example: page 3 with pageSize 100 gives d 200, so the target is (0, 200) for
			// Horizontal or (-200, 0) for Vertical. The spring strength is 13.
			float d = (page - 1) * pageSize;
			Vector3 target = direction == Horizontal ? new Vector3(0, d, 0) : new Vector3(-d, 0, 0);
			if (isSpring)
				SpringPanel.Begin(uiPanel.gameObject, target, 13f);
			else
				uiPanel.transform.localPosition = target;
			// This is compared before currPage is overwritten, so the callback can tell whether
			// the page changed.
			bool isDiff = page != currPage;
			currPage = page;
			updatePageDots();
			if (pageScrollCallBack != null)
				pageScrollCallBack(page, isDiff);
		}

		// 页码圆点
		public void showPageDot(Vector3 pos, int gap)
		{
			// Dots appear only after this call, because updatePageDots returns while pageDots is
			// null.
			pageDots = new List<UISprite>();
			pageDotPos = pos;
			pageDotGap = gap;
			updatePageDots();
		}

		private void updatePageDots()
		{
			if (pageDots == null)
				return;
			// The dot list only grows; dots past pageCount are hidden below instead of being
			// removed.
			while (pageDots.Count < pageCount)
			{
				UISprite dot = UICreate.createUISprite(gameObject, Style.getValue("CheckDots", "normal"));
				dot.name = "pageDot" + pageDots.Count;
				// Each dot is placed pageDotGap to the right of the one before it, starting at
				// pageDotPos.
				dot.transform.localPosition = pageDotPos + new Vector3(pageDots.Count * pageDotGap, 0, 0);
				pageDots.Add(dot);
			}
			for (int i = 0; i < pageDots.Count; i++)
			{
				pageDots[i].gameObject.SetActive(i < pageCount);
				pageDots[i].spriteName = Style.getValue("CheckDots", i + 1 == currPage ? "selected" : "normal");
			}
		}

		// 单元离可视区两头 head/tail 以内时才显示特效
		public void autoShowAndHideEffect(int head, int tail)
		{
			effectHead = head;
			effectTail = tail;
			// checkEffects is subscribed to both layout and drag end, so effect states refresh
			// after repositioning and after scrolling.
			effectShown = new Dictionary<DragListCell, bool>();
			list.onReposition += checkEffects;
			uiDPanel.onDragFinished += checkEffects;
		}

		private void checkEffects()
		{
			float view = direction == Horizontal ? clipRange.w : clipRange.z;
			float size = direction == Horizontal ? cellHeight : cellWidth;
			foreach (ListCell c in list.cellList)
			{
				DragListCell cell = c as DragListCell;
				Vector3 p = cell.transform.localPosition;
				// This is the cell's offset from the start of the view. Example: a cell at depth
				// 500 with scrolled 150 is at 350; with view 400, size 100 and head and tail 0, it
				// shows because 450 > 0 and 350 < 400.
				float at = (direction == Horizontal ? -p.y : p.x) - scrolled;
				bool show = at + size > effectHead && at < view - effectTail;
				bool old;
				// showEffect is called on a cell's first check and then only when its state flips.
				if (!effectShown.TryGetValue(cell, out old) || old != show)
				{
					effectShown[cell] = show;
					cell.showEffect(show);
				}
			}
		}

		public void dispose()
		{
			// The cells are cleaned before the hierarchy is destroyed, and the callbacks are
			// cleared afterwards so later events reach no caller.
			list.clean();
			UnityEngine.Object.Destroy(gameObject);
			onComplete = null;
			pageScrollCallBack = null;
			autoRefreshNextPageCallBack = null;
			autoRefreshLastPageCallBack = null;
		}
	}
}
