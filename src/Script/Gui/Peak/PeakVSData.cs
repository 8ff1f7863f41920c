/*
 * Static peak-VS state shared across the views: team id and name, leadership, enrolment, opening
 * flag, and the latest combat result and pairing, read by cells such as PeakTeamCell and
 * PeakMemberResultCell.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVSData
{
    public static bool isLeader = false;
    public static long teamId;
    public static string teamName;
    public static bool isEnroll;
    public static bool isOpening = false;                  //战力比拼活动是否开启
    public static Proto80101503 combatResultData;
    // 0表示未报名 1表示报名
    public static int result;
    public static Proto80101508 pairData;
}
