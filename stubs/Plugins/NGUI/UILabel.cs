// Stand-in for NGUI's UILabel and NGUIText: a label keeps its text and text settings. Its width and height are what
// was set; printedSize and link lookups use a plain estimate (ASCII half the font size wide, other characters one
// font size, lines of fontSize + spacingY), since no font is measured.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, OutlineNoBlackEffect, DropShadow, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
	public enum Crispness { Never, OnDesktop, Always }

	string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public UIFont bitmapFont;
	public UIFont font { get { return bitmapFont; } set { bitmapFont = value; } }
	public Object ambigiousFont;
	public int fontSize = 16;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public Overflow overflowMethod = Overflow.ShrinkContent;
	public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;
	public bool applyGradient;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public int maxLineCount;
	public int spacingX, spacingY;
	public bool supportEncoding = true;

	public bool multiLine { get { return maxLineCount != 1; } set { maxLineCount = value ? 0 : 1; } }
	public int lineWidth { get { return width; } set { width = value; } }

	public Vector2 printedSize { get { return lastPrintedSize(mText); } }

	// The estimated printed size of the given text in this label's settings.
	public Vector2 lastPrintedSize(string value)
	{
		float w = 0f;
		int lines = 0;
		foreach (NGUIText.Glyph g in Layout(value ?? ""))
		{
			if (maxLineCount > 0 && g.line >= maxLineCount) break;
			w = Mathf.Max(w, g.x + g.width);
			lines = g.line + 1;
		}
		return new Vector2(w, lines == 0 ? 0f : lines * fontSize + (lines - 1) * spacingY);
	}

	// The [url=...] under a world point, laying the text out from the widget's top-left corner.
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		Vector3 p = transform.InverseTransformPoint(worldPos);
		Vector3 topLeft = localCorners[1];
		float x = p.x - topLeft.x, y = topLeft.y - p.y;
		foreach (NGUIText.Glyph g in Layout(mText))
		{
			float top = g.line * (fontSize + spacingY);
			if (x >= g.x && x < g.x + g.width && y >= top && y < top + fontSize) return g.url;
		}
		return null;
	}

	IEnumerable<NGUIText.Glyph> Layout(string value)
	{
		float wrapAt = overflowMethod == Overflow.ResizeFreely || maxLineCount == 1 ? float.MaxValue : width;
		return NGUIText.Layout(value, fontSize, spacingX, wrapAt, supportEncoding);
	}
}

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Centered, Right, Justified }

	internal struct Glyph { public float x, width; public int line; public string url; }

	static readonly Regex symbol = new Regex(@"\G\[(-|/?[bisu]|/?su[bp]|/?c|url=[^\]]*|/url|[0-9a-fA-F]{6}|[0-9a-fA-F]{8})\]");

	// Steps index past an encoding symbol ([ff0000], [-], [b], [url=...], ...) that starts there; false if none does.
	public static bool ParseSymbol(string text, ref int index)
	{
		if (text == null || index < 0 || index >= text.Length || text[index] != '[') return false;
		Match m = symbol.Match(text, index);
		if (!m.Success) return false;
		index += m.Length;
		return true;
	}

	// Places each visible character on a line, wrapping at wrapAt and at '\n'; symbols take no room.
	internal static IEnumerable<Glyph> Layout(string text, int fontSize, int spacingX, float wrapAt, bool encoding)
	{
		var urls = new Stack<string>();
		float x = 0f;
		int line = 0;
		for (int i = 0; i < text.Length; i++)
		{
			int j = i;
			if (encoding && ParseSymbol(text, ref j))
			{
				string tag = text.Substring(i, j - i);
				if (tag.StartsWith("[url=")) urls.Push(tag.Substring(5, tag.Length - 6));
				else if (tag == "[/url]" && urls.Count > 0) urls.Pop();
				i = j - 1;
				continue;
			}
			char c = text[i];
			if (c == '\n') { line++; x = 0f; continue; }
			float w = (c < 128 ? fontSize * 0.5f : fontSize) + spacingX;
			if (x > 0f && x + w > wrapAt) { line++; x = 0f; }
			yield return new Glyph { x = x, width = w, line = line, url = urls.Count > 0 ? urls.Peek() : null };
			x += w;
		}
	}
}
