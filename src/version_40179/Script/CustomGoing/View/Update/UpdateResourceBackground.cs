/*
 * Fetches the listed resource files one at a time in a coroutine on a hidden object that survives
 * scene loads, saving each under the local resources root. start resets the counters and calls
 * continueToUpdate; the loop stops when the list empties, a pause clears isUpdatingBg, or a fetch
 * fails. An emptied list leads to over, which saves the version text.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 后台下载AutoUpdate比出的资源文件:wifi下或玩家同意后下载,可暂停/继续;
/// 全部下完后记下服务器的资源版本表
/// </summary>
public class UpdateResourceBackground : MonoBehaviour
{
	//已下载(KB)
	public static float currentSize = 0;
	//进度 0-100
	public static float currentProgress = 0;

	private static List<string> files = new List<string>();
	private static int total;
	private static string versionText;
	private static string versionFile;
	private static UpdateResourceBackground instance;
	private static bool isDownloading;

	public static void start(List<string> list, string serverVersionText, string localVersionFile)
	{
		files = list;
		total = list.Count;
		versionText = serverVersionText;
		versionFile = localVersionFile;
		currentSize = 0;
		currentProgress = 0;
		AutoUpdateUtil.isUpdatingBg = false;
		AutoUpdateUtil.isUpdatingBgOver = false;
		// An empty list finishes at once, so the version file is still written.
		if (total == 0)
			over();
		else
			continueToUpdate(false);
	}

	/// <summary>
	/// 玩家同意在非wifi下下载
	/// </summary>
	public static void onConfirm()
	{
		continueToUpdate(true);
	}

	/// <summary>
	/// 暂停:当前文件下完后停下
	/// </summary>
	public static void pauseToUpdate()
	{
		AutoUpdateUtil.isUpdatingBg = false;
	}

	/// <summary>
	/// 继续下载;不是玩家点的只在wifi下或玩家同意过才继续
	/// </summary>
	public static void continueToUpdate(bool isClick)
	{
		if (isClick)
			AutoUpdateUtil.isClickLoad = true;
		// Skips when a run is already wanted, the list has finished, or nothing remains.
		if (AutoUpdateUtil.isUpdatingBg || AutoUpdateUtil.isUpdatingBgOver || files.Count == 0)
			return;
		// Off wifi it waits until a click has set isClickLoad, which then stays set.
		if (!SDKInfo.isWifi() && !AutoUpdateUtil.isClickLoad)
			return;
		AutoUpdateUtil.isUpdatingBg = true;
		// A loop still running after a pause sees the flag set again and carries on, so no second
		// coroutine starts.
		if (isDownloading)
			return;
		if (instance == null)
		{
			GameObject go = new GameObject("UpdateResourceBackground");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<UpdateResourceBackground>();
		}
		instance.StartCoroutine(instance.download());
	}

	private IEnumerator download()
	{
		isDownloading = true;
		while (files.Count > 0 && AutoUpdateUtil.isUpdatingBg)
		{
			string file = "/" + files[0].TrimStart('/');
			WWW www = new WWW(UrlManager.GetServerFilePath(file) + UrlManager.getNewTime());
			yield return www;
			// On failure the file stays first in the list, so the next resume retries it.
			if (www.error != null)
			{
				AutoUpdateUtil.Log(Lang.getValue("107472") + www.url);
				pauseToUpdate();
				break;
			}
			string path = UrlManager.ResourcesRootPath("") + file;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, www.bytes);
			currentSize += www.bytes.Length / 1024f;
			files.RemoveAt(0);
			// With total 4 and 3 files left, progress is (4 - 3) * 100 / 4 = 25.
			currentProgress = (total - files.Count) * 100f / total;
		}
		isDownloading = false;
		if (files.Count == 0)
			over();
		else
			AppFacade.getInstance().SendNotification("RupdateState");
	}

	private static void over()
	{
		AutoUpdateUtil.isUpdatingBg = false;
		AutoUpdateUtil.isUpdatingBgOver = true;
		currentProgress = 100;
		if (versionFile != null)
			File.WriteAllText(versionFile, versionText);
		AppFacade.getInstance().SendNotification("RupdateState");
	}
}
