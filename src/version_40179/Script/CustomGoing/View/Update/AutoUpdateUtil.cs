/*
 * Holds the shared update state as static fields and runs the program version check.
 * createLocaleUpdateFile makes the local resource folder and loads the server version file; either
 * handler then stores a value in versionProgramServer and calls updateApk.ResourceVersionCompare,
 * so updateApk must be assigned before that load finishes. The flags record background resource
 * progress and the download reward for the rest of the client to read.
 */
using System.IO;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 自动更新:程序版本检查、文件保存、后台资源更新的状态,完成后进入登录
	/// </summary>
	public class AutoUpdateUtil
	{
		/// <summary>
		/// Relative name joined to the server path by getServerVersionPath.
		/// </summary>
		public const string SERVER_VERSION_FILE = "programVersion.txt";

		public static string APK_NAME = "game";
		public static bool IsAppStore = false;
		public static UpdateApk updateApk;
		// 服务器上的程序版本,未取到时为-1
		public static long versionProgramServer = -1;

		public static bool isInitServerList = false;
		public static bool isClickLoad = false;
		// 后台资源更新中/已完成
		public static bool isUpdatingBg = false;
		public static bool isUpdatingBgOver = false;
		public static bool isIgnoreUpdateBgResource = false;
		public static bool isIngoreZipResource = false;
		// 是否已领取资源下载奖励
		public static bool hasDownReward = false;

		public static void Log(string msg)
		{
			Debug.Log(msg);
		}

		public static void createDirectory(string path)
		{
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
		}

		public static string getServerVersionPath()
		{
			return UrlManager.GetServerFilePath(SERVER_VERSION_FILE);
		}

		/// <summary>
		/// 建本地资源目录,取服务器程序版本后交给UpdateApk比较
		/// </summary>
		public static void createLocaleUpdateFile()
		{
			createDirectory(UrlManager.ResourcesRootPath(""));
			LoadManager.getInstance().LoadTxt(getServerVersionPath() + UrlManager.getNewTime(), loadServerVersionComplete, null, loadServerVersionError, null, 2);
		}

		private static void loadServerVersionComplete(LoadParam param)
		{
			// The file must hold just a number; long.Parse throws on anything else, and
			// surrounding whitespace is trimmed first.
			versionProgramServer = long.Parse(param.text.Trim());
			updateApk.ResourceVersionCompare();
		}

		//取不到服务器版本:不更新程序
		private static void loadServerVersionError(LoadRequest error)
		{
			Log(Lang.getValue("107472") + error.requestURl);
			// 0 marks a failed fetch, unlike -1 which means not fetched yet.
			versionProgramServer = 0;
			updateApk.ResourceVersionCompare();
		}

		/// <summary>
		/// Creates the parent folder first because File.WriteAllBytes fails when it does not exist;
		/// an existing file is overwritten.
		/// </summary>
		public static void saveFileToLocale(string path, byte[] bytes, string version)
		{
			createDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, bytes);
		}

		public static void gotoLogin()
		{
			Application.LoadLevel("GameLogin");
		}
	}
}
