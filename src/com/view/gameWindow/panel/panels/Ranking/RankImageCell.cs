/*
 * A drag-list cell acting as one ranking category tab, with a background, a selection highlight,
 * an icon and a localized name. setData reads a Hashtable with "index" and "name", loads the icon
 * from the ranking atlas and marks the index-1 cell as the default in RankDataCenter. Clicking
 * another tab clears the old tab and any selected list row, records this tab and sends
 * "sGetRankList" for its index.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class RankImageCell : DragListCell
{
    private UISprite imgBg;
    private UILabel btnName;
    private UIAtlasSimpleBg btnImage;
    /// <summary>
    /// Rank type of this tab, read from the data's "index"; it is compared with
    /// RankDataCenter.currentSelectedImage to ignore repeat clicks.
    /// </summary>
    public int currenCellIndex = 1;
    //当前选择
    private UISprite imageSelect;
    public RankImageCell() { }

    /// <summary>
    /// Releases the icon; later setData calls then return early because btnImage is null.
    /// </summary>
    public override void clean()
    {
        if (btnImage != null)
        {
            btnImage.Clean();
            btnImage = null;
        }
        if (imageSelect != null)
            imageSelect = null;
        base.clean();
    }

    protected override void createChildren()
    {
        imgBg = UICreate.createUISprite(gameObject, "hangBtnNormal", 0, 0);
        imgBg.SetDimensions(90, 90);
        imgBg.name = "BG";
        imgBg.transform.localPosition = new Vector3(0, -5, -1);
        imageSelect = UICreate.createUISprite(gameObject, "hangBtnClick", 0, -5);
        imageSelect.gameObject.SetActive(false);
        imageSelect.depth = 1;
        // Clicks go to onAllClick, which handles the selection switch.
        onClick = onAllClick;
        btnImage = UICreate.createUIAtlasSimpleBg(gameObject, "", 0, 0, 80, 80);
        btnImage.setDepth(1);
        btnImage.transform.localPosition = new Vector3(0, -5, -1);
        btnName = UICreate.createColorLabel(gameObject, "", 0, 0, 100, 30, 20);
        btnName.pivot = UIWidget.Pivot.Center;
        btnName.gradientBottom = new Color32(210, 169, 173, 255);
        btnName.transform.localPosition = new Vector3(0, -44, -1);
        btnName.effectStyle = UILabel.Effect.Outline;
        btnName.effectColor = new Color32(62, 36, 45, 255);
        base.createChildren();
    }

    protected override void setData(object v)
    {
        // Skips empty data and cells whose icon has been cleaned.
        if (v == null || btnImage == null)
            return;
        Hashtable info = v as Hashtable;
        // The stored value must be a boxed int; any other type makes this cast throw.
        currenCellIndex = (int)info["index"];
        btnImage.Url = UrlManager.ModuleAtlasPath("ranking", info["name"] as string, "uiatlas");
        setBtnName(info["name"] as string);
        // Index 1 selects itself when bound, so it becomes the default tab without sending a
        // request.
        if (currenCellIndex == 1)
        {
            RankDataCenter.currentSelectedImage = 1;
            RankDataCenter.currentSelectedImageCell = this;
            resetSelecte(true);
        }
    }

    private void onAllClick(GameObject gameObject)
    {
        AudioUtil.playClickBtnSound();
        //已经选择过
        if (currenCellIndex == RankDataCenter.currentSelectedImage)
        {
            return;
        }
        //上一个取消选择

        if (RankDataCenter.currentSelectedImageCell != null)
        {
            // The previous tab only loses its highlight here; the shared reference is overwritten
            // below.
            RankDataCenter.currentSelectedImageCell.resetSelecte(false);
        }

        if (RankDataCenter.currentSelectedIndexCell != null)
        {
            // A row picked under the old tab no longer applies, so its highlight and the stored
            // row are cleared.
            RankDataCenter.currentSelectedIndexCell.resetSelecte(false);
            RankDataCenter.currentSelectedIndexCell = null;
        }

        //查看的排行已经改变
        RankDataCenter.currentSelectedIndex = -1;
        RankDataCenter.currentSelectedImage = currenCellIndex;
        RankDataCenter.currentSelectedImageCell = this;
        resetSelecte(true); //设置当前选择
        Hashtable _ht = new Hashtable();
        // The request carries the tab's index as rankType; RankingCommand forwards "sGetRankList"
        // to RankingProxy.sGetHangList.
        _ht.Add("rankType", currenCellIndex);
        _ht.Add("isFirstTime", 0);
        AppFacade.getInstance().SendNotification("sGetRankList", _ht);

    }

    public void resetSelecte(bool light)
    {
        imageSelect.gameObject.SetActive(light);
    }

    private void setBtnName(string name)
    {
        // Each known category name maps to its own text key; an unknown name leaves the label's
        // previous text.
        if (name == "fight_force")
        {
            btnName.text = LanUtil.getValue(111401);
        }
        if (name == "fight_level")
        {
            btnName.text = LanUtil.getValue(111402);
        }
        if (name == "pet")
        {
            btnName.text = LanUtil.getValue(111403);
        }
        if (name == "mount")
        {
            btnName.text = LanUtil.getValue(111404);
        }
        if (name == "zhanyao")
        {
            btnName.text = LanUtil.getValue(111405);
        }
        if (name == "faction")
        {
            btnName.text = LanUtil.getValue(111406);
        }
        if (name == "wing")
        {
            btnName.text = LanUtil.getValue(111407);
        }
        if (name == "sendFlower")
        {
            btnName.text = LanUtil.getValue(111408);
        }
        if (name == "getFlower")
        {
            btnName.text = LanUtil.getValue(111409);
        }
        if (name == "villain")
        {
            btnName.text = LanUtil.getValue(111410);
        }
        if (name == "hero")
        {
            btnName.text = LanUtil.getValue(111411);
        }
    }
}
