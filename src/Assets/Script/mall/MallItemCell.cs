/*
 * Draws one mall product cell. createChildren lays out the background, image, name, price,
 * currency icon and a remaining-count label relative to the collider offset. setData wraps the
 * MallItemVO in a ToolVO that carries mallData. A click notifies the mall mediator and opens the
 * buy window with that ToolVO.
 */
using AssemblyCSharp;
using UnityEngine;

// 商城的一件商品: 物品图、名称、现价(限购时显示剩余数量); 点击打开购买窗口
public class MallItemCell : DragListCell
{
	private MallItemVO mallVO;
	private ToolVO toolVO;
	private ToolImage itemImage;
	private UILabel nameLabel;
	private UILabel priceLabel;
	private UILabel leftLabel;
	private UISlicedSprite moneyIcon;

	public MallItemVO getMallVO
	{
		get { return mallVO; }
	}

	protected override void createChildren()
	{
		onClick = onItemClick;
		base.createChildren();
		float cx = colliderOffset.x;
		float cy = colliderOffset.y;

		UISprite bg = UICreate.createUISprite(gameObject, "defaultBaseboard6", cx, cy);
		bg.SetDimensions(width - 10, height - 10);
		bg.name = "bg";

		itemImage = UICreate.create<ToolImage>(gameObject, cx - 160, cy);
		itemImage.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setPackImageDepth(2);
		itemImage.cellType = 9;

		nameLabel = UICreate.createLabel(gameObject, "", (int)cx - 100, (int)cy + 30, 100, 30, 22);
		nameLabel.name = "nameLabel";
		priceLabel = UICreate.createLabel(gameObject, "", (int)cx - 70, (int)cy - 10, 100, 30, 20);
		priceLabel.name = "priceLabel";
		moneyIcon = UICreate.createMoneyIcon(gameObject, 3, cx - 90, cy - 10);
		leftLabel = UICreate.createLabel(gameObject, "", (int)cx - 100, (int)cy - 45, 100, 30, 18);
		leftLabel.name = "leftLabel";
	}

	private void onItemClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("clickMallItem", this);
		MallBuyWindow.getInstance().showWindow(toolVO);
	}

	protected override void setData(object v)
	{
		base.setData(v);
		mallVO = v as MallItemVO;
		toolVO = MoreUtil.PackVo(mallVO.id.ToString());
		// Attaching mallData lets the buy window read price and currency from the ToolVO.
		toolVO.mallData = mallVO;
		itemImage.Value = toolVO;
		nameLabel.text = ToolUtil.getItemNameWithColor(toolVO);
		priceLabel.text = mallVO.curr_price.ToString();
		// The currency icon sprite is chosen by type, for example money_2 for type 2.
		moneyIcon.spriteName = "money_" + mallVO.money_type;
		// The remaining count is shown only for limited items. When limit_type is 0 the label is
		// blank.
		leftLabel.text = mallVO.limit_type > 0 ? mallVO.left_num.ToString() : "";
	}

	public override void clean()
	{
		// Only the image is cleaned. The labels keep their text until the next setData.
		if (itemImage != null)
			itemImage.Clean();
	}
}
