// Stand-in for Unity's Application (UnityEngine): level loading (carried out by EngineLoop at the frame's end; isLoadingLevel until then), platform, data paths
// (GAME_DATA_DIR, else the folder of the binaries, where the build copies src/Resources), OpenURL, Quit.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		internal static string pendingLevel;

		public static string loadedLevelName { get; internal set; } = "";
		public static bool quitRequested { get; internal set; }
		public static bool isPlaying { get { return true; } }
		public static bool isLoadingLevel { get { return pendingLevel != null; } }
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; }
		}

		public static void LoadLevel(string name) { pendingLevel = name; }
		public static void LoadLevel(int index) { pendingLevel = index.ToString(); }
		public static void OpenURL(string url) { Console.Out.WriteLine("[OpenURL] " + url); }
		public static void Quit() { quitRequested = true; }

		public static string dataPath { get { return Folder(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? AppContext.BaseDirectory); } }
		public static string streamingAssetsPath { get { return dataPath; } }
		public static string persistentDataPath { get { return Folder(Path.Combine(dataPath, "persistent")); } }
		static string Folder(string path) { Directory.CreateDirectory(path); return path; }
	}
}
