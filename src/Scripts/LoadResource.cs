using UnityEngine;

/// <summary>
/// 登录场景的公共资源加载(StartPanel挂到面板上)。界面共用的图集和字体由MyUISettings
/// 首次使用时从Resources读取,这里没有别的要加载
/// </summary>
public class LoadResource : MonoBehaviour {
}
