// 模块图集里的一张填充图(进度、冷却)
public class UIAtlasUIFilledSprite : UIAtlasSimpleBg
{
	/// <summary>
	/// The Filled type is set here so that fillAmount changes what is drawn.
	/// </summary>
	public UIAtlasUIFilledSprite()
	{
		type = UISprite.Type.Filled;
	}

	public void setFillAmount(float amount)
	{
		fillAmount = amount;
	}
}
