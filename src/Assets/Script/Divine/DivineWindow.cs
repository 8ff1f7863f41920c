/*
 * Builds and refreshes the divination window. OnStart registers a DivineMediator, builds the UI
 * and requests divine info through a notification. The public setters read everything they show
 * from static DivineUtil fields. All three buttons share one click handler keyed on the GameObject
 * name, which sends sDivine or sDivineRefresh. destroy removes the mediator and sets
 * DivineUtil.isFirst back to true.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// 占卜窗口:面板上的物品(占得的打上标记)、稀有物品、次数、占一次/全占/刷新的花费、最近的占卜记录
	/// </summary>
	public class DivineWindow : Window
	{
		private DivineMediator mediator;
		private GameObject itemParent;
		private List<ToolImage> itemList = new List<ToolImage>();
		private List<UILabel> ownMarkList = new List<UILabel>();
		private UILabel lblMode;
		private UILabel lblTimes;
		private UILabel lblUnusual;
		private UILabel lblRecord;
		private UILabel lblCostOnce;
		private UILabel lblCostAll;
		private UILabel lblCostRefresh;
		private Button btnDivine;
		private Button btnDivineAll;
		private Button btnRefresh;

		protected override void OnStart()
		{
			setSize(1038, 598);
			gameObject.name = "divine";
			mediator = new DivineMediator(this);
			AppFacade.getInstance().RegisterMediator(mediator);
			// The UI is built before the info request because the public setters write straight
			// into these labels and buttons.
			initUI();
			AppFacade.getInstance().SendNotification("sDivineInfo");
		}

		private void initUI()
		{
			lblMode = UICreate.createLabel(content, LanUtil.getValue(101207), 480, 16, 200, 30, 24);
			lblMode.name = "lblMode";
			itemParent = UICreate.createGameObject(content, 0, 0, 0);
			itemParent.name = "items";
			lblTimes = UICreate.createLabel(content, "", 330, -400, 400, 30, 20);
			lblTimes.name = "lblTimes";
			lblUnusual = UICreate.createLabel(content, "", 780, -80, 220, 200, 20);
			lblUnusual.name = "lblUnusual";
			lblUnusual.pivot = UIWidget.Pivot.TopLeft;
			lblRecord = UICreate.createLabel(content, "", 40, -80, 240, 300, 18);
			lblRecord.name = "lblRecord";
			lblRecord.pivot = UIWidget.Pivot.TopLeft;
			btnDivine = createButton("btnDivine", 101207, 380, out lblCostOnce);
			btnDivineAll = createButton("btnDivineAll", 101224, 560, out lblCostAll);
			btnRefresh = createButton("btnRefresh", 101225, 740, out lblCostRefresh);
		}

		private Button createButton(string name, int text, int x, out UILabel lblCost)
		{
			Button btn = UICreate.createButton(content, LanUtil.getValue(text), x, -470);
			btn.name = name;
			btn.onClick = onBtnClick;
			lblCost = UICreate.createLabel(content, "", x - 80, -520, 200, 30, 18);
			// Derives the cost label's name from the button's name: btnDivine gives lblCostDivine,
			// btnDivineAll gives lblCostDivineAll and btnRefresh gives lblCostRefresh. The cost
			// label sits 80 left of and 50 below its button.
			lblCost.name = name.Replace("btn", "lblCost");
			return btn;
		}

		private void onBtnClick(GameObject go)
		{
			// Dispatch depends on the names given in createButton, so renaming a button there
			// stops its click from matching here.
			switch (go.name)
			{
				case "btnDivine":
				case "btnDivineAll":
					// Both divine buttons are blocked once no tries are left. Refresh has no such
					// check.
					if (DivineUtil.divineLeftTimes <= 0)
					{
						OperateAlert.getInstance().show(LanUtil.getValue(101226));
						return;
					}
					// The body is true only for the divine-all button and false for a single
					// divine.
					AppFacade.getInstance().SendNotification("sDivine", go.name == "btnDivineAll");
					break;
				case "btnRefresh":
					AppFacade.getInstance().SendNotification("sDivineRefresh");
					break;
			}
		}

		/// <summary>
		/// 按模式(DivineUtil.currentMode)显示标题
		/// </summary>
		public void InitUIByMode()
		{
			lblMode.text = DivineUtil.currentMode == 0 ? LanUtil.getValue(101207) : LanUtil.getValue(101227);
		}

		/// <summary>
		/// 面板上的物品,四个一行
		/// </summary>
		public void setPanelData()
		{
			// Destroying each image also removes its own mark label, because the mark is its
			// child, so ownMarkList only needs clearing.
			for (int i = 0; i < itemList.Count; i++)
				Destroy(itemList[i].gameObject);
			itemList.Clear();
			ownMarkList.Clear();
			for (int i = 0; i < DivineUtil.itemListDic.Count; i++)
			{
				ToolImage image = UICreate.create<ToolImage>(itemParent);
				image.name = "item" + i;
				image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				// Items run four to a row, 110 apart. For example, i = 5 gives column 1 and row 1,
				// so it sits at x = 490 and y = -210.
				image.setLocation(380 + i % 4 * 110, -100 - i / 4 * 110);
				image.setPackImageDepth(2);
				image.Value = DivineUtil.itemListDic[i];
				UILabel mark = UICreate.createLabel(image.gameObject, LanUtil.getValue(101228), -30, -40, 60, 24, 18);
				mark.name = "ownMark";
				mark.color = Color.green;
				// Marks start hidden and are switched on by showOwnItemEffect.
				mark.gameObject.SetActive(false);
				itemList.Add(image);
				ownMarkList.Add(mark);
			}
		}

		/// <summary>
		/// 占一次、全占、刷新的花费:背包里有道具时用道具,否则用货币
		/// </summary>
		public void setPanelCostData()
		{
			lblCostOnce.text = costText(DivineUtil.currentItemCost, DivineUtil.currentMoneyCost);
			lblCostAll.text = costText(DivineUtil.allItemCost, DivineUtil.allMoneyCost);
			lblCostRefresh.text = costText(DivineUtil.refreshItemCost, DivineUtil.refreshMoneyCost);
		}

		private string costText(ProtoPairObj item, ProtoPairObj money)
		{
			// The item cost is used only when the item id is nonzero and the bag holds at least
			// obj_value of it. For example, with 2 needed and 1 in the bag, the money text is used
			// instead.
			if (item != null && item.obj_id != 0
				&& PackListUtil.getInstance().getDragInfoVO(item.obj_id.ToString()).counts >= item.obj_value)
				return MoreUtil.getVoById(item.obj_id.ToString()).name + "x" + item.obj_value;
			// With no usable item and no money pair, the label is left empty.
			if (money == null)
				return "";
			// The text is the amount followed by the currency name, which MONEY_TYPE_ARR looks up
			// by the pair's obj_id.
			return money.obj_value + MoneyConfig.MONEY_TYPE_ARR[money.obj_id];
		}

		/// <summary>
		/// 剩余次数与VIP免费次数
		/// </summary>
		public void setChallengeData()
		{
			lblTimes.text = string.Format(LanUtil.getValue(101229), DivineUtil.divineLeftTimes, DivineUtil.divineMaxTimes, DivineUtil.vipFreeTimes);
		}

		public void refreshMessageList()
		{
			string str = "";
			for (int i = 0; i < DivineUtil.messageListDic.Count; i++)
				str += TreasureUtil.record(DivineUtil.messageListDic[i], i);
			lblRecord.text = str;
		}

		/// <summary>
		/// 稀有物品(橙色)的名字
		/// </summary>
		public void setUnusualPanelData()
		{
			string str = LanUtil.getValue(101230);
			foreach (ToolVO vo in DivineUtil.unusualItemListDic)
				str += "\n" + vo.name;
			lblUnusual.text = str;
		}

		/// <summary>
		/// 占得的物品打上标记
		/// </summary>
		public void showOwnItemEffect(int index)
		{
			// An index past the marks is ignored, for example when it arrives before setPanelData
			// has built the panel.
			if (index < ownMarkList.Count)
				ownMarkList[index].gameObject.SetActive(true);
		}

		public void showOwnItemEffectFirstTime()
		{
			// Marks each panel position whose item is in ownItemListDic.
			for (int i = 0; i < DivineUtil.itemListDic.Count; i++)
				if (DivineUtil.ownItemListDic.Contains(DivineUtil.itemListDic[i]))
					showOwnItemEffect(i);
		}

		public void disableDivineButtons()
		{
			btnDivine.enable = false;
			btnDivineAll.enable = false;
			btnRefresh.enable = false;
		}

		public void enableDivineButtons()
		{
			btnDivine.enable = true;
			btnDivineAll.enable = true;
			btnRefresh.enable = true;
		}

		public override void destroy()
		{
			base.destroy();
			// Sets isFirst back so the next opening is handled as the first again.
			DivineUtil.isFirst = true;
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		}
	}
}
