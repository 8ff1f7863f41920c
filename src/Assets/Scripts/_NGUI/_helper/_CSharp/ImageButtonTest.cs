/*
 * NGUI sends OnHover and OnPress to this object; each one swaps the target's sprite name. Leaving
 * or releasing always goes back to normalSprite.
 */
using UnityEngine;

// 按下/悬停时切换目标图片
public class ImageButtonTest : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	void OnHover(bool isOver)
	{
		if (target != null)
			target.spriteName = isOver ? hoverSprite : normalSprite;
	}

	void OnPress(bool pressed)
	{
		if (target != null)
			target.spriteName = pressed ? pressedSprite : normalSprite;
	}
}
