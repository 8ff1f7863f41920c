// Stand-in for NGUI's sprites and their sources: UIBasicSprite, UISprite, UISlicedSprite, UIFilledSprite, UITexture,
// UIAtlas, UISpriteData and UIFont. Sprites keep their atlas, sprite name, type and fill; atlases and fonts are
// blank placeholders, since there is no art and nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Filled }
	public enum FillDirection { Horizontal, Vertical }

	float mFill = 1f;

	public Type type = Type.Simple;
	public FillDirection fillDirection = FillDirection.Horizontal;
	public bool invert;
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;

	// Takes the sprite's size from the atlas when the atlas knows it (placeholder sprites have none).
	public override void MakePixelPerfect()
	{
		UISpriteData sd = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (sd != null && type != Type.Sliced && sd.width > 0 && sd.height > 0) SetDimensions(sd.width, sd.height);
		base.MakePixelPerfect();
	}
}

public class UISlicedSprite : UISprite
{
	public UISlicedSprite() { type = Type.Sliced; }
}

public class UIFilledSprite : UISprite
{
	public UIFilledSprite() { type = Type.Filled; }
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
}

public class UISpriteData
{
	public string name;
	public int width, height;
	public int borderLeft, borderRight, borderTop, borderBottom;
}

public class UIAtlas : MonoBehaviour
{
	// A placeholder atlas carries a blank material (no texture), as a loaded atlas always has one.
	public Material spriteMaterial = new Material((Shader)null);
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

	// A placeholder atlas has no sprite table, so it answers every name with a blank sprite and keeps it.
	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sd in spriteList) if (sd.name == name) return sd;
		var blank = new UISpriteData { name = name };
		spriteList.Add(blank);
		return blank;
	}
}

public class UIFont : MonoBehaviour
{
}
