/*
 * Clothing page of the fashion window: init asks for fashion type 2 and the page supplies its
 * titles.
 */
using AssemblyCSharp;

/// <summary>
/// 时装窗口的衣服页
/// </summary>
public class ClothPanel : FashionBasePanel
{
	public override void init()
	{
		AppFacade.getInstance().SendNotification("rFashionInfo", 2);
	}

	public override string getTitle()
	{
		return LanUtil.getValue("100913");
	}

	public override string getEnglishTitle()
	{
		return "cloth";
	}
}
