/*
 * One row of the peak-war ranking list, driven by the DragList cell base class. createChildren
 * lays out a background sprite and five centered labels on one horizontal line. setData fills the
 * labels from a ProtoPeakWarRank, and clean blanks and releases them. The row whose rank equals
 * TopWarRankWindow.myRankIndex is the local player's, and each of its labels is prefixed with an
 * NGUI color tag that turns its text green.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class TopWarRankCell : DragListCell
{
    private UILabel hangLabel;
    private UILabel nameLabel;
    private UILabel killLabel;
    private UILabel currentFloor;
    private UILabel pointsLabel;
    private UISprite boadSprite;
    private ProtoPeakWarRank data;

    protected override void createChildren()
    {
        // Scale is reset before the base class builds its children.
        transform.localScale = Vector3.one;
        base.createChildren();

        boadSprite = UICreate.createUISprite(gameObject, "defaultBoard6", 175, 0);
        boadSprite.SetDimensions(700f, 30f);
        boadSprite.name = "itemBg";

        // All five labels share the same size and font size and differ only in x offset: rank at
        // -115, name at 25, kills at 178, floor at 325 and exploit at 465.
        hangLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        hangLabel.name = "hangLabel";
        hangLabel.depth = 2;
        hangLabel.pivot = UIWidget.Pivot.Center;
        hangLabel.transform.localPosition = new Vector3(-115, 0, 0);

        nameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        nameLabel.pivot = UIWidget.Pivot.Center;
        nameLabel.name = "nameLabel";
        nameLabel.depth = 2;
        nameLabel.transform.localPosition = new Vector3(25, 0, 0);

        killLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        killLabel.pivot = UIWidget.Pivot.Center;
        killLabel.depth = 2;
        killLabel.name = "killLabel";
        killLabel.transform.localPosition = new Vector3(178, 0, 0);

        // This label starts with the text "20" rather than empty; setData overwrites it.
        currentFloor = UICreate.createLabel(gameObject, "20", 0, 0, 100, 30, 20);
        currentFloor.pivot = UIWidget.Pivot.Center;
        currentFloor.depth = 2;
        currentFloor.name = "currentFloor";
        currentFloor.transform.localPosition = new Vector3(325, 0, 0);

        pointsLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        pointsLabel.pivot = UIWidget.Pivot.Center;
        pointsLabel.depth = 2;
        pointsLabel.name = "pointsLabel";
        pointsLabel.transform.localPosition = new Vector3(465, 0, 0);

    }

    protected override void setData(object v)
    {
        data = v as ProtoPeakWarRank;
        // The highlight relies on the window's setDatas storing myRankIndex before it hands rows
        // to the list. After the window is destroyed the value is 0, so only a row with rank 0
        // would match.
        bool isMe = data.rank == TopWarRankWindow.myRankIndex;
        // Each label is null-checked because clean sets these fields to null.
        if (hangLabel != null) hangLabel.text = (isMe ? "[00ff00]" : "") + data.rank.ToString();
        if (nameLabel != null) nameLabel.text = (isMe ? "[00ff00]" : "") + data.role_name;
        if (killLabel != null) killLabel.text = (isMe ? "[00ff00]" : "") + data.kill_amount.ToString();
        if (currentFloor != null) currentFloor.text = (isMe ? "[00ff00]" : "") + data.floor.ToString();
        if (pointsLabel != null) pointsLabel.text = (isMe ? "[00ff00]" : "") + data.exploit.ToString();

    }
    public override void clean()
    {
        // Only the reference is dropped; the sprite object itself is left to the base class.
        if (boadSprite != null) boadSprite = null;

        if (hangLabel != null)
        {
            hangLabel.text = "";
            hangLabel = null;
        }

        if (nameLabel != null)
        {
            nameLabel.text = "";
            nameLabel = null;
        }

        if (currentFloor != null)
        {
            currentFloor.text = "";
            currentFloor = null;
        }

        if (killLabel != null)
        {
            killLabel.text = "";
            killLabel = null;
        }

        if (pointsLabel != null)
        {
            pointsLabel.text = "";
            pointsLabel = null;
        }

        // base.clean runs last, after this row's own labels have been blanked and released.
        base.clean();
     }

}
