/*
 * Shows one growth title in a draggable list: a title image, a background with a corner flower,
 * and a label with the growth level needed and the title's bonus. setData can come before
 * createChildren; in that case the PetGrowUpVO is held and applied through the iswaiting flag. A
 * title whose level requirement from the growth config is not met is shown dimmed.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class PetTitle:DragListCell
{
	private UILabel proLab;

	
	bool iswaiting=false;
	
	private Dictionary<string,object> growData;

	private UIAtlasSimpleBg isFightBG;
	private UISprite petGrowUpBG;

	private int currentIndex;

	private PetGrowUpVO itemVO;


	public override void clean()
	{
		if(isFightBG!=null)
		{
			isFightBG.Clean();
		}
		base.clean();
	}

	protected override void createChildren ()
	{
		growData=MountEvolutionConfig.getGrowUpConfig();

		
		proLab=UICreate.createLabel(gameObject,LanUtil.getValue("105447"),0,0,100,30,20);
		
		proLab.effectStyle=UILabel.Effect.None;
		
		proLab.color=new Color32(44,22,12,255);
		
		proLab.pivot=UIWidget.Pivot.Top;
		
		proLab.depth=1;
		
		proLab.transform.localPosition=new Vector3(2,-10,-1);
		
		
		isFightBG=UICreate.createUIAtlasSimpleBg(this.gameObject,UrlManager.ModuleAtlasPath("pet","petTitle1"),0,10,126,35);
		isFightBG.setDepth(1);
		isFightBG.transform.localPosition=new Vector3(6,20,0);

		petGrowUpBG=UICreate.createUISprite(gameObject,"defaultBaseboard2",0,0,null,null);
		petGrowUpBG.SetDimensions(256,107);
		UISprite flower=UICreate.createUISprite(petGrowUpBG.gameObject,"flowerDecorate0",0,0,null,null);
		flower.SetDimensions(84,46);
		flower.transform.localScale=new Vector2(1,-1);
		flower.transform.localEulerAngles=new Vector3(0,0,-140);
		flower.depth=petGrowUpBG.depth;
		// Puts the flower at the top-left corner of the 256x107 board. With integer halves, x =
		// -128+42-6 = -92 and y = 53-23+6 = 36.
		flower.transform.localPosition=new Vector2(petGrowUpBG.width/-2+flower.width/2-6,petGrowUpBG.height/2-flower.height/2+6);
		
		
		
		transform.localScale=Vector3.one;
		
		
		base.createChildren ();

		if(iswaiting)
		{
			iswaiting=false;
			setDataTrue(itemVO);
		}
	}

	protected override void setData (object v)
	{
		PetGrowUpVO vo=v as PetGrowUpVO;
		if(vo==null) return;
		itemVO=vo;
		setDataTrue(itemVO);
	}

	void setDataTrue(PetGrowUpVO vo)
	{
		if(petGrowUpBG==null)
		{
			iswaiting=true;
			return;
		}
		currentIndex=vo.index;

		isFightBG.gameObject.SetActive(true);

		// Title images are numbered from 1, so index 0 loads "petTitle1s".
		isFightBG.Url=UrlManager.ModuleAtlasPath("pet","petTitle"+(vo.index+1)+"s");
		// Compares the pet's level with the threshold title.index. Below it, the image's red
		// channel is zeroed and the text turns grey.
		if(vo.growth_level>=JsonUtil.getInt(growData,"title."+currentIndex))
		{
			isFightBG.color=Color.white;
			proLab.color=new Color32(44,22,12,255);
		}
		else
		{
			isFightBG.color=new Color(0,isFightBG.color.g,isFightBG.color.b);
			proLab.color=new Color32(50,50,50,255);
		}
		// The text joins language key 105448, the required level, key 105449 and the titlePro
		// value for the same index.
		proLab.text=LanUtil.getValue("105448")+JsonUtil.getInt(growData,"title."+vo.index)+LanUtil.getValue("105449")+JsonUtil.getInt(growData,"titlePro."+vo.index);
		
	}

}
