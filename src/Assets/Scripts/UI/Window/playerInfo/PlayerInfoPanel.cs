using UnityEngine;

/// <summary>
/// 人物信息面板（人物模型和属性），打开时记在 instance
/// </summary>
public class PlayerInfoPanel : MonoBehaviour
{
	public static PlayerInfoPanel instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
