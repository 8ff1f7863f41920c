/*
 * Builds an account login panel under the scene's Panel object. On login, it passes the typed
 * account to the SDK message handler as a login message and hides itself if the handler accepts
 * it.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 账号登录面板(小米等没有SDK登录界面的平台):输入的账号当作SDK的登录回调("r=miui&sid=账号")处理
/// </summary>
public class Loginregister : MonoBehaviour {
	//登录界面的图集(StartPanel加载)
	public static UIAtlas atlas;

	private UIInput accountInput;

	public static void CreateLoginPanel()
	{
		GameObject go = UICreate.createGameObject(GameObject.Find("Panel"), 0, 0, 0);
		go.name = "LoginPanel";
		go.AddComponent<Loginregister>();
	}

	void Start () {
		UICreate.createLabel(gameObject, "账号", -200, 0, 100, 30, 20);
		accountInput = UICreate.createUIInput(gameObject, true, -120, 0, 240, 30);
		accountInput.name = "accountInput";
		UISprite btnLogin = UICreate.createUISprite(gameObject, "start_btn", 0, -90, onLogin, atlas);
		btnLogin.name = "btnLogin";
	}

	private void onLogin(GameObject go)
	{
		string account = accountInput.label.text;
		// An empty account is ignored, and the panel stays open.
		if (string.IsNullOrEmpty(account))
			return;
		ServerConfig.userID = "";
		// The message is the ON_LOGIN type number, then a semicolon, then the query string that
		// carries the account.
		if (SDKMessageHandle.HandleMessage((int)SDKMessageType.ON_LOGIN + ";r=miui&sid=" + account))
			gameObject.SetActive(false);
	}
}
