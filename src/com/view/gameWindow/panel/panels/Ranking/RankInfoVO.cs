/// <summary>
/// for show local  data.
/// </summary>
public class RankInfoVO
{
    /// <summary>
    /// Plain data holder, sent as the body of sSetRankingModel.
    /// </summary>
    public int rankType;
    public int rankHang;
    public int lastRankHang;
    public string rankName;
    public int rankFighting;
    public long rankPlayerID;
    public long otherID;
    public int kill;
    public RankInfoVO() { }
}
