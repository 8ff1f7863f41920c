/*
 * Holds the one drama that is currently playing. play replaces the instance, stores the id and
 * asks the menu to open "npcTalk". getData turns the "newbie" config entry for dramaID into
 * DramaVO lines, taking each speaker's name from the "robot" config. Destory clears the instance.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 正在播放的剧情(Resources/config/newbie.json:剧情id -> 对话列表),由 NpcTalkPopup 一句句显示
/// </summary>
public class DramaPopup
{
	public static DramaPopup instance;

	public string dramaID = "0";
	public bool isShowUI = true;		//播完后是否恢复主界面
	public bool isShowModel = true;		//是否显示说话人模型
	public UIEventListener.VoidDelegate onPlayEnd;

	/// <summary>
	/// 剧情的对话列表,没有这段剧情时为null
	/// </summary>
	public DramaVO[] getData()
	{
		List<object> list = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("newbie"), dramaID) as List<object>;
		if (list == null) return null;
		// getData rebuilds the array from config on every call.
		DramaVO[] data = new DramaVO[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			data[i] = new DramaVO();
			data[i].npcId = JsonUtil.getString(list, i + ".npcId");
			data[i].npcName = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), data[i].npcId + ".name");
			// Only speak is defaulted to empty; audio and effectSrc stay null when they are
			// missing.
			data[i].speak = JsonUtil.getString(list, i + ".speak") ?? "";
			data[i].audio = JsonUtil.getString(list, i + ".audio");
			data[i].effectSrc = JsonUtil.getString(list, i + ".effectSrc");
		}
		return data;
	}

	/// <summary>
	/// 播放剧情:由 NpcTalkPopup("npcTalk")一句句显示
	/// </summary>
	public static void play(string id)
	{
		// Each play starts from a new instance, so isShowUI, isShowModel and onPlayEnd return to
		// their defaults.
		instance = new DramaPopup();
		instance.dramaID = id;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk"));
	}

	/// <summary>
	/// 结束剧情
	/// </summary>
	public static void Destory()
	{
		instance = null;
	}
}
