/*
 * One flower choice in the gift picker. Awake builds an item image, name and price labels, and a
 * give button. setValue binds an item id and fills the image and name from MoreUtil.PackVo. A
 * click sends "sGiveFlower" with MarryUtil.selectedUserId and that id. Awake must run before
 * setValue or the price setter, because both write to controls that Awake creates.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 选花窗口里的一种花:花、名字、价格(元宝),赠送给 MarryUtil.selectedUserId
/// </summary>
public class GiveFlowerCell : MonoBehaviour
{
	private int itemId;
	private ToolImage image;
	private UILabel lblName;
	private UILabel lblPrice;

	public int price
	{
		// The setter is write-only and appends localized text 101922 to the number; it needs
		// lblPrice from Awake.
		set { lblPrice.text = value + LanUtil.getValue(101922); }
	}

	private void Awake()
	{
		image = UICreate.create<ToolImage>(gameObject, 0, 60);
		image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		image.cellType = 12;
		image.setPackImageDepth(2);
		lblName = UICreate.createLabel(gameObject, "", -60, -10, 120, 30, 20);
		lblName.name = "lblName";
		lblPrice = UICreate.createLabel(gameObject, "", -60, -45, 120, 30, 20);
		lblPrice.name = "lblPrice";
		Button btnGive = UICreate.createButton(gameObject, LanUtil.getValue(110381), 0, -110);
		btnGive.name = "btnGive";
		btnGive.onClick = OnGiveClick;
	}

	public void setValue(int id)
	{
		itemId = id;
		// Renames the GameObject to the item id, so each cell in the hierarchy carries its
		// flower's id.
		gameObject.name = id.ToString();
		ToolVO vo = MoreUtil.PackVo(id.ToString());
		image.Value = vo;
		lblName.text = vo.name;
	}

	private void OnGiveClick(GameObject go)
	{
		Hashtable param = new Hashtable();
		param["id"] = MarryUtil.selectedUserId;
		param["item"] = itemId;
		AppFacade.getInstance().SendNotification("sGiveFlower", param);
	}
}
