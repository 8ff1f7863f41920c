using UnityEngine;

/// <summary>
/// 代码生成的预设
/// </summary>
public class PrefabsUtil
{
	/// <summary>
	/// 翻页的圆点(MailPagePrb),默认未选中
	/// </summary>
	public static GameObject getMailPagePrefab()
	{
		GameObject go = new GameObject("MailPagePrb");
		go.AddComponent<MailPagePrb>().setChoose(false);
		return go;
	}
}
