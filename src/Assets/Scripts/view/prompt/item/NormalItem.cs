/*
 * Builds and lays out the body of an item detail popup. initComponet, run from Start, creates
 * every sprite and label once, with the keepsake stat labels, the third separator and the money
 * icon hidden. setDatas fills them from a ToolVO and stacks them downward, using containMAXHeight
 * as a running y cursor, then sizes the ItemDetailWindow background and places its four corner
 * decorations. If setDatas arrives before the widgets exist, the data is parked and replayed when
 * initComponet finishes. getHeight reports the final stacked height.
 */
namespace AssemblyCSharp
{
	using System.Collections.Generic;
	using UnityEngine;

	public class NormalItem : BasePanel
	{
		/// <summary>
		/// This is the running vertical cursor in local units. It starts at -140 and grows more
		/// negative as each block is placed, and its absolute value is the content height. Nothing
		/// here resets it.
		/// </summary>
		public int containMAXHeight = -140;

		/// <summary>
		/// isCreate, isWaiting and tempData carry the handoff from setDatas to initComponet when
		/// data comes before the widgets are built.
		/// </summary>
		public bool isCreate = false;

		private ToolVO tempData = null;

		private UILabel defence = null;

		private UILabel tenacity = null;

		private UILabel dodge = null;

		private bool isWaiting = false;

		private UISprite bgSprite = null;

		private UISprite nameBg = null;

		private UILabel itemNameText = null;

		private UILabel itemLvlText = null;

		private UILabel itemDesText = null;

		private UILabel itemAttributeText = null;

		private UILabel itemBindText = null;

		private UILabel itemPriceText = null;

		private ToolImage itemImage = null;

		private UISprite moneySprite = null;

        private UILabel itemlistDes = null;

		private UISprite separatorSprite1 = null;

		private UISprite separatorSprite2 = null;

		private UISprite separatorSprite3 = null;

		private UISprite flowBoard1 = null;

		private UISprite flowBoard2 = null;

		private UISprite flowBoard3 = null;

		private UISprite flowBoard4 = null;

		private int thisID;

		private GameObject go;

		/// <summary>
		/// Holds the window passed to setDatas. It is read while the widgets are created and during
		/// layout, and it is cleared once layout ends.
		/// </summary>
		private ItemDetailWindow flawin;

		private void Start()
		{
			this.initComponet();
		}

