/*
 * Shows a conversion prompt for the item in FashionUtil.tipsVo, which must be set before the
 * window starts. The prompt has the item icon, a message naming the material and amount the
 * conversion needs, and a second line with how many of that material the bag holds. The material
 * id and required count come from IntensifyConfig, and the material name comes from PackConfig. On
 * confirm, a shortfall opens MallBuyWindow for just the missing amount; otherwise the conversion
 * is requested with the sChangeFashionToForever notification. Either way the window then destroys
 * itself.
 */
using UnityEngine;
using System;

/// <summary>
///购买弹出窗口
/// </summary>
namespace AssemblyCSharp
{
    public class TipsWindow : Window
    {
        private Button btnConfirm;
        private Button btnCancel;
        private UILabel tipsLabel1;
        private UILabel tipsLabel2;
        private string tips1;
        private string tips2;
        /// <summary>
        /// Holds the config-derived material (id, name, required count) built in OnStart; onConfirm
        /// replaces it with a full pack entry when the player must buy more.
        /// </summary>
        private ToolVO materialVo = null;
        private ToolVO vo;
        private EquipImage equipImage;

        protected override void OnStart()
        {
            z = -500;
            vo = FashionUtil.tipsVo;
            setSize(400, 240);
            setBGStyle("cellbg1");
            string name = vo.name;
            if (btnConfirm == null)
            {
                btnConfirm = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
                btnConfirm.setText(LanUtil.getValue("100203"));
                btnConfirm.setLocation(200, -150, -10);
                btnConfirm.setSize(105, 48);
                btnConfirm.name = "btnConfirm";
                btnConfirm.onClick = onConfirm;
            }

            if (btnCancel == null)
            {
                btnCancel = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
                btnCancel.setText(LanUtil.getValue("100204"));
                btnCancel.setLocation(250, -140, -10);
                btnCancel.setSize(100, 35);
                btnCancel.name = "btnCancel";
                btnCancel.onClick = onCancel;
                btnCancel.gameObject.SetActive(false);
            }

            if (equipImage == null)
            {
                GameObject icongo = new GameObject();
                equipImage = icongo.AddComponent<EquipImage>();
                icongo.name = "fashionImage";
                icongo.layer = content.layer;
                icongo.transform.parent = content.transform;
                equipImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                equipImage.setLocation(57, -40, 0);
                equipImage.showItemCount = false;
				equipImage.cellType = 7;
                equipImage.Value = vo;
            }

            materialVo = new ToolVO();
            // Keys have the form 7.convert_detail.<item id>.0 for the material id and .1 for the
            // required count, so an item id 500 would be looked up as 7.convert_detail.500.0 and
            // 7.convert_detail.500.1.
            materialVo.id = JsonUtil.getString(IntensifyConfig.getConfig(), "7.convert_detail." + vo.id + ".0");

            string materialId = JsonUtil.getString(PackConfig.getConfig(), materialVo.id + ".name");
            materialVo.name = materialId;
            materialVo.counts = JsonUtil.getInt(IntensifyConfig.getConfig(), "7.convert_detail." + vo.id + ".1");
            // tips1 takes the material name, the required count, the item's quality text indexed
            // by vo.color and the item name; tips2 takes the material name and the current bag
            // count.
            tips1 = string.Format(LanUtil.getValue(101020),materialId,materialVo.counts,ToolUtil.QuasInt[vo.color],name);
            tips2 = string.Format(LanUtil.getValue(101021), materialId, PackListUtil.getInstance().getVoInBag(materialVo.id).counts);
            if (tipsLabel1 == null)
            {
                tipsLabel1 = UICreate.createBlackLabel(content, "label", 0, 0, 100, 30, 20);
                tipsLabel1.color = Color.white;
                tipsLabel1.depth = NGUITools.CalculateNextDepth(content);
                tipsLabel1.name = "tipsLabel1";
                tipsLabel1.text = tips1;
                tipsLabel1.pivot = UIWidget.Pivot.Left;
                tipsLabel1.overflowMethod = UILabel.Overflow.ShrinkContent;
                tipsLabel1.SetDimensions(260, 60);
                tipsLabel1.transform.localPosition = new Vector3(114, -36, 0);
            }

            if (tipsLabel2 == null)
            {
                tipsLabel2 = UICreate.createBlackLabel(content, "label", 0, 0, 100, 30, 20);
                tipsLabel2.depth = NGUITools.CalculateNextDepth(content);
                tipsLabel2.name = "tipsLabel2";
                tipsLabel2.text = tips2;
                tipsLabel2.overflowMethod = UILabel.Overflow.ShrinkContent;
                tipsLabel2.transform.localPosition = new Vector3(114, -100, 0);
            }
        }

		protected override void OnLaterStart()
		{
			base.OnLaterStart ();
		}

        private void onConfirm(GameObject btn)
        {
            // Compares the bag count with the required count; for example, 5 required and 2 held
            // gives diffCounts 3, so only 3 are offered for purchase.
            if (PackListUtil.getInstance().getVoInBag(materialVo.id).counts < materialVo.counts)
            {
                int diffCounts = materialVo.counts - PackListUtil.getInstance().getVoInBag(materialVo.id).counts;

                MallItemVO mallItemVo = new MallItemVO();
				// The mall id is parsed from the config id before materialVo is replaced below;
				// Convert.ToInt32 throws FormatException if that id is not numeric.
				mallItemVo.id = System.Convert.ToInt32(materialVo.id);
                materialVo = MoreUtil.PackVo(materialVo.id);
                mallItemVo.curr_price = JsonUtil.getInt(PackConfig.getConfig(), materialVo.id + ".goldPrice");
                // The price is the material's goldPrice from PackConfig with money type 3, and the
                // shop type is looked up under 7.martial_shop_type.<material id>.
                mallItemVo.money_type = 3;
                mallItemVo.shop_type = JsonUtil.getInt(IntensifyConfig.getConfig(), "7.martial_shop_type." + materialVo.id);
				materialVo.mallData = mallItemVo;
                // counts is overwritten with the shortfall after PackVo builds the entry, so
                // MallBuyWindow sees only the missing amount.
                materialVo.counts = diffCounts;
                MallBuyWindow.getInstance().showWindow(materialVo);

            }
            else
            {
                AppFacade.getInstance().SendNotification("sChangeFashionToForever", vo);
            }
            destroy();
        }

        private void onCancel(GameObject btn)
        {
            destroy();
        }

        public override void destroy()
        {
            base.destroy();
        }
    }
}
