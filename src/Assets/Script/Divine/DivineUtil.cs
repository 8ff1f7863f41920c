/*
 * Holds the divination state as static fields. DivineProxy fills them from server replies, and the
 * window side reads them. Helpers filter the item list by configured color, cap the record list at
 * four entries, and show the pending won-item tips.
 */
using System;
using System.Collections.Generic;
using Ionic.Zlib;
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	public class DivineUtil
	{
		public static List<ToolVO> itemListDic = new List<ToolVO>();
		public static List<ToolVO> ownItemListDic = new List<ToolVO>();		
		public static List<ToolVO> unusualItemListDic = new List<ToolVO>();
		public static List<ToolVO> lastTimeOwnItemList = new List<ToolVO>();		
		public static List<ProtoDivineRecord> messageListDic = new List<ProtoDivineRecord>();
		public static ProtoPairObj currentMoneyCost = new ProtoPairObj();
		public static ProtoPairObj currentItemCost = new ProtoPairObj();
		public static ProtoPairObj allMoneyCost = new ProtoPairObj();
		public static ProtoPairObj allItemCost = new ProtoPairObj();
		public static ProtoPairObj refreshMoneyCost = new ProtoPairObj();
		public static ProtoPairObj refreshItemCost = new ProtoPairObj();
		public static ProtoPairObj needItem = new ProtoPairObj();

		public static int divineMaxTimes = 1;
		public static int divineLeftTimes = 1;
		public static int vipFreeTimes = 0;
		public static int currentMode = 0;
		public static bool isFirst = true;
		public static int playcounts = 0;
		public static bool fresh_tip = true;
		public DivineUtil()
		{
		}
		
		/// <summary>
		/// Scans itemListDic in order and keeps the items whose PackConfig color field equals 5. An
		/// empty item list gives an empty result.
		/// </summary>
		public static List<ToolVO> getUnusualItem()
		{
			List<ToolVO> arr = new List<ToolVO>();
			ToolVO vo;
			int length = itemListDic.Count;
			for (int i = 0; i < length; i++)
			{
				vo = itemListDic[i];
				if (JsonUtil.getInt(PackConfig.getConfig(),vo.id + ".color") == 5)
				{
					arr.Add(vo);
				}
			}
			return arr;
		}
		
		public static void InsertMessage(ProtoDivineRecord message)
		{
			// Keeps at most four records, oldest first. When the list is full, the oldest record
			// is removed before the new one is appended, so a fifth record drops the first.
			if (messageListDic.Count < 4)
			{
				messageListDic.Add(message);
			}
			else
			{
				messageListDic.RemoveAt(0);
				messageListDic.Add(message);
			}
		}

		public static void ShowAwardItemsTips()
		{
			// Each pending item shows one alert built from language entry 101223 with its name and
			// count. The list is then cleared so the same tips are not shown again.
			if (lastTimeOwnItemList.Count == 0)return;
			int length = lastTimeOwnItemList.Count;
			ToolVO item;
			for (int i = 0; i < length;i++)
			{
				item = lastTimeOwnItemList[i];
				OperateAlert.getInstance().show(LanUtil.StringProfile(LanUtil.getValue(101223), item.name, "*",
				                                                      item.counts.ToString()));
			}
			lastTimeOwnItemList.Clear();
		}
	
		
	}
}
