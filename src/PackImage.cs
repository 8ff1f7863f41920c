using UnityEngine;

// 背包格子里的物品图: 图标(Value.url) + 数量, 可显示格子底图、冷却、锁定遮罩、出售勾选
public class PackImage : NewBieButton
{
	public int cellType;
	// 点击是否打开物品详情(can_click 同)
	public bool enable = true;
	public bool can_click
	{
		get { return enable; }
		set { enable = value; }
	}
	// 没有物品时也显示格子
	public bool showWhatever = false;
	public virtual int index { get; set; }

	private UISprite gridSprite;
	private UIAtlasSimpleBg iconBg;
	private UILabel countText;
	private BoxCollider boxCollider;

	// 子对象第一次用到时建: 放在未激活的父对象下时, Awake 要等到激活
	protected UISprite grid { get { build(); return gridSprite; } }
	protected UIAtlasSimpleBg icon { get { build(); return iconBg; } }
	protected UILabel countLabel { get { build(); return countText; } }
	protected BoxCollider box { get { build(); return boxCollider; } }
	private UISprite bindSprite;
	private UIFilledSprite coolSprite;
	private UISprite maskSprite;
	private UISprite saleSprite;

	private IToolVO _value;
	private int w = 80;
	private int h = 80;
	protected int depth = 0;
	protected int baseDepth { get { return depth; } }

	void Awake()
	{
		createChildren();
	}

	protected virtual void createChildren()
	{
		build();
	}

