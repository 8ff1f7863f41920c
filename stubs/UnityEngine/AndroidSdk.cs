// Stand-in for the phone SDK behind the game's Android activity (UnityPlayer.currentActivity), which the game calls by
// method name. Sign-in answers from a setting: "Login" signs in with the account in GAME_SDK_ACCOUNT (default "tester";
// empty: the sign-in is refused and nothing answers) and answers as the Java side does, with
// UnitySendMessage("SDKInterface", "OnMessage", "2;<account>") (2: logged in). "Pay" answers nothing: nothing is ever
// paid. Other calls (Init, LoginOut, ShowCenter, ...) do nothing.
using System;

namespace UnityEngine
{
	public static class AndroidSdk
	{
		internal static void Call(string methodName, object[] args)
		{
			if (methodName != "Login") return;
			string account = Environment.GetEnvironmentVariable("GAME_SDK_ACCOUNT") ?? "tester";
			GameObject receiver = GameObject.Find("SDKInterface");
			if (account.Length > 0 && receiver != null) receiver.SendMessage("OnMessage", "2;" + account);
		}
	}
}
