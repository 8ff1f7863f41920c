/*
 * Static pet helpers. One adds up skill experience from the skill config, which it loads on first
 * use. The other sends an S_PANEL_MONEY notification carrying one item cost and a copper amount.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;
using Ionic.Zlib;

	public class petUtils
	{
		private static Dictionary<string , object> petSkillData = null;

		public static string countCurrentExp(int skill_id, int Lvl, int exp)
		{
			
			if (petSkillData == null)
			{
				petSkillData = MountEvolutionConfig.getSkillConfig();
			}
			int lvl = Lvl - 1;
			int curExp = exp;
			
			if (lvl > 0)
			{
				// Adds the config's update entries for levels lvl down to 1 onto exp; for example,
				// Lvl 3 adds update.2 and then update.1.
				for (int i = 0; i < lvl; i++)
				{
					curExp += JsonUtil.getInt(petSkillData, skill_id + ".update." + (lvl - i));
				}
			}
			return curExp.ToString();
		}
		
		public static void requestMoney(int itemId, int count, int money)
		{
			Proto11400152 sc = new Proto11400152();
			sc.item_list = new List<ProtoItem>();			//消耗的物品
			ProtoItem item = new ProtoItem();
			item.id = itemId;
			item.amount = count;
			sc.item_list.Add(item);
			sc.money = new ProtoMoney();
			sc.money.copper = money;

			AppFacade.getInstance().SendNotification("S_PANEL_MONEY",sc);
		}

		public static bool isPlayingSoulEffect = false;
	}
