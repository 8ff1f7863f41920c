/*
 * Keeps the mail list in static state shared by every caller: allMail, noRead and haveRead.
 * arrSortAll creates the lists on first use and has to run before any other method. After that,
 * each read, extract or delete edits allMail and calls deleteOrReadSort to rebuild the split.
 * allMail keeps unread mail ahead of read mail, and the two comparers at the end decide the order
 * within each part.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
public class MailDataCenter
{
    static MailDataCenter instance;
	/// <summary>
	/// 个人邮件类型
	/// </summary>
    public const int PRIVATEMAIL = 301;
	/// <summary>
	/// 系统邮件类型
	/// </summary>
	public const int SYSTEMMAIL = 302;
	
	/// <summary>
	/// 邮件列表数据
	/// </summary>
	public static List<ProtoMailInfo> allMail;
	public static List<ProtoMailInfo> noRead;
	public static List<ProtoMailInfo> haveRead;
	/// <summary>
	/// 邮件列表数据是否初始化
	/// </summary>
    static bool isInit = false;
    /// <summary>
    /// 显示在右侧的Tab名，用于判断何时需要刷新list
    /// </summary>
    public static string currentTabName;
	/// <summary>
	/// 对传过来的数据进行排序
	/// </summary>
	/// <param name="mailList"></param>
    public static void arrSortAll(List<ProtoMailInfo> mailList)
    {
        // The lists are created once and reused, so references taken from them stay valid until
        // deleteOrReadSort swaps allMail for a new list.
        if (!isInit)
        {
            allMail = new List<ProtoMailInfo>();
            noRead = new List<ProtoMailInfo>();
            haveRead = new List<ProtoMailInfo>();
            isInit = true;
        }
        haveRead.Clear();
        noRead.Clear();
        allMail.Clear();
        int len = mailList.Count;
        defaultSort theSort = new defaultSort();
        // Sorts the caller's own list in place, newest first.
        mailList.Sort(theSort);
        for (int i = 0; i < len; i++)
        {
            // Any has_read value other than 1 counts as unread.
            if (mailList[i].has_read == 1)
            {
                haveRead.Add(mailList[i]);
            }
            else
            {
                noRead.Add(mailList[i]);
            }
        }
        
        allMail.AddRange(noRead);
        defaultSortHaveRead theSortHR = new defaultSortHaveRead();
        // Read mail is re-sorted so that mail with an attachment comes first. For example, A
        // (attach 0, time 9) and B (attach 1, time 5) come out as B, A.
        haveRead.Sort(theSortHR);
        allMail.AddRange(haveRead);
    }
	/// <summary>
	/// 是否有附件
	/// </summary>
	/// <param name="type">读取的数据 1为已读，其他为全部</param>
	/// <returns></returns>
	public static bool isReadHaveFJ(int type)
	{
        // type 1 checks only read mail; any other value checks allMail. Returns true at the first
        // mail with has_attach 1; an empty list gives false.
        List<ProtoMailInfo> tempData=type==1?haveRead:allMail;
		int allMyMail = tempData.Count;
		for (int i = 0; i < allMyMail; i++)
		{
			if (tempData[i].has_attach == 1)
			{
				return true;
			}
		}
		return false;
	}
    /// <summary>
    /// 指定邮件中是否有附件
    /// </summary>
    /// <param name="mailID"></param>
    /// <returns></returns>
    public static bool isOneHaveFJ(long mailID)
    {
        // Uses the first mail with this id; an unknown id gives false.
        int len = allMail.Count;
        for (int i = 0; i < len; i++)
        {
            if (allMail[i].mail_id == mailID)
            {
                return allMail[i].has_attach == 1;
            }
        }
        return false;
    }
	/// <summary>
	/// 阅读一封邮件
	/// </summary>
	/// <param name="mailID"></param>
    public static void readOneMail(long mailID)
    {
        // Marks only the first match, then re-sorts, which moves the mail from the unread block to
        // the read block.
        int len = allMail.Count;
        for (int i = 0; i < len; i++)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail[i].has_read = 1;
                break;
            }
        }
        deleteOrReadSort();
    }

	/// <summary>
	/// 提取一封附件
	/// </summary>
	/// <param name="mailID"></param>
    public static void extractOneMail(long mailID)
    {
        int len = allMail.Count;
        for (int i = 0; i < len; i++)
        {
            if (allMail[i].mail_id == mailID)
            {
                // Taking the attachment also marks the mail as read.
                allMail[i].has_attach = 0;
				allMail[i].has_read = 1;
                break;
            }
        }
        deleteOrReadSort();
    }
	/// <summary>
	/// 阅读一封邮件
	/// </summary>
	/// <param name="mailID">邮件ID</param>
	/// <param name="leftTimes">在阅读后剩余多长时间</param>
    public static void readMail(long mailID,int leftTimes)
    {
        int Tlen = allMail.Count;
        // Walks backward so that RemoveAt(i) does not shift mails not yet visited. Every match is
        // updated, not just the first.
        for (int i = Tlen - 1; i >= 0; i--)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail[i].has_read = 1;
                //读取完邮件后，若剩余时间为0就删除邮件
                allMail[i].left_minute = leftTimes;
                // A left time of 0 removes the mail straight away.
                if(leftTimes == 0)
                    allMail.RemoveAt(i);
            }
        }
        deleteOrReadSort();
    }
	/// <summary>
	/// 领取所有附件
	/// </summary>
    public static void extractAllMail()
    {
        int Tlen = allMail.Count;
        for (int i = 0; i < Tlen; i++)
        {
            // Every mail with an attachment is cleared and marked read before the lists are
            // rebuilt.
            if (allMail[i].has_attach == 1)
            {
                allMail[i].has_attach = 0;
				allMail[i].has_read = 1;
            }
        }
        deleteOrReadSort();
    }
	/// <summary>
	/// 删除邮件
	/// </summary>
	/// <param name="mailID"></param>
    public static void delteOneMail(long mailID)
    {
        int len = allMail.Count;
        // Walks backward and stops after the first removal.
        for (int i = len - 1; i >= 0; i--)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail.Remove(allMail[i]);
                break;
            }
        }
        deleteOrReadSort();
    }
	/// <summary>
	/// 删除所有已读的邮件
	/// </summary>
	public static void deleteReadMail()
	{
		int len = allMail.Count;
		// The backward walk keeps the indexes valid while removing.
		for( int i = len - 1; i >= 0; i-- )
		{
			if( allMail[i].has_read == 1 )
			{
				allMail.Remove( allMail[i] );
			}
		}
		deleteOrReadSort();
	}
    
	/// <summary>
	/// 清空所有邮件
	/// </summary>
	public static void deleteAllMail()
	{
        
        // Empties the three lists in place and keeps the same list objects.
        haveRead.Clear();
        noRead.Clear();
        allMail.Clear();
	}
	/// <summary>
	/// 读或删除邮件后的排序
	/// </summary>
    public static void deleteOrReadSort()
    {
        // Rebuilds from allMail alone: sorts it with defaultSort, splits it by has_read and joins
        // the parts in a new list. Unlike arrSortAll, read mail here keeps plain newest-first
        // order and attachments are not moved forward.
        haveRead.Clear();
        noRead.Clear();
        int len = allMail.Count;
        defaultSort theSort = new defaultSort();
        allMail.Sort(theSort);
        for (int i = 0; i < len; i++)
        {
            if (allMail[i].has_read == 1)
            {
                haveRead.Add(allMail[i]);
            }
            else
            {
                noRead.Add(allMail[i]);
            }
        }
        List<ProtoMailInfo> tempList = new List<ProtoMailInfo>();
        tempList.AddRange(noRead);
        tempList.AddRange(haveRead);
        // The old allMail is cleared before the swap, so a reference taken earlier now sees an
        // empty list; read allMail again after calling.
        allMail.Clear();
        allMail = tempList;
        tempList = null;
    }
}
public class defaultSort : IComparer<ProtoMailInfo>
{
    public int Compare(ProtoMailInfo x, ProtoMailInfo y)
    {
        // Compares y with x, so larger values sort first. Times 9 and 5 put the 9 mail first; with
        // equal times the higher mail_id goes first.
        if (y.mail_time == x.mail_time)
        {
            return y.mail_id.CompareTo(x.mail_id);
        }
        return y.mail_time.CompareTo(x.mail_time);
    }          
}
public class defaultSortHaveRead : IComparer<ProtoMailInfo>
{
    public int Compare(ProtoMailInfo x, ProtoMailInfo y)
    {
        // has_attach decides first, in descending order, so 1 sorts before 0. Ties fall back to
        // time, then id, as in defaultSort.
        if (y.has_attach == x.has_attach)
        {
            if (y.mail_time == x.mail_time)
            {
                return y.mail_id.CompareTo(x.mail_id);
            }
            return y.mail_time.CompareTo(x.mail_time);
        }
        return y.has_attach.CompareTo(x.has_attach);
    }
}
