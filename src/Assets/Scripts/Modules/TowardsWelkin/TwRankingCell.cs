/*
 * A drag-list row for one ranking entry: a medal icon for ranks 1 to 3, labels for rank, name,
 * score and time, and a divider line beneath. setData fills the row from a RankingData and turns
 * the text green when its rank matches TowardsWelkinVO.myRank. SetMySelfData fills it the same way
 * but always in green with the divider hidden. clean releases the icon.
 */
using AssemblyCSharp;
using UnityEngine;

public class TwRankingCell : DragListCell
{
    RankingData data;

    UIAtlasSimpleBg rankIcon;
    UILabel rankLabel;
    UILabel nameLabel;
    UILabel scoreLabel;
    UILabel timeLabel;
    UISprite cutOff;
    protected override void createChildren()
    {
        base.createChildren();
        // Created with an empty Url; only ranks 1 to 3 ever assign one.
        rankIcon = UICreate.createUIAtlasSimpleBg(gameObject, "", -180, -60, 30, 30, 0);
        rankIcon.type = UISprite.Type.Simple;
        rankIcon.setDepth(5);

        rankLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        rankLabel.depth = 5;
        rankLabel.fontSize = 20;
        rankLabel.name = "rankLabel";
        rankLabel.pivot = UIWidget.Pivot.Center;
        rankLabel.transform.localPosition = new Vector3(-145, -60);

        nameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        nameLabel.depth = 5;
        nameLabel.fontSize = 20;
        nameLabel.name = "nameLabel";
        nameLabel.pivot = UIWidget.Pivot.Center;
        nameLabel.transform.localPosition = new Vector3(-10, -60);

        scoreLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        scoreLabel.depth = 5;
        scoreLabel.fontSize = 20;
        scoreLabel.name = "scoreLabel";
        scoreLabel.pivot = UIWidget.Pivot.Center;
        scoreLabel.transform.localPosition = new Vector3(145, -60);

        timeLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        timeLabel.depth = 5;
        timeLabel.fontSize = 20;
        timeLabel.name = "timeLabel";
        timeLabel.pivot = UIWidget.Pivot.Center;
        timeLabel.transform.localPosition = new Vector3(270, -60);

        cutOff = UICreate.createUISprite(gameObject, "cutoffRule", 75, -80);
        cutOff.type = UISprite.Type.Simple;
        cutOff.name = "cutOff";
        cutOff.SetDimensions(560, 2);
        cutOff.depth = 5;
    }

    /// <summary>
    /// A body that is not a RankingData leaves the row unchanged.
    /// </summary>
    protected override void setData(object body)
    {
        data = body as RankingData;
        if (data == null) return;
        // Ranks 1, 2 and 3 each pick their own atlas sprite; other ranks leave the icon's Url as
        // it was.
        if (data.rank == 1)
            rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "first", "uiatlas");
        else if (data.rank == 2)
            rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "second", "uiatlas");
        else if (data.rank == 3)
            rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "third", "uiatlas");

        // When myRank is null the label colours are left as they were. Otherwise the match is by
        // rank number alone, so the row whose rank equals the player's rank turns green.
        if (TowardsWelkinVO.myRank != null)
        {
            if (data.rank == TowardsWelkinVO.myRank.rank)
            {
                rankLabel.color = Color.green;
                nameLabel.color = Color.green;
                scoreLabel.color = Color.green;
                timeLabel.color = Color.green;
            }
            else
            {
                rankLabel.color = Color.white;
                nameLabel.color = Color.white;
                scoreLabel.color = Color.white;
                timeLabel.color = Color.white;
            }
        }        

        rankLabel.text = data.rank.ToString();
        nameLabel.text = data.name;
        // A zero score or time skips the assignment, leaving that label's existing text in place.
        if (data.score != 0)
            scoreLabel.text = data.score.ToString();
        if (data.time != 0)
            timeLabel.text = TimeTransform.getInstance().transSeconds5(data.time);
    }

    public void SetMySelfData(object body)
    {        
        // This local shadows the data field, so this call does not update the stored entry.
        RankingData data = body as RankingData;
        if (data == null) return;
        if (data.rank == 1)
            rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "first", "uiatlas");
        else if (data.rank == 2)
            rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "second", "uiatlas");
        else if (data.rank == 3)
            rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "third", "uiatlas");

        rankLabel.color = Color.green;
        nameLabel.color = Color.green;
        scoreLabel.color = Color.green;
        timeLabel.color = Color.green;
        // The divider is hidden only here; setData never re-shows it.
        cutOff.gameObject.SetActive(false);

        rankLabel.text = data.rank.ToString();
        nameLabel.text = data.name;
        if (data.score != 0)
            scoreLabel.text = data.score.ToString();
        if (data.time != 0)
            timeLabel.text = TimeTransform.getInstance().transSeconds5(data.time);
    }

    /// <summary>
    /// Only the icon is released and nulled; the labels and divider stay attached to the cell.
    /// </summary>
    public override void clean()
    {
        if (rankIcon != null)
        {
            rankIcon.Clean();
            rankIcon = null;
        }
    }
}
