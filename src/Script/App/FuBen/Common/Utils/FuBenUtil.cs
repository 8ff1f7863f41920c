/*
 * Static scene predicates. Every one except isFuben ends in sceneTypeIs, which compares the scene
 * config's "<sceneId>.type" string, with sceneId 0 meaning the player's current scene. isFuben
 * works from the id alone. The static fields hold dungeon progress shared with other code.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 副本工具：场景表（scene）里副本场景的 type 说明是哪种副本；sceneId 为 0 时看当前场景
	/// </summary>
	public class FuBenUtil
	{
		public static int left_relive;		//本层剩余复活次数
		public static int chapter;			//斩妖副本的章
		public static int piece;			//斩妖副本的节
		/// <summary>
		/// FuBenProxy clears this on every scene entry.
		/// </summary>
		public static bool isfail;			//本次副本已失败

		/// <summary>
		/// 副本场景的 id 以 2 开头
		/// </summary>
		public static bool isFuben()
		{
			// Integer division: 20105 / 10000 = 2 gives true, 10105 gives 1 and 200105 gives 20,
			// so only ids 20000 through 29999 count.
			return PlayerData.getInstance().data.sceneId / 10000 == 2;
		}

		/// <summary>
		/// BOSS 之家（有 BOSS 信息面板的场景）
		/// </summary>
		public static bool isBossHome()
		{
			// Also read by FuBenProxy.rEnterScene to add or remove the BOSS info panel.
			return sceneTypeIs("bossHome");
		}

		public static bool isGongBoss()
		{
			return sceneTypeIs("gongBoss");
		}

		public static bool isBeastIsland()
		{
			return sceneTypeIs("beastIsland");
		}

		public static bool isBeiJiFuBen(int sceneId)
		{
			return sceneTypeIs("beiJi", sceneId);
		}

		public static bool isShushan()
		{
			return sceneTypeIs("shushan");
		}

		public static bool isXianzhong()
		{
			return sceneTypeIs("xianzhong");
		}

		public static bool isMainCity()
		{
			return sceneTypeIs("mainCity");
		}

		public static bool isArea(int sceneId)
		{
			return sceneTypeIs("area", sceneId);
		}

		// 在竞技场里
		public static bool isInArea
		{
			get { return isArea(0); }
		}

		public static bool isNewBieFuBen(int sceneId)
		{
			return sceneTypeIs("newBie", sceneId);
		}

		public static bool isFightingFuBen(int sceneId)
		{
			return sceneTypeIs("fightingFuBen", sceneId);
		}

		public static bool isShenHua()
		{
			return sceneTypeIs("shenHua");
		}

		public static bool isTopWar()
		{
			return sceneTypeIs("topWar");
		}

		public static bool isKillPeople()
		{
			return sceneTypeIs("killPeople");
		}

		public static bool isTowardsWelkin()
		{
			return sceneTypeIs("towardsWelkin");
		}

		public static bool isHunter()
		{
			return sceneTypeIs("hunter");
		}

		public static bool isDragonDen()
		{
			return sceneTypeIs("dragonDen");
		}

		public static bool isCoupleFuben()
		{
			return sceneTypeIs("coupleFuben");
		}

		public static bool isZhuXianFuBen()
		{
			return sceneTypeIs("zhuXian");
		}

		// 仙盟攻城战
		public static bool isFactionSiegeFuben()
		{
			return sceneTypeIs("factionSiege");
		}

		// 太虚秘室
		public static bool isTaiXuMiShi()
		{
			return sceneTypeIs("taiXuMiShi");
		}

		public static bool isZhanYaoFuBen(int sceneId = 0)
		{
			// Called without an argument, this checks the current scene.
			return sceneTypeIs("zhanYao", sceneId);
		}

		public static bool isZhenMoFuben(int sceneId = 0)
		{
			return sceneTypeIs("zhenMo", sceneId);
		}

		public static bool isPeakPromot()
		{
			return sceneTypeIs("peakPromot");
		}

		public static bool isPeakEliminate()
		{
			return sceneTypeIs("peakEliminate");
		}

		/// <summary>
		/// 仙盟运镖中
		/// </summary>
		public static bool isInFactionExpress()
		{
			return sceneTypeIs("factionExpress");
		}

		/// <summary>
		/// 个人运镖中
		/// </summary>
		public static bool isInSelfDelivery()
		{
			return sceneTypeIs("selfDelivery");
		}

		/// <summary>
		/// 普通场景(主城或没有特殊类型的场景)
		/// </summary>
		public static bool isNormalScene()
		{
			// Also true when the scene's type reads as the empty string.
			return isMainCity() || sceneTypeIs("");
		}

		/// <summary>
		/// 当前场景显示其他玩家（战斗副本里不显示）
		/// </summary>
		public static bool canVisible()
		{
			// True in every scene whose type is not "fightingFuBen".
			return !isFightingFuBen(0);
		}

		public static bool isWorldBoss
		{
			get { return sceneTypeIs("worldBoss"); }
		}

		public static bool isTaiXu
		{
			get { return sceneTypeIs("taiXu"); }
		}

		/// <summary>
		/// Internal, so other helpers in the assembly, such as AIFuBenUtil, can test their own
		/// scene types.
		/// </summary>
		internal static bool sceneTypeIs(string type, int sceneId = 0)
		{
			// 0 stands for the current scene, so a scene id of 0 itself can never be asked about.
			if (sceneId == 0)
				sceneId = PlayerData.getInstance().data.sceneId;
			// Scene 20105 looks up "20105.type"; the comparison is exact and case-sensitive.
			return JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), sceneId + ".type") == type;
		}
	}
}