		/// <summary>
		/// Creates every widget at a fixed position. The corner decorations are parented to flawin,
		/// so setDatas must have stored a window before this runs; a parked setDatas is replayed at
		/// the end.
		/// </summary>
		public void initComponet()
		{
			this.nameBg = UICreate.createUISprite(base.gameObject, "titleBg6", 175f, -25f, null, null);
			this.nameBg.SetDimensions(300, 33);
			this.nameBg.name = "nameBg";
			this.nameBg.depth = 0;
			this.bgSprite = UICreate.createUISprite(base.gameObject, "defaultBaseboard3", 0f, 0f, null, null);
			this.bgSprite.pivot = UIWidget.Pivot.TopLeft;
			this.bgSprite.transform.localPosition = new Vector3(15f, -42f);
			this.bgSprite.name = "bg";
			this.bgSprite.depth = 0;
			// Four copies of one sprite are mirrored by negative scale so each fits a different
			// corner. Their positions are set in setDatas once the window size is known.
			this.flowBoard4 = UICreate.createUISprite(this.flawin.gameObject, "flowerDecorate1", 0f, 0f, null, null);
			this.flowBoard4.SetDimensions(32, 25);
			this.flowBoard4.transform.localScale = new Vector2(-1f, 1f);
			this.flowBoard4.depth = this.flawin.depth;
			this.flowBoard3 = UICreate.createUISprite(this.flawin.gameObject, "flowerDecorate1", 0f, 0f, null, null);
			this.flowBoard3.SetDimensions(32, 25);
			this.flowBoard3.depth = this.flawin.depth;
			this.flowBoard2 = UICreate.createUISprite(this.flawin.gameObject, "flowerDecorate1", 0f, 0f, null, null);
			this.flowBoard2.SetDimensions(32, 25);
			this.flowBoard2.transform.localScale = new Vector2(1f, -1f);
			this.flowBoard2.depth = this.flawin.depth;
			this.flowBoard1 = UICreate.createUISprite(this.flawin.gameObject, "flowerDecorate1", 0f, 0f, null, null);
			this.flowBoard1.SetDimensions(32, 25);
			this.flowBoard1.transform.localScale = new Vector2(-1f, -1f);
			this.flowBoard1.depth = this.flawin.depth;
			this.itemNameText = UICreate.createLabel(base.gameObject, string.Empty, 0, 0, 100, 30, 20);
			this.itemNameText.alignment = NGUIText.Alignment.Center;
			this.itemNameText.pivot = UIWidget.Pivot.Center;
			this.itemNameText.transform.localPosition = new Vector3(175f, -25f, 0f);
			this.itemNameText.name = "itemNameText";
			this.itemNameText.depth = 1;
			this.go = UICreate.createGameObject(base.gameObject, 0f, 0f, 0f);
			this.itemImage = this.go.AddComponent<ToolImage>();
			this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			this.itemImage.setLocation(65f, -90f, 0f);
			this.go.name = "itemImage";
			this.itemImage.setPackImageDepth(2);
			this.itemImage.showItemCount = false;
			this.itemImage.enable = false;
			this.separatorSprite1 = UICreate.createUISprite(base.gameObject, "cutoffRule", 0f, 0f, null, null);
			this.separatorSprite1.name = "separatorSprite1";
			this.separatorSprite1.transform.localPosition = new Vector3(175f, -135f, 0f);
			this.separatorSprite1.SetDimensions(300, 3);
			this.itemLvlText = UICreate.createLabel(base.gameObject, string.Empty, 0, 0, 100, 30, 20);
			this.itemLvlText.transform.localPosition = new Vector3(115f, -92f, 0f);
			this.itemLvlText.name = "itemLvlText";
			this.itemLvlText.depth = 2;
			this.itemLvlText.effectStyle = UILabel.Effect.Outline;
			this.itemLvlText.effectColor = new Color(0.5764706f, 0.1764706f, 0.8039216f);
			this.itemDesText = UICreate.createNormalLabel(base.gameObject, string.Empty, 0, 0, 100, 30, 20);
			// The description and attribute labels grow in height with their text, so their
			// printedSize.y can drive the layout cursor.
			this.itemDesText.overflowMethod = UILabel.Overflow.ResizeHeight;
			this.itemDesText.pivot = UIWidget.Pivot.TopLeft;
			this.itemDesText.name = "itemDesText";
			this.itemDesText.SetDimensions(300, 20);
			this.itemDesText.spacingY = 4;
			this.itemAttributeText = UICreate.createNormalLabel(base.gameObject, string.Empty, 0, 0, 100, 30, 20);
			this.itemAttributeText.overflowMethod = UILabel.Overflow.ResizeHeight;
			this.itemAttributeText.pivot = UIWidget.Pivot.TopLeft;
			this.itemAttributeText.name = "itemAttributeText";
			this.itemAttributeText.SetDimensions(300, 20);
			this.itemAttributeText.spacingY = 4;
			this.itemBindText = UICreate.createNormalLabel(base.gameObject, string.Empty, 22, -170, 100, 30, 20);
			this.itemBindText.name = "itemBindText";
			this.separatorSprite2 = UICreate.createUISprite(base.gameObject, "cutoffRule", 0f, 0f, null, null);
			this.separatorSprite2.name = "separatorSprite2";
			this.separatorSprite2.SetDimensions(300, 3);
            this.separatorSprite3 = UICreate.createUISprite(base.gameObject, "cutoffRule", 0f, 0f, null, null);
            this.separatorSprite3.name = "separatorSprite3";
			this.separatorSprite3.SetDimensions(300, 3);
            // The third separator is shown only for keepsakes.
            this.separatorSprite3.gameObject.SetActive(false);
            this.itemlistDes = UICreate.createNormalLabel(base.gameObject, LanUtil.getValue(105500), 0, 0, 100, 30, 20);
            this.itemlistDes.pivot = UIWidget.Pivot.TopLeft;
            this.itemlistDes.name = "itemlistDes";
            this.itemlistDes.spacingY = 7;
            this.itemlistDes.overflowMethod = UILabel.Overflow.ResizeHeight;
            this.itemlistDes.SetDimensions(300, 20);
            this.itemlistDes.color = Color.white;
            // setDatas replaces this text.
            this.itemPriceText = UICreate.createLabel(base.gameObject, LanUtil.getValue(105501) + "  " + "23450", 0, 0, 100, 30, 20);
            this.itemPriceText.pivot = UIWidget.Pivot.TopLeft;
            this.itemPriceText.name = "itemPriceText";
            this.itemPriceText.effectStyle = UILabel.Effect.None;
            this.moneySprite = UICreate.createMoneyIcon(this.itemPriceText.gameObject, 1, 0f, 0f, -0.01f, 0);
			this.moneySprite.gameObject.SetActive(false);

			this.defence = UICreate.createLabel(base.gameObject, "defence", 24, -177, 100, 30, 20);
			this.defence.name = "defence";
			this.defence.color = new Color(0.015686275f, 0.3019608f, 0.5137255f, 1f);
			this.defence.overflowMethod = UILabel.Overflow.ResizeFreely;
			this.defence.pivot = UIWidget.Pivot.TopLeft;
			this.defence.alignment = NGUIText.Alignment.Left;
			this.defence.effectStyle = UILabel.Effect.None;
			// The keepsake stat labels start hidden, and setDatas shows them only for KeepsakeVO
			// data.
			this.defence.gameObject.SetActive(false);
			this.tenacity = UICreate.createLabel(base.gameObject, "tenacity", 24, -205, 100, 30, 20);
			this.tenacity.name = "tenacity";
			this.tenacity.color = new Color(0.015686275f, 0.3019608f, 0.5137255f, 1f);
			this.tenacity.overflowMethod = UILabel.Overflow.ResizeFreely;
			this.tenacity.effectStyle = UILabel.Effect.None;
			this.tenacity.alignment = NGUIText.Alignment.Left;
			this.tenacity.gameObject.SetActive(false);
			this.tenacity.pivot = UIWidget.Pivot.TopLeft;
			this.dodge = UICreate.createLabel(base.gameObject, "dodge", 24, -234, 100, 30, 20);
			this.dodge.name = "dodge";
			this.dodge.color = new Color(0.015686275f, 0.3019608f, 0.5137255f, 1f);
			this.dodge.overflowMethod = UILabel.Overflow.ResizeFreely;
			this.dodge.alignment = NGUIText.Alignment.Left;
			this.dodge.effectStyle = UILabel.Effect.None;
			this.dodge.gameObject.SetActive(false);
			this.dodge.pivot = UIWidget.Pivot.TopLeft;

			// isCreate is set before the replay so the replayed setDatas takes the full layout
			// path instead of parking the data again.
			this.isCreate = true;
			if (this.isWaiting)
			{
				this.isWaiting = false;
				this.setDatas(this.tempData, this.flawin);
			}
		}

