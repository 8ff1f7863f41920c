/*
 * Compares the server's resource version table against the locally saved copy and hands the list
 * of changed files to UpdateResourceBackground, then loads the login scene. Both the success and
 * failure handlers start the background update and go to login, so startup continues either way.
 * ResourceVersionCompare starts the chain; the load result decides which handler runs.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 资源版本比较:服务器资源版本表(每行"文件=版本")与本地记下的比较,
/// 有变化的文件交给UpdateResourceBackground在后台下载,然后进入登录
/// </summary>
public class AutoUpdate : MonoBehaviour
{
	public const string VERSION_FILE = "/resVersion.txt";

	public void ResourceVersionCompare()
	{
		LoadManager.getInstance().LoadTxt(UrlManager.GetServerFilePath(VERSION_FILE) + UrlManager.getNewTime(), loadServerVersionComplete, null, loadServerVersionError, null, 2);
	}

	private void loadServerVersionComplete(LoadParam param)
	{
		string localFile = UrlManager.ResourcesRootPath("") + VERSION_FILE;
		// A missing local file is read as empty text, which yields no entries, so every file on
		// the server is listed as changed.
		Dictionary<string, string> local = readVersions(File.Exists(localFile) ? File.ReadAllText(localFile) : "");
		List<string> files = new List<string>();
		foreach (KeyValuePair<string, string> pair in readVersions(param.text))
		{
			string version;
			// A file is queued when it is absent locally or its version string differs; files only
			// in the local table are ignored.
			if (!local.TryGetValue(pair.Key, out version) || version != pair.Value)
				files.Add(pair.Key);
		}
		LoadManager.getInstance().removeResource(param.url);
		// Gets the server table text and the local path along with the file list.
		UpdateResourceBackground.start(files, param.text, localFile);
		AutoUpdateUtil.gotoLogin();
	}

	//没有服务器资源版本表:不更新资源
	private void loadServerVersionError(LoadRequest error)
	{
		AutoUpdateUtil.Log(Lang.getValue("107472") + error.requestURl);
		// Starts with an empty list and no table or path, so nothing is downloaded.
		UpdateResourceBackground.start(new List<string>(), null, null);
		AutoUpdateUtil.gotoLogin();
	}

	/// <summary>
	/// Parses "name=version" lines into a map; both sides are trimmed, which also drops the
	/// carriage return of Windows line endings. For "a.png=3" the key is "a.png" and the value "3".
	/// </summary>
	private static Dictionary<string, string> readVersions(string text)
	{
		Dictionary<string, string> versions = new Dictionary<string, string>();
		foreach (string line in text.Split('\n'))
		{
			int i = line.IndexOf('=');
			// Skips lines with no '=' or an empty name (index 0); a repeated name keeps its last
			// value.
			if (i > 0)
				versions[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
		}
		return versions;
	}
}
