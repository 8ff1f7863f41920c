/*
 * Exposes the update scene's progress bar and labels, assigned in the scene.
 */
using UnityEngine;

/// <summary>
/// 更新场景里引用的进度条和文字(由场景设置),UpdateApk读取
/// </summary>
public class autoUpdateDll : MonoBehaviour
{
	public UISlider progressBar;
	public UILabel proLabel;
	public UILabel currentLoadingLabel;
}
