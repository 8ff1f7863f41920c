/*
 * Static state shared by the activity proxy and its windows. Reply handlers write it, and views
 * read it after the matching notification. TwConfig loads the "towardsWelkin" JSON once and caches
 * it. VoteData, AttackInfo and RankingData are plain holders built fresh from each server reply.
 */
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class TowardsWelkinVO
{
    public static bool isCanJoin;   //是否可以参加活动
    public static int activityId = 100000019;  //活动的id
    public static int voteIndex = 0;  //币种种类
    public static bool isOpen = false; //活动面板是否打开

    public static VoteData data;
    public static List<AttackInfo> attackInfoList;
    public static List<object> rankingData;  //玩家排名
    public static RankingData myRank;
    public static bool isCanVote;  //是否能投票
    public static bool isFighting = false; //是否有人正在挑战
    /// <summary>
    /// Stays -1 until the first status push arrives.
    /// </summary>
    public static int myStatue = -1;  //自己的状态
    public static int defenceCount; //守擂者数
    public static int voteCount; //有多少人为守擂者投票
    public static ProtoPairObj timeNotices;  //开赛时间、投注时间提示
}

/// <summary>
/// 引用 Towardswelkin.Json的类
/// </summary>
public class TwConfig
{
    /// <summary>
    /// Cached after the first load. If the lookup returns null or not a dictionary, it stays null
    /// and is tried again on the next call.
    /// </summary>
    private static Dictionary<string, object> config = null;

    /// <summary>
    /// 获得config
    /// </summary>
    public static Dictionary<string, object> getConfig()
    {
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("towardsWelkin") as Dictionary<string, object>;
        }

        return config;
    }
}

//投票信息VO 服务器未给时投票信息为0
/// <summary>
/// 投票信息
/// </summary>
public class VoteData
{
    public long attackId;
    public UsData attackData;
    public long attackMoney;
    public long defenceMoney;
    public int myMoney;
    /// <summary>
    /// Starts as an empty list so a VoteData made outside the proxy still has lists. The proxy
    /// replaces both lists with the reply's data.
    /// </summary>
    public List<UsData> defenceDataList = new List<UsData>();
    public bool isCanVote;
    public bool isCanWatch;
    public int leftTime;
    public int state;
    public List<long> attackIdList = new List<long>();
    public int index;
}

public class AttackInfo
{
    public int order;
    public long id; //玩家id
    public string name; //玩家名字
    public int state; //状态
}

public class RankingData
{
    public int rank; //玩家排名
    public long id; //玩家id
    public string name; //玩家名字
    public int score; //声望
    public int time; //胜利总时间
}