	private void build()
	{
		// gridSprite doubles as the built flag, so a call from setSize inside build returns at
		// once.
		if (gridSprite != null)
			return;
		gridSprite = UICreate.createUISprite(gameObject, "single_grid");
		gridSprite.name = "grid";
		gridSprite.gameObject.SetActive(false);
		iconBg = NGUITools.AddChild<UIAtlasSimpleBg>(gameObject);
		iconBg.name = "icon";
		countText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 18);
		countText.name = "count";
		countText.pivot = UIWidget.Pivot.BottomRight;
		boxCollider = gameObject.AddComponent<BoxCollider>();
		setSize(w, h);
	}

	public IToolVO Value
	{
		get { return _value; }
		set { SetValue(value); }
	}

	protected virtual void SetValue(IToolVO value)
	{
		_value = value;
		icon.Url = value != null ? value.url : null;
		icon.gameObject.SetActive(value != null);
		// The index follows the item, and PackCellImage's index setter then updates its lock.
		if (value != null)
			index = value.index;
		showCounts();
		updateBind();
	}

	public bool isEmpty
	{
		get { return _value == null; }
	}

	public int counts
	{
		get { return _value != null ? _value.counts : 0; }
		set
		{
			if (_value == null)
				return;
			_value.counts = value;
			showCounts();
		}
	}

	protected virtual void showCounts()
	{
		// A count of 1 or less shows no number.
		countLabel.text = _value != null && _value.counts > 1 ? _value.counts.ToString() : "";
	}

	// 是否显示绑定标记
	public bool showBind
	{
		get { return _showBind; }
		set { _showBind = value; updateBind(); }
	}
	private bool _showBind = true;

	private void updateBind()
	{
		// Only items with bind 1 get the mark. Its depth is fixed when the mark is first made.
		bool bind = _showBind && _value != null && _value.bind == 1;
		if (bind && bindSprite == null)
		{
			bindSprite = UICreate.createUISprite(gameObject, "bind", -w / 2 + 10, h / 2 - 10);
			bindSprite.depth = depth + 2;
		}
		if (bindSprite != null)
			bindSprite.gameObject.SetActive(bind);
	}

	public bool ShowSingleGrid
	{
		get { return grid.gameObject.activeSelf; }
		set { grid.gameObject.SetActive(value); }
	}

	public void setSize(int w, int h)
	{
		this.w = w;
		this.h = h;
		grid.SetDimensions(w, h);
		icon.SetDimensions(w, h);
		// The count sits in the bottom-right corner, 4 in from each edge; for 80x80 that is (36,
		// -36).
		countLabel.transform.localPosition = new Vector3(w / 2 - 4, -h / 2 + 4, 0);
		box.size = new Vector3(w, h, 0);
	}

	public void setSize(float w, float h)
	{
		setSize((int)w, (int)h);
	}

	public override int width
	{
		get { return w; }
	}

	public override int height
	{
		get { return h; }
	}

	public void setLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	public virtual void setPackImageDepth(int d)
	{
		depth = d;
		grid.depth = d;
		icon.depth = d + 1;
		countLabel.depth = d + 3;
	}

	// 冷却遮罩, percent 为已过去的百分比
	public void showCool(int percent, int elapsedTime = 0, int totalTime = 0)
	{
		if (coolSprite == null)
		{
			coolSprite = NGUITools.AddChild<UIFilledSprite>(gameObject);
			coolSprite.name = "cool";
			coolSprite.atlas = MyUISettings.atlas;
			coolSprite.spriteName = "cooltime";
			coolSprite.SetDimensions(w, h);
			coolSprite.depth = depth + 4;
		}
		// The mask shows only for 0 to 99. Fill is what remains: percent 25 gives 0.75.
		bool cooling = percent >= 0 && percent < 100;
		coolSprite.gameObject.SetActive(cooling);
		coolSprite.fillAmount = 1f - percent / 100f;
	}

	// 不可用物品的遮罩
	public void initMasktexture()
	{
		if (maskSprite != null)
			return;
		maskSprite = UICreate.createUISprite(gameObject, "lock");
		maskSprite.name = "mask";
		maskSprite.SetDimensions(w, h);
		maskSprite.depth = depth + 5;
		maskSprite.gameObject.SetActive(false);
	}

	public void LockTool(bool isLock)
	{
		lockImg(isLock);
	}

	public void lockImg(bool isLock)
	{
		initMasktexture();
		maskSprite.gameObject.SetActive(isLock);
	}

	// 批量出售: isSale 时显示勾选框, selected 为已勾选
	public void showSaleState(bool isSale, bool selected)
	{
		if (saleSprite == null)
		{
			saleSprite = UICreate.createUISprite(gameObject, Style.getValue("CheckBox", "upSkin"), w / 2 - 15, h / 2 - 15);
			saleSprite.name = "sale";
			saleSprite.depth = depth + 6;
		}
		saleSprite.gameObject.SetActive(isSale);
		saleSprite.spriteName = Style.getValue("CheckBox", selected ? "selectedUpSkin" : "upSkin");
	}

	// 点物品:有 onClick 时交给它,批量出售中勾选,否则按格子类型打开物品详情
	public UIEventListener.VoidDelegate onClick;

	/// <summary>
	/// onClick wins over everything else, then bulk-sale ticking, then the item detail.
	/// </summary>
	protected virtual void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
		else if (PackUtil.getInstance().isAllSale && _value != null)
			markSale();
		else if (enable && _value != null)
			clickEquip();
	}

	// 批量出售中点物品:勾选或取消(系统不收的不能勾),告诉背包选了几个
	private void markSale()
	{
		System.Collections.Generic.Dictionary<int, IToolVO> list = PackUtil.getInstance().allSaleList;
		// Items with sysPrice 0 cannot be ticked.
		if ((_value as ToolVO).sysPrice == 0)
			return;
		// Remove returns false when the item was not ticked, so this toggles it.
		if (!list.Remove(_value.index))
			list[_value.index] = _value;
		showSaleState(true, list.ContainsKey(_value.index));
		AssemblyCSharp.AppFacade.getInstance().SendNotification("onBagSelected", list.Count);
	}

	// 打开物品详情
	protected virtual void clickEquip()
	{
		ItemDetailUtil.openDetail(cellType, _value as ToolVO);
	}

	protected virtual void Unload()
	{
		icon.Unload();
	}

	public virtual void Clean()
	{
		Unload();
		_value = null;
		Destroy(gameObject);
	}
}
