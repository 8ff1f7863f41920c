/*
 * Holds the scene-assigned references to the login version label and the start button.
 */
using UnityEngine;

/// <summary>
/// 登录面板在场景里引用的控件(由场景设置),StartPanel读取
/// </summary>
public class GameStartPanelDll : MonoBehaviour {
    public UILabel lblVersion;
    public UISprite btnStart;
}
