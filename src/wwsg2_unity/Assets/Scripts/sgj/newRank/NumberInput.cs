/*
 * Shows a modal number pad: nine digit buttons in a 3×3 grid, plus delete, confirm and zero keys
 * down a fourth column, all feeding a label that holds the typed value with commas between groups
 * of three digits. numberTime counts the digits since the last comma, and both the digit handler
 * and the delete handler keep it in step with the label. Confirm strips the commas, parses the
 * text as an int, passes it to the static confirmHandle and closes the window. Closing clears
 * confirmHandle, so a caller must set it each time the pad opens.
 */
using UnityEngine;

public class NumberInput : Window
{
	private const int NUMBER_W = 75;
	private const int NUMBER_H = 72;
	private const int NUMBER_W_SPACE = 76;
	private const int NUMBER_H_SPACE = 73;
	public static IntCallback confirmHandle;
	private UILabel inputText;
	/// <summary>
	/// Digits typed since the last comma, from 1 to 3. It starts at 1 because the first digit
	/// replaces the lone "0" without changing the count.
	/// </summary>
	private int numberTime;

	protected override void OnStart()
	{
		setBGStyle("defaultBoard5");
		z = -700;
		InitUI();
		numberTime = 1;
		updateReaderQ(3450);
	}

	public override void destroy()
	{
		base.destroy();
		confirmHandle = null;
	}

	private void InitUI()
	{
		setSize(338, 323);
		// Each corner ornament is the same sprite, mirrored by a negative scale on one or both
		// axes and inset 4 units from its corner. The y values grow more negative downward from
		// the top edge.
		UISprite uISprite = UICreate.createUISprite(gameObject, "flowerDecorate1", 0f, 0f);
		uISprite.SetDimensions(32, 25);
		uISprite.transform.localScale = new Vector2(-1f, 1f);
		uISprite.transform.localPosition = new Vector2(uISprite.width / 2 + 4, h * -1 + uISprite.height / 2 + 4);
		uISprite.depth = er.depth;
		uISprite = UICreate.createUISprite(gameObject, "flowerDecorate1", 0f, 0f);
		uISprite.SetDimensions(32, 25);
		uISprite.transform.localPosition = new Vector2(w - uISprite.width / 2 - 4, h * -1 + uISprite.height / 2 + 4);
		uISprite.depth = er.depth;
		uISprite = UICreate.createUISprite(gameObject, "flowerDecorate1", 0f, 0f);
		uISprite.SetDimensions(32, 25);
		uISprite.transform.localScale = new Vector2(1f, -1f);
		uISprite.transform.localPosition = new Vector2(w - uISprite.width / 2 - 4, uISprite.height / -2 - 4);
		uISprite.depth = er.depth;
		uISprite = UICreate.createUISprite(gameObject, "flowerDecorate1", 0f, 0f);
		uISprite.SetDimensions(32, 25);
		uISprite.transform.localScale = new Vector2(-1f, -1f);
		uISprite.transform.localPosition = new Vector2(uISprite.width / 2 + 4, uISprite.height / -2 - 4);
		uISprite.depth = er.depth;
		UISprite uISprite2 = UICreate.createUISprite(content, "defaultBaseboard3", 169f, -112f);
		uISprite2.SetDimensions(321, 293);
		uISprite2 = UICreate.createUISprite(content, "defaultBaseboard5", 169f, -135f);
		uISprite2.SetDimensions(308, 227);
		UISprite uISprite3 = UICreate.createUISprite(content, "defaultBoard7", 169f, 4f);
		uISprite3.SetDimensions(305, 35);
		uISprite3.type = UISprite.Type.Sliced;
		inputText = UICreate.createLabel(uISprite3.gameObject, "0", 0, 0, 100, 30, 20);
		inputText.fontSize = 30;
		inputText.pivot = UIWidget.Pivot.Left;
		inputText.effectStyle = UILabel.Effect.None;
		inputText.color = new Color32(90, 70, 70, byte.MaxValue);
		inputText.transform.localPosition = new Vector3(-145f, 0f, 0f);
		for (int i = 1; i < 10; i++)
		{
			// Column (i-1)%3 and row (i-1)/3 are spaced 76 and 73 apart. For example, 5 lands at
			// column 1, row 1: x = 132, y = -136. The fourth column, at x = 284 (56 + 3·76), holds
			// del, ok and 0 on the same three rows.
			int x = 56 + ((i - 1) % 3) * 76;
			int y = -63 - ((i - 1) / 3) * 73;
			Button button = UICreate.createButton(content, i.ToString(), x, y, 75, 72, 40);
			button.effectStyle(UILabel.Effect.None, Color.white);
			button.styleName = "NumberInput";
			// The button's name carries its digit: OnNumberClick appends the name, and OnClick
			// switches on the names "del" and "ok".
			button.name = i.ToString();
			button.onClick = OnNumberClick;
		}
		Button button2 = UICreate.createButton(content, "", 284, -63, 75, 72, 22);
		button2.styleName = "NumberInput";
		button2.name = "del";
		button2.onClick = OnClick;
		UISprite uISprite4 = UICreate.createUISprite(button2.gameObject, "numberArrow", 0f, 0f);
		uISprite4.transform.localScale = new Vector3(-1f, 1f, 1f);
		uISprite4.depth = 1;
		Button button3 = UICreate.createButton(content, LanUtil.getValue(11), 284, -136, 75, 72, 20);
		button3.styleName = "NumberInput";
		button3.name = "ok";
		button3.effectStyle(UILabel.Effect.None, Color.white);
		button3.onClick = OnClick;
		Button button4 = UICreate.createButton(content, "0", 284, -209, 75, 72, 40);
		button4.styleName = "NumberInput";
		button4.name = "0";
		button4.effectStyle(UILabel.Effect.None, Color.white);
		button4.onClick = OnNumberClick;
	}

	private void OnClick(GameObject go)
	{
		switch (go.name)
		{
		case "del":
		{
			string text = inputText.text;
			// With one character left, the label falls back to "0", so it still parses on confirm.
			if (text.Length < 2)
			{
				inputText.text = "0";
				break;
			}
			int num = text.Length - 1;
			// If the removed character was the first digit of a group, the comma before it goes
			// too and the group count resets to 3. For example, "123,4" with numberTime 1 becomes
			// "123".
			if (--numberTime == 0)
			{
				num--;
				numberTime = 3;
			}
			inputText.text = text.Substring(0, num);
			break;
		}
		case "ok":
		{
			// Commas are stripped before parsing, so "123,456" gives 123456.
			int value = int.Parse(inputText.text.Replace(",", ""));
			if (confirmHandle != null)
			{
				confirmHandle(value);
			}
			destroy();
			break;
		}
		}
	}

	private void OnNumberClick(GameObject number)
	{
		// Digits are appended only while the label has at most 6 characters, which caps input at
		// six digits, "123,456".
		if (inputText.text.Length <= 6)
		{
			// A lone "0" is replaced rather than extended, and numberTime stays 1 for this first
			// digit.
			if (inputText.text == "0")
			{
				inputText.text = number.name;
				return;
			}
			// On the fourth digit of a group a comma is inserted first, so typing 1, 2, 3, 4 gives
			// "123,4".
			if (++numberTime == 4)
			{
				numberTime = 1;
				inputText.text += ",";
			}
			inputText.text += number.name;
		}
	}
}
