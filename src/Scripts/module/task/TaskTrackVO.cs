/*
 * Only the first [url=...] link in the text is parsed. Text without one leaves routeVO at its
 * defaults and openStr null.
 */
using UnityEngine;

/// <summary>
/// 任务追踪：描述里的 [url=...] 链接，
/// "route,场景,x,y,物件" 是寻路终点，其他是要打开的窗口
/// </summary>
public class TaskTrackVO
{
	public string trackText;		//描述原文(带链接)
	public string openStr;
	public AutoRouteVO routeVO = new AutoRouteVO();

	public TaskTrackVO(string desc)
	{
		trackText = desc;
		if (string.IsNullOrEmpty(desc))
			return;
		int start = desc.IndexOf("[url=");
		if (start < 0)
			return;
		start += 5;
		int end = desc.IndexOf(']', start);
		if (end < 0)
			return;
		string url = desc.Substring(start, end - start);
		string[] arr = url.Split(',');
		// route,1001,30,40,5 gives scene 1001, point (30,40) and thing 5. A route link with fewer
		// than five parts goes to openStr instead.
		if (arr[0] == "route" && arr.Length >= 5)
		{
			routeVO.sceneId = int.Parse(arr[1]);
			routeVO.absolute = new Vector2(int.Parse(arr[2]), int.Parse(arr[3]));
			routeVO.thingId = int.Parse(arr[4]);
		}
		else
			openStr = url;
	}
}
