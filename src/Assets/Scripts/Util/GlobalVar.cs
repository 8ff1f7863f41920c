/*
 * Static global state shared across the game: the world and map objects, shortcuts to the player
 * and main panel, walk-path and flag fields, and screen metrics. Screen sizes are divided by
 * scaleRatio to give interface units. The window scales pass those units to
 * MainWinUtil.calWinScale against a 1136x640 design.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 全局对象与屏幕缩放
	/// </summary>
	public class GlobalVar
	{
		public static GameWorld gameWorld;
		private static GameMap _map;

		// 自己的角色
		public static RolePlayer player
		{
			get { return RolePlayer.getInstance(); }
		}

		// 自己的战斗控制
		public static FightControl fight
		{
			get { return player.fight; }
		}

		// 场景地图层,没有时建一个
		public static GameMap map
		{
			get
			{
				// Builds a new "map" object with a GameMap the first time it is read while unset.
				if (_map == null)
					_map = new GameObject("map").AddComponent<GameMap>();
				return _map;
			}
			set { _map = value; }
		}

		// 主界面
		public static MainPanel mainPanel
		{
			get { return MainPanel.instance; }
		}

		// 冷却与物品锁定的管理
		public static CoolManager coolManager = new CoolManager();
		public static ToolLockManager toolLockManager = new ToolLockManager();

		// 挂机中
		public static bool hooking = false;
		// 角色正走的路径(像素点)与整条路径;角色开始新的行走时宠物可以跟着寻路
		public static System.Collections.ArrayList playerWalkingPath;
		public static System.Collections.ArrayList allPlayerWalkingPath;
		public static bool canPetMove = false;
		// 低于这个帧率时少放特效
		public const int LESS_FPS = 20;

		// 当前帧率:帧率面板(FpsPanel)算出的,没有时按这一帧的时间
		private static int measuredFps;
		public static int fps
		{
			// A positive measured value wins. Otherwise 1/deltaTime is rounded (a deltaTime of
			// 0.02 s gives 50), and a zero deltaTime falls back to LESS_FPS.
			get { return measuredFps > 0 ? measuredFps : Time.deltaTime > 0 ? Mathf.RoundToInt(1f / Time.deltaTime) : LESS_FPS; }
			set { measuredFps = value; }
		}
		// 剧情中
		public static bool isDramaing = false;
		// 全屏动画(如第一次得到仙羽)播放中,镜头不跟随
		public static bool isMovingCam = false;
		// 服务器时间(秒),心跳回复带来
		public static int server_tick;
		// 正在播的全屏特效
		public static FullscreenEffect fullscreenEffect;

		// UI根的缩放:屏幕像素/界面单位
		public static float scaleRatio = 1f;

		// 当前时间(秒)
		public static int cur_tick
		{
			// Read from the device clock in UTC, unlike server_tick.
			get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
		}

		// 屏幕的界面单位尺寸
		public static float fullScreenWidth
		{
			// For example, a 1920-pixel-wide screen with scaleRatio 1.5 is 1280 units wide.
			get { return Screen.width / scaleRatio; }
		}

		public static float fullScreenHeight
		{
			get { return Screen.height / scaleRatio; }
		}

		// 窗口(按1136x640设计)放进屏幕的缩放
		public static float winScale
		{
			get { return MainWinUtil.calWinScale(1136, 640, false, fullScreenWidth, fullScreenHeight); }
		}

		// 全屏窗口铺满屏幕的缩放
		public static float fullScreenWinScale
		{
			get { return MainWinUtil.calWinScale(1136, 640, true, fullScreenWidth, fullScreenHeight); }
		}
	}
}
