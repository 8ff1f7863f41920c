/*
 * Holds panel objects, buttons and login fields that the scene assigns, for the server list to
 * read.
 */
using UnityEngine;

/// <summary>
/// 选服面板在场景里引用的对象和参数(由场景设置),ServerList.Start时读取
/// </summary>
public class GameServerDll : MonoBehaviour
{
    public GameObject loginPanel, rolePanel, tipLbl;
    public UISprite btnStart, btnBack;
    public string agent = "test";
    public string account = "acc";
    public string key = "YOUR_KEY";
}
