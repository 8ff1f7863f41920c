/*
 * One cell of the level-award drag list, showing a reward's items as icons, a level caption and a
 * claim button. createChildren builds the background, button and label once. setData then takes a
 * ProtoLvlReward, adds an icon for each item and sets the button from the validate flag. A click
 * sends s_GetLvAward with this cell's level, and the window calls rGetAward when the server
 * confirms, switching the button to its claimed state.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

//等级奖励列表项
public class LevelAwardItem : DragListCell
{
    private UISprite bg;
    private Button getBtn;
    private UILabel tipsLabel;
    private List<ToolImage> imageArr;
    private ToolImage image;

    /// <summary>
    /// The reward shown by this cell; LevelAwardWindow reads its level and validate to pick a
    /// scroll target and to match claim replies.
    /// </summary>
    public ProtoLvlReward bc;

    protected override void createChildren()
    {
        imageArr = new List<ToolImage>();
        base.createChildren();
        if (bg == null)
        {
            bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", 114, -10);
            bg.SetDimensions(449, 113);
            bg.depth = 1;
            bg.name = "Bg";
        }
        if (getBtn == null)
        {
            getBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(100353), 280, -10, 104, 50, 22);
            getBtn.name = "GetBtn";
            getBtn.onClick = OnGetAward;
            getBtn.setDepth(3);
            // Stays disabled until setData sees validate 1, so a click can only happen after bc is
            // set.
            getBtn.enable = false;
        }
        if (tipsLabel == null)
        {
            tipsLabel = UICreate.createColorLabel(this.gameObject, "", -90, 63, 100, 30, 20);
            tipsLabel.fontSize = 25;
            tipsLabel.effectStyle = UILabel.Effect.Outline;
            tipsLabel.depth = 3;
            tipsLabel.name = "tipsLabel";
        }
    }

    private void OnGetAward(GameObject go)
    {
        AppFacade.getInstance().SendNotification("s_GetLvAward", bc.level);
    }

    protected override void setData(object data)
    {
        bc = data as ProtoLvlReward;
        
        base.setData(data);
        int len = bc.items.Count;
        int loc1 = 0;
        for (; loc1 < len; loc1++)
        {
            // Each item gets its own child object with a ToolImage, laid out left to right 82
            // units apart from x -60, so the item at index 2 lands at x 104.
            GameObject loc2 = UICreate.createGameObject(this.gameObject, 0, 0, 0);
            loc2.AddComponent<UIDragPanelContents>();
            loc2.name = "ToolImage_" + loc1;
            image = loc2.AddComponent<ToolImage>();
            // The numeric item id is turned into a string to build the icon data; count and bind
            // come from the same item.
            ToolVO iconData = MoreUtil.PackVo(bc.items[loc1].id + "");
            iconData.counts = bc.items[loc1].amount;
            iconData.bind = bc.items[loc1].bind;
            image.setPackImageDepth(5);
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            image.cellType = 12;
            image.setLocation(-60 + loc1 * 82, -10, 0);
            image.Value = iconData;
            imageArr.Add(image);
        }
        tipsLabel.text = string.Format(LanUtil.getValue(100361), transLvl(bc.level));
        //1:领取 0:未达到 其他:已领取
        if (bc.validate == 0)
        {
            getBtn.setText(LanUtil.getValue(100353));
            getBtn.enable = false;
        }
        else if (bc.validate == 1)
        {
            getBtn.setText(LanUtil.getValue(100353));
            getBtn.enable = true;
        }
        else
        {
            getBtn.setText(LanUtil.getValue(100354));
            getBtn.enable = false;
        }
    }
    private string transLvl(int lvl)
    {
        // Levels above 1000 are split into two numbers for the formatted caption, so 2015 gives 2
        // and 15. Smaller levels print their value followed by a suffix string, so 300 gives 300
        // and the suffix.
        if (lvl>1000)
        {
            return string.Format(LanUtil.getValue("100362"), lvl / 1000, lvl % 1000);
        }
        else
        {
            return lvl%1000 + LanUtil.getValue("100363");
        }
    }

    /// <summary>
    /// Called by the window for a cell whose level matches a confirmed claim; it shows the claimed
    /// text and disables the button.
    /// </summary>
    public void rGetAward()
    {
        getBtn.setText(LanUtil.getValue(100354));
        getBtn.enable = false;
    }

    /// <summary>
    /// Clears the label and every icon, setting the list to null. image is the last icon created
    /// and is also held in imageArr. bg and getBtn are kept.
    /// </summary>
    public override void clean()
    {
        base.clean();
        if (tipsLabel!=null)
        {
            tipsLabel.text = "";
            tipsLabel = null;
        }
        if (imageArr!=null&&imageArr.Count>0)
        {
            int i = imageArr.Count;
            for (int j = 0; j < i; j++)
            {
                imageArr[j].Clean();
                imageArr[j] = null;
            }
            imageArr.Clear();
            imageArr = null;
        }
        if (image!=null)
        {
            image.Clean();
            image = null;
        }
    }
}
