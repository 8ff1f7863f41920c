/*
 * Builds the on-screen title entry for a TitleVo. TitleData.init formats a localized tip from the
 * vo, then adds a centred brown label and a sprite named after the vo id under the given
 * GameObject. FashionVo and TitleVo are plain field holders for item data.
 */
namespace AssemblyCSharp
{
    public class TitleData
    {
        private UILabel tipsLabel;

        private string tips1;

        private UISprite TitleImage;

        public TitleVo vo;

        public void init(UnityEngine.GameObject go)
        {
            // vo must be assigned before init is called; otherwise an error is logged and nothing
            // is created.
            if (vo == null)
            {
                DebugManager.LogError("vo is null");
                return;
            }

            // Type 0 with no server time left picks text 101022; any other combination uses
            // 101000. Both have the vo name filled into the format.
            if (vo.type == 0 && vo.serverLeftTime == 0)
                tips1 = string.Format(LanUtil.getValue(101022), vo.name);
            else
                tips1 = string.Format(LanUtil.getValue(101000), vo.name);

            // Only id 1000001 gets an extra line appended, made from text 100510 followed by 50.
            if (vo.id == 1000001)
                tips1 = tips1 + "\n" + LanUtil.getValue(100510) + "50\n";

            // Widgets are made only while their fields are null, so calling init again adds no
            // duplicate label or sprite.
            if (tipsLabel == null)
            {
                tipsLabel = UICreate.createBrownLabel(go, "label", 0, 0, 100, 30, 20);
                // CalculateNextDepth puts the label above the widgets already under go, so it
                // draws over the title sprite at depth 1.
                tipsLabel.depth = NGUITools.CalculateNextDepth(go);
                tipsLabel.name = "tipsLabel";
                tipsLabel.text = tips1;
                tipsLabel.fontSize = 22;
                tipsLabel.effectStyle = UILabel.Effect.None;
                tipsLabel.pivot = UIWidget.Pivot.Center;
                tipsLabel.alignment = NGUIText.Alignment.Center;
                tipsLabel.transform.localPosition = new UnityEngine.Vector3(175, -115, 0);
            }

            if (TitleImage == null)
            {
                TitleImage = UICreate.createUISprite(go, "" + vo.id, 178f, -54, null, null);
                TitleImage.SetDimensions(250, 65);
                TitleImage.depth = 1;
                TitleImage.name = "titleImage";
                TitleImage.transform.localScale = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
            }
        }
    }
    public class FashionVo
    {
        public int price = 0;

        public int shop_type = 0;

        public int type;

        public int serverLeftTime;

        public int part;

        public int permant;

        public int can_convert;

        public int exipre_exist;

        public int configTime;

        public bool show;
    }
    public class TitleVo
    {
        public int id;

        public int index;

        public string desc;

        public string output;

        public string name;

        public int type;

        public int serverLeftTime;

        public int permant;

        public int can_convert;

        public string prop;

        public int is_current;

        public int highlight;

        public int act;
    }
}