		/// <summary>
		/// Null data is ignored. Before the widgets exist, this only stores the data and window,
		/// applies the background style and sets isWaiting. Afterwards it fills each block and
		/// moves the cursor down by the block's printed height, plus or minus a fixed gap.
		/// </summary>
		public void setDatas(ToolVO data, ItemDetailWindow fw)
		{
			if (data == null)
			{
				return;
			}
			this.tempData = data;
			this.flawin = fw;
			this.flawin.setBGStyle("defaultBoard5");
			if (!this.isCreate)
			{
				this.isWaiting = true;
				return;
			}
			this.itemImage.Value = data;
			this.tempData = null;
            this.itemNameText.text = ToolUtil.getItemNameWithColor(data);
            this.itemLvlText.text = LanUtil.getValue("100546") + data.use_lvl;
            // Levels above 1000 are split into thousands and a remainder for the format string;
            // 2035 gives 2 and 35.
            if (data.use_lvl > 1000) this.itemLvlText.text = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538), data.use_lvl / 1000, data.use_lvl % 1000);
            // Keepsakes show a fixed text instead of the item description, and their description
            // label gets no link handling.
            if (data is KeepsakeVO)
            {
                itemDesText.text = LanUtil.getValue(110459);
            }
            else
            {
                itemDesText.text = data.des.ToString();
                itemDesText.gameObject.AddComponent<HreflLabel>();
            }
            itemDesText.transform.localPosition = new Vector3(30f, this.containMAXHeight, 0f);
            // For a description 40 units high, the cursor goes from -140 to -190.
            this.containMAXHeight -= (int)this.itemDesText.printedSize.y + 10;
            if (data.proList != null)
            {
                // Taking back the 10-unit gap puts the attributes directly under the description.
                this.containMAXHeight += 10;
                itemAttributeText.text = "[30e23e]";
                // Each proList entry is read as a two-item list, key then value, and written as
                // one line. Every line follows the color tag set above.
                for (int i = 0; i < data.proList.Count; i++)
                {
                    List<object> list = data.proList[i] as List<object>;
                    itemAttributeText.text += IntensifyUtil.switchProStringToName(list[0].ToString()) + "：" + list[1] + "\n";
                }
                itemAttributeText.transform.localPosition = new Vector3(30f, (float)this.containMAXHeight, 0f);
                // Subtracting the height minus 15 lets the next block overlap by 15; a 60-unit
                // block moves the cursor by 45.
                this.containMAXHeight -= (int)this.itemAttributeText.printedSize.y - 15;
            }
            // data.bind is used directly as an index into BIND_TYPE_ARR.
            this.itemBindText.text = ToolUtil.BIND_TYPE_ARR[data.bind];
            itemBindText.transform.localPosition = new Vector3(30f, (float)this.containMAXHeight, 0f);
            this.containMAXHeight -= (int)this.itemBindText.printedSize.y - 2;
            this.separatorSprite2.transform.localPosition = new Vector3(175f, (float)this.containMAXHeight, 0f);
			this.containMAXHeight -= 5;
			// For keepsakes, three stat lines and a closing separator are added below the second
			// separator, with a 4-unit gap after each line.
			if (data is KeepsakeVO)
			{
				KeepsakeVO keepsakeVO = data as KeepsakeVO;
                this.separatorSprite3.gameObject.SetActive(true);
                this.defence.gameObject.SetActive(true);
                this.tenacity.gameObject.SetActive(true);
                this.dodge.gameObject.SetActive(true);
				this.defence.text = LanUtil.getValue(110460) + keepsakeVO.defence;
				this.tenacity.text = LanUtil.getValue(110461) + keepsakeVO.tenacity;
				this.dodge.text = LanUtil.getValue(110462) + keepsakeVO.dodge;
                this.defence.transform.localPosition = new Vector3(30f, (float)this.containMAXHeight);
				this.containMAXHeight -= (int)this.defence.printedSize.y + 4;
				this.tenacity.transform.localPosition = new Vector3(30f, (float)this.containMAXHeight);
				this.containMAXHeight -= (int)this.tenacity.printedSize.y + 4;
				this.dodge.transform.localPosition = new Vector3(30f, (float)this.containMAXHeight);
				this.containMAXHeight -= (int)this.dodge.printedSize.y + 4;
				this.separatorSprite3.transform.localPosition = new Vector3(175f, (float)this.containMAXHeight, 0f);
				this.containMAXHeight -= 7;
			}
            this.itemlistDes.text = HtmlUtil.Color(LanUtil.getValue(100584) + data.outputDes, HtmlUtil.yellow); 
            this.itemlistDes.transform.localPosition = new Vector3(30f, this.containMAXHeight, 0f);
            this.itemlistDes.gameObject.AddComponent<HreflLabel>();
			// With an empty outputDes the cursor moves 25 less than the label's height, pulling
			// the price up. Otherwise a 5-unit gap follows.
			if (data.outputDes == "")
			{
                this.containMAXHeight -= (int)this.itemlistDes.printedSize.y - 25;
			}
			else
			{
                this.containMAXHeight -= (int)this.itemlistDes.printedSize.y + 5;
			}
            this.itemPriceText.transform.localPosition = new Vector3(30f, (float)this.containMAXHeight, 0f);
			// A positive sysPrice shows the price with a money icon chosen by sellMoneyType.
			// Otherwise an alternate text is shown and the icon is hidden.
			if (data.sysPrice > 0)
			{
                this.itemPriceText.text = LanUtil.getValue(105501) + "    " + data.sysPrice;
                this.moneySprite.spriteName = "money_" + data.sellMoneyType;
                this.moneySprite.transform.localPosition = new Vector3(65f, -10f, 0f);
                this.moneySprite.MakePixelPerfect();
                this.moneySprite.gameObject.SetActive(true);
			}
			else
			{
                this.itemPriceText.text = LanUtil.getValue(105502);
                this.moneySprite.gameObject.SetActive(false);
			}

