/*
 * At Awake, builds a money icon and a label placed 15 to its right. changeMoney swaps the icon to
 * money_ plus the type, sized from UICreate.moneyIconSize, where column 0 is the width and column
 * 1 the height.
 */
using UnityEngine;

// 货币框: 货币图标 + 数量文字
public class MoneyLabel : MonoBehaviour
{
	private UISprite icon;
	private UILabel label;

	void Awake()
	{
		icon = UICreate.createUISprite(gameObject, "money_0");
		icon.name = "moneyIcon";
		label = UICreate.createLabel(gameObject, "", 15, 0, 100, 30, 20);
		label.name = "label";
	}

	// 货币类型(0 绑定铜钱, 1 铜钱, 2 绑定元宝, 3 元宝)
	public void changeMoney(int moneyType)
	{
		icon.spriteName = "money_" + moneyType;
		icon.SetDimensions(UICreate.moneyIconSize[moneyType, 0], UICreate.moneyIconSize[moneyType, 1]);
	}

	public void setText(string txt)
	{
		label.text = txt;
	}

	public void setDepth(int d)
	{
		icon.depth = d;
		// The icon and the label share one depth.
		label.depth = d;
	}

	public void setLabelColor(Color c)
	{
		label.color = c;
	}

	public void setLabelEffct(UILabel.Effect effect)
	{
		label.effectStyle = effect;
	}

	public void setLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}
}
