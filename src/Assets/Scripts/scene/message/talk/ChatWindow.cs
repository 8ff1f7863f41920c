using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 聊天窗口
/// </summary>
public class ChatWindow : Window
{
	public void OpenOtherChatWindow(int channel)
	{
	}
}
