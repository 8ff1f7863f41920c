/*
 * Shows a small confirmation popup for a time-limited fashion item. setVo turns a pack update into
 * a ToolVO priced for the shop. OnStart builds the message, icon and buttons from that ToolVO.
 * Confirming hands the ToolVO to ShopBuyWindow, and the popup then destroys itself. The message
 * names the player and the item, and also shows the remaining time while the item still has server
 * time left. setVo must be called before the window starts, because the label setup reads packVo
 * without a null check.
 */
using UnityEngine;

/// <summary>
///购买弹出窗口
/// </summary>
namespace AssemblyCSharp
{
	public class AutoWindow : Window
	{
		private Button btnConfirm;
		private Button btnCancel;
		private PackUpdateVO packVo;
		private ToolVO toolVo;
		private UILabel tipsLabel1;
		private UILabel tipsLabel2;
		private string tips1;
		private string tips2;
		/// <summary>
		/// Every constructor call sets this, so it points at the most recently created window;
		/// getInstance creates a window only when this is null.
		/// </summary>
		public static AutoWindow instance;
		private EquipImage fashionIcon;
		public AutoWindow()
		{
			instance = this;
		}

		public static AutoWindow getInstance()
		{
			if (instance == null)
			{
				instance = new AutoWindow();
			}

			return instance;
		}

		protected override void OnStart()
		{
			setSize(350, 240);
			setBGStyle("cellbg1");
			gameObject.name = "fashionauto";
			string name = PlayerData.getInstance().data.nickname;
			if(packVo != null)
			{
				string leftTime = TimeTransform.getInstance().transSeconds1(packVo.equipData.fashionVo.serverLeftTime,true);
				tips1 = string.Format(LanUtil.getValue(101016),name,toolVo.name,leftTime,toolVo.name);
				tips2 = string.Format(LanUtil.getValue(101017),name,toolVo.name);
			}
			if (btnConfirm == null)
			{
				btnConfirm = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
				btnConfirm.setText(LanUtil.getValue(101018));
				btnConfirm.setLocation(175, -150, -10);
				btnConfirm.setSize(85, 40);
				btnConfirm.name = "btnConfirm";
				btnConfirm.onClick = onConfirm;
			}

			if (btnCancel == null)
			{
				btnCancel = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
				btnCancel.setText(LanUtil.getValue(101019));
				btnCancel.setLocation(250, -140, -10);
				btnCancel.setSize(100, 35);
				btnCancel.name = "btnConfirm";
				btnCancel.onClick = onCancel;
				// The cancel button is built but hidden, so confirm is the only visible choice.
				btnCancel.gameObject.SetActive(false);
			}

			if (tipsLabel1 == null)
			{
				tipsLabel1 = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
				tipsLabel1.depth = NGUITools.CalculateNextDepth(content);
				tipsLabel1.name = "tipsLabel";
				tipsLabel1.transform.localPosition = new Vector3(90, -55, -10);
				// A nonzero serverLeftTime selects tips1, the message with the formatted remaining
				// time; zero selects tips2, which has no time.
				if (packVo.equipData.fashionVo.serverLeftTime != 0)
				{
					tipsLabel1.text = tips1;
				}
				else
				{
					tipsLabel1.text = tips2;
				}
				tipsLabel1.pivot = UIWidget.Pivot.Left;
			}

			if (fashionIcon == null)
			{
				GameObject iconGo = new GameObject();
				fashionIcon = iconGo.AddComponent<EquipImage>();
				iconGo.name = "fashionImage";
				iconGo.layer = content.layer;
				iconGo.transform.parent = content.transform;
				fashionIcon.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				fashionIcon.setLocation(60, -54,0);
				fashionIcon.showItemCount = false;
				fashionIcon.cellType = 7;
				fashionIcon.Value = toolVo;
			}

		}

		private void onConfirm(GameObject btn)
		{
			ShopBuyWindow.getInstance().showWindow(toolVo);
			destroy();
		}

		private void onCancel(GameObject btn)
		{
			destroy();
		}


		public void setVo(PackUpdateVO _data)
		{
			packVo = _data;
			// The as cast leaves toolVo null if the pack entry does not resolve to a ToolVO, and
			// the shopData assignment below then throws.
			toolVo = PackListUtil.getInstance().getVoByPackUpdateVO(packVo) as ToolVO;
			// The attached shop entry uses shop type 1, a fixed price of 10 and the pack entry's
			// id and count, and ShopBuyWindow receives it through toolVo on confirm.
			ShopItemVO vo = new ShopItemVO();
			vo.shopType = 1;
			vo.id = packVo.id;
			vo.price = 10;
			vo.counts = packVo.count;
			toolVo.shopData = vo;
		}
	}
}
