/*
 * Builds and fills one card of the pet growth view: a background, an icon grid, a title strip, the
 * pet name, and labels for the growth level and three property values. OnStart creates the widgets
 * once and loads the growth config into objData. resetData shows placeholder texts with an empty
 * icon, and setData fills the card from a PetGrowUpVO. For both, the des argument chooses between
 * the current level and the next one, and setData reads that level's property list from the
 * config, falling back to the level below when the config has no entry. nameColorValue turns a
 * growth value into one of the nameColor tags.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class PetGrowUpItem : BasePanel
{
	private UISprite cellBg;
	private UISprite cellGrid;

	private UISprite titleBg;

	
	private UILabel petName;
	private UILabel petGrowUp;
	private UILabel gongjiLab;
	private UILabel mingzhongLab;
	private UILabel baojiLab;

	/// <summary>
	/// NGUI color tags indexed by the result of nameColorValue; the name is wrapped as tag + name +
	/// "[-]" so only the name takes the color.
	/// </summary>
	string[] nameColor=new string[6]{"[ffffff]","[07ff01]","[00deff]","[cc00ff]","[ffb400]","[ff0000]"};

	private UIAtlasSimpleBg petImage;
	/// <summary>
	/// Growth config keyed by level written as a string; each level entry holds the property list
	/// read in setData.
	/// </summary>
	private Dictionary<string,object> objData;

	protected override void OnStart ()
	{
		if(cellBg==null)
		{
			cellBg=UICreate.createUISprite(gameObject,"defaultBaseboard6",0,0,null,null);
			cellBg.SetDimensions(263,170);
			cellBg.depth=1;
			cellBg.name="cellBg";
		}

		if(cellGrid==null)
		{
			cellGrid=UICreate.createUISprite(gameObject,"single_grid",-75,0,null,null);
			cellGrid.SetDimensions(78,78);
			cellGrid.depth=2;
			cellGrid.name="cellGrid";
		}

		// petImage also marks that the labels were built, so this block and the config load run
		// only once per item.
		if(petImage==null)
		{
			objData=MountEvolutionConfig.getGrowUpConfig();
			petName=UICreate.createLabel(gameObject,LanUtil.getValue("105436"),0,0,100,30,20);
			petName.pivot=UIWidget.Pivot.Center;
			petName.transform.localPosition=new Vector3(0,60,0);
			petName.depth=2;

			petGrowUp=UICreate.createLabel(gameObject,LanUtil.getValue("105437"),0,0,100,30,20);
			petGrowUp.effectStyle=UILabel.Effect.None;
			petGrowUp.color=new Color32(44,22,12,255);
			petGrowUp.overflowMethod=UILabel.Overflow.ShrinkContent;
			petGrowUp.pivot=UIWidget.Pivot.Center;
			petGrowUp.alignment=NGUIText.Alignment.Left;
			petGrowUp.transform.localPosition=new Vector3(45,25,0);
			petGrowUp.SetDimensions(145,20);
			petGrowUp.name="petGrowUp";
			
			gongjiLab=UICreate.createLabel(gameObject,LanUtil.getValue("105438")+"0",0,0,100,30,20);
			gongjiLab.effectStyle=UILabel.Effect.None;
			gongjiLab.color=new Color32(44,22,12,255);
			gongjiLab.overflowMethod=UILabel.Overflow.ShrinkContent;
			gongjiLab.pivot=UIWidget.Pivot.Center;
			gongjiLab.alignment=NGUIText.Alignment.Left;
			gongjiLab.transform.localPosition=new Vector3(45,-5,0);
			gongjiLab.SetDimensions(145,20);
			gongjiLab.name="gongjiLab";
			
			mingzhongLab=UICreate.createLabel(gameObject,LanUtil.getValue("105439")+"0",0,0,100,30,20);
			mingzhongLab.effectStyle=UILabel.Effect.None;
			mingzhongLab.color=new Color32(44,22,12,255);
			mingzhongLab.overflowMethod=UILabel.Overflow.ShrinkContent;
			mingzhongLab.pivot=UIWidget.Pivot.Center;
			mingzhongLab.alignment=NGUIText.Alignment.Left;
			mingzhongLab.transform.localPosition=new Vector3(45,-30,0);
			mingzhongLab.SetDimensions(145,20);
			mingzhongLab.name="mingzhongLab";
			
			baojiLab=UICreate.createLabel(gameObject,LanUtil.getValue("105440")+"0",0,0,100,30,20);
			baojiLab.effectStyle=UILabel.Effect.None;
			baojiLab.color=new Color32(44,22,12,255);
			baojiLab.overflowMethod=UILabel.Overflow.ShrinkContent;
			baojiLab.pivot=UIWidget.Pivot.Center;
			baojiLab.alignment=NGUIText.Alignment.Left;
			baojiLab.transform.localPosition=new Vector3(45,-55,0);
			baojiLab.SetDimensions(145,20);
			baojiLab.name="baojiLab";
			
			petImage=UICreate.createUIAtlasSimpleBg(gameObject,"",0,-10,65,65);
			petImage.setLocation(-75,0,0);
			petImage.setDepth(3);
			
			transform.localScale=Vector3.one;
		}

		if(titleBg==null)
		{
			titleBg=UICreate.createUISprite(this.gameObject,"titleBg6",0,60,null,null);
			titleBg.SetDimensions(240,35);
			titleBg.depth=1;
		}
	}

	/// <summary>
	/// Shows the card's placeholder state, with the icon path built from an empty icon name.
	/// OnStart must have run first, since the labels are created there.
	/// </summary>
	public void resetData(string des)
	{
		petName.text=LanUtil.getValue("105436");
		petImage.Url=UrlManager.ModuleAtlasPath("petIcon","");
		gongjiLab.text=LanUtil.getValue("105441");
		mingzhongLab.text=LanUtil.getValue("105442");
		baojiLab.text=LanUtil.getValue("105443");

		if(des=="currentLvl")
			petGrowUp.text=LanUtil.getValue("105444");
		else	
			petGrowUp.text=LanUtil.getValue("105445");
	}

	/// <summary>
	/// data must be a PetGrowUpVO and vo.petID must be a key of
	/// MountAndPetDataCenter._petDetailInfoDic; otherwise the cast leaves vo null or the dictionary
	/// indexer throws.
	/// </summary>
	public void setData(object data,string des)
	{
		PetGrowUpVO vo=data as PetGrowUpVO;
		int index=vo.growth_level;
		
		if(des=="currentLvl")
			petGrowUp.text=LanUtil.getValue("105444")+vo.growth_level;
		else
		{
			// For the next-level card, level 5 becomes 6, and the config is then looked up under
			// "6".
			index+=1;
			petGrowUp.text=LanUtil.getValue("105445")+index;
		}
		
		List<object> propertyData;
		// When the config has no entry for the level, e.g. "6" past the last level, the growth
		// label is replaced with the text under key 105446 and the properties come from the level
		// below, "5".
		if(objData.ContainsKey(index+""))
		{
			propertyData=JsonUtil.getMiniObject(objData,index+".property") as List<object>;
		}
		else
		{
			petGrowUp.text=LanUtil.getValue("105446");

			propertyData=JsonUtil.getMiniObject(objData,(index-1)+".property") as List<object>;
		}
	
		Proto.ProtoBaseBeastInfo info=MountAndPetDataCenter._petDetailInfoDic[vo.petID];
		
		int _lvl=JsonUtil.getInt(MountEvolutionConfig.getPetConfig(),vo.petTypeID+".growUpValue");
		
		// The name color comes from beast_growth in the pet's detail info, not from the VO.
		petName.text=nameColor[nameColorValue(info.beast_growth)]+vo.petName+"[-]";
		
		string head_icon=JsonUtil.getString(MountEvolutionConfig.getPetConfig(),vo.petTypeID+".headPortrait");
		petImage.Url=UrlManager.ModuleAtlasPath("petIcon",head_icon);
		
		// The three values are read by position 0, 1 and 2 of the level's property list, so each
		// list needs at least three items.
		gongjiLab.text=LanUtil.getValue("105438")+propertyData[0];
		mingzhongLab.text=LanUtil.getValue("105439")+propertyData[1];
		baojiLab.text=LanUtil.getValue("105440")+propertyData[2];
		
	}
	/// <summary>
	/// Walks the thresholds from aptitude.5 down to aptitude.0 and returns the first index whose
	/// threshold the value reaches. With aptitude.3 at 30 and aptitude.4 at 40, for instance, a
	/// value of 35 returns 3. It returns -1 when the value is below every threshold.
	/// </summary>
	int nameColorValue(int lvl)
	{
		for(int i=nameColor.Length-1;i>=0;i--)
		{
			if(lvl>=JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(),"aptitude."+i))
			return i;
		}
		
		return -1;
	}

	/// <summary>
	/// Only petImage is cleaned here; it is the one widget that loads an atlas image.
	/// </summary>
	public void dispose()
	{
		if(petImage!=null)
		{
			petImage.Clean();

		}
	}


}
