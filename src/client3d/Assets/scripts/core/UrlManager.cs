using System;
using UnityEngine;

/// <summary>
/// 资源地址:资源根是本机二进制旁的Resources目录(file://)
/// </summary>
public class UrlManager
{
	// 资源根地址,以/结尾
	public static string resourceUrl = "file://" + Application.dataPath.TrimEnd('/', '\\') + "/Resources/";

	// 资源直接从服务器读取(不做版本检查)
	public static bool serverRes = false;

	/// <summary>
	/// 资源包地址:folder/name.assetbundle
	/// </summary>
	public static string ModelPath(string name, string folder)
	{
		// For example, ModelPath("Chengjiu_lingqu2", "effects/achievementEffect") gives the root
		// plus effects/achievementEffect/Chengjiu_lingqu2.assetbundle.
		return resourceUrl + folder + "/" + name + ".assetbundle";
	}

	/// <summary>
	/// 模块图集里的一张图:图集资源包地址?图名
	/// </summary>
	public static string ModuleAtlasPath(string module, string spriteName, string folder = "uiatlas")
	{
		// With the default folder, module "bag" and sprite "icon" give the root plus
		// uiatlas/bag.assetbundle?icon.
		return ModelPath(module, folder) + "?" + spriteName;
	}

	public static string GetImagesPath(string path)
	{
		return resourceUrl + "images/" + path;
	}

	/// <summary>
	/// 地图格子数据(.mpt)的地址,path 如 /maps/s10100/s10100.mpt
	/// </summary>
	public static string GetMptPath(string path)
	{
		// Stripping leading slashes keeps the root's trailing slash from doubling:
		// /maps/s10100/s10100.mpt becomes the root plus maps/s10100/s10100.mpt.
		return resourceUrl + path.TrimStart('/');
	}

	/// <summary>
	/// 地图图片:maps/folder/file
	/// </summary>
	public static string GetMapPath(string folder, string file)
	{
		return resourceUrl + "maps/" + folder + "/" + file;
	}

	/// <summary>
	/// 本地可写的资源目录
	/// </summary>
	public static string ResourcesRootPath(string path)
	{
		string root = Application.persistentDataPath.TrimEnd('/', '\\');
		// A null or empty path returns the root with no trailing slash.
		return string.IsNullOrEmpty(path) ? root : root + "/" + path;
	}

	/// <summary>
	/// 本地文件的地址
	/// </summary>
	public static string GetPath(string file)
	{
		return "file://" + file;
	}

	/// <summary>
	/// 安装包内置文件的地址
	/// </summary>
	public static string GetInlayFilePath(string file)
	{
		return resourceUrl + file;
	}

	/// <summary>
	/// 资源服务器(中心服)上文件的地址
	/// </summary>
	public static string GetServerFilePath(string path)
	{
		return "http://" + AssemblyCSharp.ServerConfig.center_server + "/" + path.TrimStart('/');
	}

	/// <summary>
	/// 防缓存的地址参数
	/// </summary>
	public static string getNewTime()
	{
		// Ticks changes between calls, so each result makes a distinct query string.
		return "?t=" + DateTime.Now.Ticks;
	}
}
