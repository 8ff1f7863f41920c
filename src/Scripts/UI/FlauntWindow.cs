/*
 * Shows the details of an item someone showed off. The data may arrive before or after OnStart,
 * and whichever comes second calls createPanel. createPanel unpacks the message to choose a detail
 * panel by type and item id. addPanel keeps one child panel at a time, and the mediator is
 * registered in Awake and removed in destroy.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 炫耀窗口:别人炫耀的物品详情,按炫耀类型放对应的详情面板(装备、坐骑装备、道具、礼包、宠物蛋、时装);内容排好后按高度定窗口大小
/// </summary>
public class FlauntWindow : Window
{
	private const int WIDTH = 350;
	private FlauntVO data;
	private GameObject panel;

	private void Awake()
	{
		AppFacade.getInstance().RegisterMediator(new FlauntMediator(this));
	}

	protected override void OnStart()
	{
		z = -600;
		setSize(WIDTH, 100);
		setBGStyle("cellbg1");
		if (data != null) createPanel();
	}

	public int width
	{
		get { return w; }
	}

	public void setData(FlauntVO vo)
	{
		data = vo;
		// Without content, the panel waits for OnStart, which builds it from the stored data.
		if (content != null && vo != null) createPanel();
	}

	private void createPanel()
	{
		if (data.type == 10001)
		{
			Proto10001 equip = MsgUtil.unSerialize(data.msg, typeof(Proto10001)) as Proto10001;
			if (ToolUtil.isMountEquip(equip.item_id.ToString()))
				addPanel<FlauntMountEquip>().setDatas(data, this);
			else
				addPanel<FlauntEquip>().setDatas(data, this);
		}
		else if (data.type == 10002)
		{
			// 道具:礼包(itemGiftbag 里有)、宠物蛋(有资质)、其他
			string id = (MsgUtil.unSerialize(data.msg, typeof(Proto10002)) as Proto10002).item_id.ToString();
			// Gift bags are checked before pet eggs, so an item listed in both configs is shown as
			// a gift.
			if (JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("itemGiftbag"), id) != null)
				addPanel<FlauntGift>().setDatas(data, this);
			else if (JsonUtil.getMiniObject(PackConfig.getConfig(), id + ".petAptitude") != null)
				addPanel<FlauntEgg>().setDatas(data, this);
			else
				addPanel<FlauntItem>().setDatas(data, this);
		}
		else if (data.type == 10003)
			addPanel<FlauntFashion>().setDatas(data, this);
	}

	private T addPanel<T>() where T : Component
	{
		// Destroying the old panel first makes a new setData replace the view instead of stacking
		// a second panel on top.
		if (panel != null) Destroy(panel);
		GameObject go = new GameObject(typeof(T).Name);
		panel = go;
		go.transform.parent = transform;
		go.transform.localPosition = new Vector3(0, 0, -0.1f);
		go.transform.localScale = Vector3.one;
		return go.AddComponent<T>();
	}

	public void setBGsize(int height)
	{
		setSize(WIDTH, height + 10);
		setLocation(-w / 2, h / 2, -10f);
	}

	public override void destroy()
	{
		AppFacade.getInstance().RemoveMediator(FlauntMediator.NAME);
		base.destroy();
	}
}
