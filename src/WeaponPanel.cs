/*
 * Fashion tab for weapons: init requests its data with the rFashionInfo notification and argument
 * 11, and the tab title comes from language entry 101003.
 */
using UnityEngine;
using AssemblyCSharp;

public class WeaponPanel: FashionBasePanel
{
	protected override void createChildren()
	{
		base.createChildren();
	}

	public override void init()
	{
		AppFacade.getInstance().SendNotification("rFashionInfo", 11);
	}

	public override void dispose()
	{

	}

	public override bool isCreated()
	{
		return true;
	}

	public override string getTitle()
	{
		return LanUtil.getValue(101003);
	}

	public override string getEnglishTitle()
	{
		return "weapon";
	}
}
