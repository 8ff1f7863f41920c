/*
 * Singleton chat window that builds an input bar and keeps its channel label in step with the
 * speaking target. The label sits inside the sprite that carries ChannelChange.
 * OpenOtherChatWindow selects a channel and clears any private target, while openPrivate sets a
 * private target. Both write the shared chatMsgData state, and both redraw the label through
 * showChannel.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 聊天窗口:输入栏左边的频道按钮(ChannelChange)选发言的频道(喇叭、世界、帮派、队伍),私聊时对着私聊的玩家;
/// 选了喇叭而背包里没有喇叭时打开购买喇叭
/// </summary>
public class ChatWindow : Window
{
	private static ChatWindow instance;
	private UILabel channelLabel;		//当前发言的频道或私聊的玩家
	private PrivateChatVO privateVo;	//私聊的对象

	protected override void OnStart()
	{
		setSize(600, 420);
		gameObject.name = "ChatWindow";
		//输入栏 -> 输入框底 -> 频道按钮底 -> 频道按钮(ChannelChange 在它上面找聊天窗口)
		GameObject bar = UICreate.createGameObject(content, 20, -340, 0);
		bar.name = "inputBar";
		UISprite inputBg = UICreate.createUISprite(bar, "chatInput", 280, 0);
		inputBg.name = "inputBg";
		inputBg.SetDimensions(560, 50);
		UISprite channelBg = UICreate.createUISprite(inputBg.gameObject, "defaultBaseboard6", -235, 0);
		channelBg.name = "channelBg";
		channelBg.SetDimensions(84, 44);
		UISlicedSprite channel = NGUITools.AddWidget<UISlicedSprite>(channelBg.gameObject);
		channel.name = "channel";
		channel.SetDimensions(80, 40);
		channelLabel = UICreate.createLabel(channel.gameObject, "", 40, 0, 80, 30, 20);
		channelLabel.name = "channelLabel";
		channelLabel.pivot = UIWidget.Pivot.Center;
		channel.gameObject.AddComponent<ChannelChange>();
		// showChannel returns without effect until this point, because the label is created only
		// here.
		showChannel();
	}

	/// <summary>
	/// 换发言的频道(1 世界 2 帮派 3 队伍;ChatUtil.isHorn 时用喇叭)
	/// </summary>
	public void OpenOtherChatWindow(int channel)
	{
		chatMsgData.currentChannel = channel;
		// Clearing the private person and privateVo makes the label fall back to the channel name.
		chatMsgData.currentChatPerson = 0;
		privateVo = null;
		showChannel();
		// Choosing the horn with none in the bag opens the horn purchase window.
		if (ChatUtil.isHorn && PackListUtil.getInstance().getVoInBag(ChatUtil.HORN_ID).counts == 0)
			BuyHornWidnow.getInstance().showWindow();
	}

	/// <summary>
	/// 和一个玩家私聊
	/// </summary>
	public void openPrivate(PrivateChatVO vo)
	{
		privateVo = vo;
		// roleID must parse as a long, or long.Parse throws.
		chatMsgData.currentChatPerson = long.Parse(vo.roleID);
		show();
		showChannel();
	}

	private void showChannel()
	{
		if (channelLabel == null)
			return;
		// Index 0 of the comma-separated names is the horn. Channels are clamped to at least 1, so
		// currentChannel 0 shows names[1].
		string[] names = LanUtil.getValue(110239).Split(',');
		if (privateVo != null)
			channelLabel.text = privateVo.roleName;
		else
			channelLabel.text = names[ChatUtil.isHorn ? 0 : Mathf.Max(chatMsgData.currentChannel, 1)];
	}

	public static ChatWindow getInstance()
	{
		if (instance == null)
		{
			// The first call creates a GameObject and attaches the window. Later calls return the
			// same component until instance is cleared.
			GameObject win = new GameObject();
			instance = win.AddComponent<ChatWindow>();
			win.name = "ChatWindow";
		}
		return instance;
	}
}
