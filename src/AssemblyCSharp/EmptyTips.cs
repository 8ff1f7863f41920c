/*
 * Builds an empty-state panel with three prompt lines, each stepped 30 units right and 30 down
 * from the one before, and a buy button that routes the player to the fashion section of the mall.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class EmptyTips : BasePanel
	{
		private UILabel tipsLabel1;
		private UILabel tipsLabel2;
		private UILabel tipsLabel3;
		private Button buyButton;

		protected override void OnStart()
		{
			if (tipsLabel1 == null)
			{
				tipsLabel1 = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
				tipsLabel1.text = LanUtil.getValue(107492);
				tipsLabel1.SetDimensions(420, 30);
				tipsLabel1.transform.localPosition = new Vector3(0, 0, 0);
				tipsLabel1.depth = 1;
			}

			if (tipsLabel2 == null)
			{
				tipsLabel2 = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
				tipsLabel2.text = LanUtil.getValue(107493);
				tipsLabel2.SetDimensions(400, 30);
				tipsLabel2.transform.localPosition = new Vector3(30, -30, 0);
			}

			if (tipsLabel3 == null)
			{
				tipsLabel3 = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
				tipsLabel3.text = LanUtil.getValue(107494);
				tipsLabel3.SetDimensions(400, 30);
				tipsLabel3.transform.localPosition = new Vector3(60, -60, 0);
			}

			if (buyButton == null)
			{
				buyButton = UICreate.createButton(gameObject, LanUtil.getValue(100212), 240, -60, 125, 54, 22);
				buyButton.onClick = OnBuyClick;
				buyButton.setDepth(1);
			}
		}

		private void OnBuyClick(GameObject go)
		{
			// The mall tab index is assigned first, then two menuOpen notifications go out in
			// order: the fashion module, then the Mall module at index 0.
			MallWindow.selectIndex = MallConfig.FASHION;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fashion", -1, 2, null));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall", 0, 0, null));
		}

		public override void dispose()
		{
			base.dispose();
		}
	}
}
