/*
 * Draws a number as one sprite per character, named prefix plus that character and spaced numWidth
 * apart. Sprites are reused across setNum calls, and any extras are hidden.
 */
using System.Collections.Generic;
using UnityEngine;

// 图片数字: 每位一张图, 图名为 prefix + 数字, 间隔 numWidth
public class NumberImage : MonoBehaviour
{
	public string prefix = "";
	public int numWidth = 20;
	public int _depth = 0;

	private List<UISprite> sprites = new List<UISprite>();
	// 每位图的尺寸,0 时按图本身
	private int numW, numH;

	public void setLocation(float x, float y, float z)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void setDimensions(int w, int h)
	{
		numW = w;
		numH = h;
	}

	// symbol 不为空时先放一张 prefix + symbol 的图(如 "+"); showZero 为假时 0 不显示
	public void setNum(int num, string symbol = "", bool showZero = true)
	{
		// A zero with showZero false gives an empty string, which hides every sprite.
		string str = num == 0 && !showZero ? "" : symbol + num;
		while (sprites.Count < str.Length)
			sprites.Add(UICreate.createUISprite(gameObject, prefix + "0"));
		for (int i = 0; i < sprites.Count; i++)
		{
			UISprite sp = sprites[i];
			sp.gameObject.SetActive(i < str.Length);
			if (i >= str.Length)
				continue;
			sp.name = "num" + i;
			// Example: prefix "n_" and setNum(25, "+") give "+25", drawn as n_+, n_2 and n_5 at x
			// 0, 20 and 40.
			sp.spriteName = prefix + (i < symbol.Length ? symbol : str[i].ToString());
			sp.MakePixelPerfect();
			// A positive numW replaces the pixel-perfect size with numW by numH.
			if (numW > 0)
				sp.SetDimensions(numW, numH);
			sp.depth = _depth;
			sp.transform.localPosition = new Vector3(i * numWidth, 0, 0);
		}
	}
}