            // A final 35-unit margin is added, and the absolute cursor becomes the window
            // background height. The inner board is 30 narrower and 50 shorter than the window.
            this.containMAXHeight -= 35;
			this.flawin.setBGsize(DataUtils.absInt(this.containMAXHeight), 0);
			this.flawin.setDepth(PopupUtil.getNewDepth());
			this.bgSprite.SetDimensions(fw.w - 30, DataUtils.absInt(this.containMAXHeight) - 50);
			// The corners are inset 4 units from the window edges. With the 32x25 sprite,
			// flowBoard1 sits at (20, -16) in the top-left, flowBoard2 at the top-right,
			// flowBoard3 at the bottom-right and flowBoard4 at the bottom-left.
			this.flowBoard1.transform.localPosition = new Vector2((float)(this.flowBoard1.width / 2 + 4), (float)(this.flowBoard1.height / -2 - 4));
			this.flowBoard2.transform.localPosition = new Vector2((float)(this.flawin.w - this.flowBoard2.width / 2 - 4), (float)(this.flowBoard2.height / -2 - 4));
			this.flowBoard3.transform.localPosition = new Vector2((float)(this.flawin.w - this.flowBoard3.width / 2 - 4), (float)(this.flawin.h * -1 + this.flowBoard3.height / 2 + 4));
			this.flowBoard4.transform.localPosition = new Vector2((float)(this.flowBoard4.width / 2 + 4), (float)(this.flawin.h * -1 + this.flowBoard4.height / 2 + 4));
			// The window reference is dropped here, so any later setDatas call must supply one
			// again.
			this.flawin = null;
		}

		/// <summary>
		/// Returns the positive content height, taken from the cursor after the last layout.
		/// </summary>
		public override int getHeight()
		{
			return DataUtils.absInt(this.containMAXHeight);
		}

		/// <summary>
		/// Measures the price label's rendered width from its widget bounds times its x scale. It
		/// then places the money icon at the label's x minus that width plus 55, 17.5 above the
		/// cursor, and shows it.
		/// </summary>
		private void setMoneyLocaiton()
		{
			if (this.itemPriceText != null && this.moneySprite != null)
			{
				float num = NGUIMath.CalculateRelativeWidgetBounds(this.itemPriceText.transform).size.x * this.itemPriceText.transform.localScale.x;
				this.moneySprite.transform.localPosition = new Vector3(this.itemPriceText.transform.localPosition.x - num + 55f, (float)this.containMAXHeight - 7.5f + 25f, 0f);
				this.moneySprite.gameObject.SetActive(true);
			}
		}
	}
}
