/*
 * Plain data for one daily task with its reward items.
 */
using System;
using System.Collections.Generic;

public class DailyTaskConfigObject
{
    public int id;
    public int type;
    public String title;
    public String des;
    public Dictionary<string, ToolVO> rewardDict;
}
