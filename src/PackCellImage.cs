// 背包格子底图: bgType 0 无格子, 1 格子, 2 格子(未开启的加锁); 下一个待开启的格子带提示
public class PackCellImage : PackImage
{
	public int money;
	public int moneyType;

	private int _bgType = 1;
	private bool unuseEffect = false;
	private UISprite lockSprite;
	private UISprite effectSprite;

	public int bgType
	{
		get { return _bgType; }
		set
		{
			_bgType = value;
			ShowSingleGrid = value != 0;
			// The lock shows only for type 2 when the index is at or past the opened cell count.
			// With 40 cells opened, index 40 is locked and index 39 is not.
			bool locked = value == 2 && index >= PackListUtil.getInstance().packCounts;
			// The lock sprite is created once, when first needed, one depth above the cell. After
			// that it is only switched on or off.
			if (locked && lockSprite == null)
			{
				lockSprite = UICreate.createUISprite(gameObject, "lock");
				lockSprite.depth = depth + 1;
			}
			if (lockSprite != null)
				lockSprite.gameObject.SetActive(locked);
		}
	}

	// 容器先给底图类型再给序号:序号变了,锁也跟着变
	public override int index
	{
		get { return base.index; }
		// Setting bgType again reruns the lock check against the new index.
		set { base.index = value; bgType = _bgType; }
	}

	// 点未开启的格子:问开启到这一格的花费(背包窗口据此提示开启)
	protected override void OnClick()
	{
		// Only locked cells react. The request carries pack type 2, the index and a flag marking
		// that it came from a click.
		if (_bgType != 2 || index < PackListUtil.getInstance().packCounts)
			return;
		System.Collections.Hashtable data = new System.Collections.Hashtable();
		data["packType"] = 2;
		data["index"] = index;
		data["fromClick"] = true;
		AssemblyCSharp.AppFacade.getInstance().SendNotification("sGetPackCellOpenInfo", data);
	}

	public void showUnuseEffect(bool show)
	{
		unuseEffect = show;
		if (show)
			showEffect();
		else
			hideUnuseEffect();
	}

	public void showEffect()
	{
		// The mask appears only after showUnuseEffect(true), so calling showEffect on its own does
		// nothing.
		if (!unuseEffect)
			return;
		if (effectSprite == null)
		{
			effectSprite = UICreate.createUISprite(gameObject, "click_Mask");
			effectSprite.SetDimensions(width, height);
			effectSprite.depth = depth + 2;
		}
		effectSprite.gameObject.SetActive(true);
	}

	public void hideUnuseEffect()
	{
		if (effectSprite != null)
			effectSprite.gameObject.SetActive(false);
	}
}
