/*
 * Static platform flags, the channel id and the loaded hot-update assembly, all shared
 * process-wide.
 */
using System.Reflection;

/// <summary>
/// 打包时定下的平台信息
/// </summary>
public class SceneData
{
	public static int CUR_PLATFORM;
	public static bool isPackageAll;
	public static string _channelID = "";
	public static Assembly assembly;		//热更的程序集
}
