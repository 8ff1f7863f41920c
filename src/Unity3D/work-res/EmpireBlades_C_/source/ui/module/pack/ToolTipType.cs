/// <summary>
/// Constant string keys for the equipment, item, fashion, pet egg and gift tooltip variants.
/// </summary>
public class ToolTipType
{
	public const string TOOLTIP_EQUIP = "equipTooltips";
	public const string TOOLTIP_ITEM = "itemToolTips";
	public const string TOOLTIP_FASHION = "fashionToolTips";
	public const string TOOLTIP_PETEGG = "petEggToolTips";
	public const string TOOLTIP_GIFT = "giftTooptips";
}
