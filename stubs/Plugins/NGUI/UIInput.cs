// Stand-in for NGUI's UIInput: an editable text that shows in its label. Typed text goes through Insert, which
// applies the validator and the character and byte limits; value changes run onChange.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate char OnValidate(string text, int charIndex, char addedChar);

	string mValue = "";

	public UILabel label;
	public int characterLimit;
	public int maxBytes;
	public Color activeTextColor = Color.white;
	public Color caretColor = Color.white;
	public OnValidate onValidate;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? "";
			if (mValue == value) return;
			mValue = value;
			if (label != null) label.text = value;
			EventDelegate.Execute(onChange);
		}
	}

	public bool isSelected
	{
		get { return UICamera.selectedObject == gameObject; }
		set { if (value) UICamera.selectedObject = gameObject; else if (isSelected) UICamera.selectedObject = null; }
	}

	// Types text at the end, character by character, as a keyboard would.
	public void Insert(string text)
	{
		// NGUI's Insert types at the caret and replaces a selected range.
		var sb = new StringBuilder(mValue);
		foreach (char typed in text ?? "")
		{
			if (characterLimit > 0 && sb.Length >= characterLimit) break;
			char c = onValidate != null ? onValidate(sb.ToString(), sb.Length, typed) : typed;
			if (c == 0) continue;
			if (maxBytes > 0 && Encoding.UTF8.GetByteCount(sb.ToString() + c) > maxBytes) break;
			sb.Append(c);
		}
		value = sb.ToString();
	}
}
