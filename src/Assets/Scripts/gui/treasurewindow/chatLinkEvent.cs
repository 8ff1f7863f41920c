/*
 * On click, reads the link under the last UICamera hit on the UILabel of parent, or of this object
 * if parent is null. Item detail opens only for a link that parses as an int.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 文字里的物品链接([url=物品id]):点中链接打开这件物品的详情
/// </summary>
public class chatLinkEvent : MonoBehaviour
{
	public GameObject parent;

	/// <summary>
	/// 幸运转盘的全服记录:链接取自记录标签自身的文字
	/// </summary>
	public void SetLuckyList()
	{
		if (parent == null)
			parent = gameObject;
	}

	void OnClick()
	{
		UILabel label = (parent != null ? parent : gameObject).GetComponent<UILabel>();
		string url = label.GetUrlAtPosition(UICamera.lastHit.point);
		int id;
		if (url != null && int.TryParse(url, out id))
			ItemDetailUtil.openDetail(12, MoreUtil.getVoById(url));
	}
}
