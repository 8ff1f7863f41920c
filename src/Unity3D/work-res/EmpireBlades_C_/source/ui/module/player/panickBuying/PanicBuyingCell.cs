/*
 * List cell for one panic-buying offer. createChildren builds the fixed layout once. setData takes
 * a ProtoPanicItem, writes remaining stock, original and current price and remaining purchases,
 * creates the icon on first use, and shows the item that MoreUtil.PackVo builds from item_id.
 * onBuy turns the shown item into a one-unit purchase priced from the offer and opens the shared
 * MallBuyWindow.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class PanicBuyingCell : DragListCell 
{
	private UISprite bg;
	private UISprite nameBg;
	private UILabel lblName;
	private UILabel lblLeft;
	private UILabel lblPrice1;
	private UILabel lblPrice2;
	private UILabel lblNum;
	private Button btnBuy;
	
	private ToolImage img;
	
	protected override void createChildren ()
	{
		base.createChildren ();
		
		bg = UICreate.createUISprite (gameObject, "defaultBaseboard6");
		bg.SetDimensions (284, 357);
		
		UISprite ss = UICreate.createUISprite (gameObject, "del_line", -6, -34);
		ss.SetDimensions (110, 4);
		ss.depth = 3;

		nameBg = UICreate.createUISprite (gameObject, "titleBg10", 0, 145);
        nameBg.type = UIBasicSprite.Type.Simple;
		nameBg.SetDimensions (280, 30);
		nameBg.depth = 1;
		
		lblName = UICreate.createBlackLabel (gameObject, "", -45, 145, 100, 30, 20);
		lblName.effectStyle = UILabel.Effect.Outline;
		lblName.effectColor = new Color (0.98039216f, 0.8156863f, 0.42745098f);
		lblName.fontSize = 24;
		lblName.color = new Color32(210, 17, 17, 255);
		lblName.applyGradient = true;
		lblName.gradientTop = Color.black;
		lblName.gradientBottom = Color.red;
		lblName.depth = 2;
		
		lblLeft = UICreate.createBlackLabel (gameObject, "", -51, 98, 150, 30, 20);
		lblLeft.color = new Color (0.7764706f, 0.15686275f, 0.0f);
		lblLeft.fontSize = 22;
		
		lblPrice1 = UICreate.createNormalLabel (gameObject, "", -55, -25, 150, 30, 20);
		lblPrice1.color = new Color (0.21176471f, 0.02745098f, 0.0f);
		
		UISprite s1 = UICreate.createUISprite (gameObject, "money_3", 85, -32);
		
		lblPrice2 = UICreate.createNormalLabel (gameObject, "", -55, -51, 150, 30, 20);
		lblPrice2.color = new Color (0.21176471f, 0.02745098f, 0.0f);
		
		UISprite s2 = UICreate.createUISprite (gameObject, "money_3", 85, -58);
		
		lblNum = UICreate.createNormalLabel (gameObject, "", -55, -77, 100, 30, 20);
		lblNum.color = new Color (0.21176471f, 0.02745098f, 0.0f);
		
		
		btnBuy = UICreate.createButton (gameObject, LanUtil.getValue (110358), 0, -138, 125, 54, 22);
		btnBuy.styleName = "Button_yellow";
		btnBuy.setDepth (1);

		// A collider lets UIEventListener receive clicks; its 150x50 box is offset from the 125x54
		// button.
		var buyBox = btnBuy.gameObject.AddComponent<BoxCollider> ();
		buyBox.size = new Vector3 (150f, 50f, 0f);
		buyBox.center = new Vector3 (22f, -7.8f);

		UIEventListener.Get (btnBuy.gameObject).onClick = onBuy;
	}
	
	protected override void setData (System.Object v)
	{
		 ProtoPanicItem vo = v as ProtoPanicItem;

		lblLeft.text = string.Format (LanUtil.getValue (110359), vo.left_amount);
		lblPrice1.text = LanUtil.getValue ("101918") + vo.org_price;
		lblPrice2.text = LanUtil.getValue ("101919") + vo.price;
		lblNum.text = LanUtil.getValue ("101920") + vo.left_buy_times;
		
		// The icon is created on the first setData call and reused on later ones.
		if (img == null )
		{
		
			img = UICreate.create <ToolImage>(gameObject, 0, 34);
			img.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
			img.cellType = 12;
		}
		ToolVO vo1 = new ToolVO ();
		
		// The ToolVO made above is replaced by PackVo's result, and the offer's bind flag then
		// overrides its bind value.
		vo1 = MoreUtil.PackVo(vo.item_id.ToString());
		
		vo1.bind = vo.item_bind;
		img.showItemCount = false;
		img.Value = vo1;
		img.setPackImageDepth (2);
		img.setLocation (0, 25, 0);
		
		lblName.text = vo1.name;
	}
	
	private void onBuy (GameObject g)
	{
		// Reads the ToolVO last shown in the icon, so setData must have run first; that object is
		// changed in place.
		ToolVO vo = img.Value as ToolVO;
		vo.counts = 1;
		vo.mallData = new MallItemVO ();
		vo.mallData.isPanicPanel = true;
		vo.mallData.money_type = 3;
		// The purchase uses the current price, not org_price; money_type 3 matches the money_3
		// icons drawn beside both prices.
		vo.mallData.curr_price = (data as ProtoPanicItem).price;
		MallBuyWindow.getInstance ().showWindow (vo);
	}
}
