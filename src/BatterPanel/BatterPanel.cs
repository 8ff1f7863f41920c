/*
 * Lazily created singleton under the main UI. Reset only stores the pause flag. OnDestroy clears
 * the static reference, so the next Instance access creates a new panel.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 副本里的连击面板；副本暂停时连击计时停下
/// </summary>
public class BatterPanel : MonoBehaviour
{
	private static BatterPanel instance;
	public bool IsPause;

	public static BatterPanel Instance
	{
		get
		{
			if (instance == null)
				instance = UICreate.create<BatterPanel>(DataUtils.getMainUIGo, 0, 0, 0);
			return instance;
		}
	}

	/// <summary>
	/// 重置连击面板,isPause 为连击计时是否暂停
	/// </summary>
	public void Reset(bool isPause)
	{
		IsPause = isPause;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
