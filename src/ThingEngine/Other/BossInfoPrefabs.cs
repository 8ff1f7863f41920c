/*
 * Draws a boss health panel made of a name label, a hit-point text, two stacked filled bars and a
 * sprite showing how many bar layers remain. Awake builds any widget not assigned in the
 * inspector. setData must run before setCurrentBlood, because it fixes the maximum and splits it
 * into up to five equal layers that setCurrentBlood reads on every update. setCurrentBlood also
 * keeps the shared fight target in FightConfig.selectedId in step, raising a head notification or
 * picking the next monster when needed.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;

using UnityEngine;


public class BossInfoPrefabs : MonoBehaviour
{
	public UISprite backGround;
	
	public UISprite bar0;	//第一级血条
	public UISprite bar;//第二级血条

	public UILabel bossName;
	public UILabel bossblood;
	public UISprite xSprite;
	public UISprite numSprite;


	List<UISprite> spriteList;

	int currentBloodLvl = 0;
	int currentBloodEach = 0;

	private int currentBossMaxBlood=0;

	AnData data = new AnData();

	
	void Awake()
	{
		if (backGround == null)
		{
			backGround = UICreate.createUISprite(this.gameObject, "bossImage",8,-3.2f,null,null);
			backGround.name = "backGround";
			backGround.depth--;
		}
		
		// Both bars are created together when bar is missing. bar0 sits under bar (panel depth -2
		// against -1), so the layer beneath shows through as bar empties.
		if (bar == null)
		{
			bar0 = UICreate.createUISprite(this.gameObject, "lifebar2",38,-27f,null,null);
			bar0.fillDirection = UISprite.FillDirection.Horizontal;
			bar0.SetDimensions(318,23);
			bar0.gameObject.AddComponent<UIPanel>().depth = -2;
			bar0.type = UISprite.Type.Filled;
			bar= UICreate.createUISprite(this.gameObject, "lifebar1",38,-27f,null,null);
			bar.fillDirection = UISprite.FillDirection.Horizontal;
			bar.SetDimensions(318,23);
			bar.type = UISprite.Type.Filled;
			bar.gameObject.AddComponent<UIPanel>().depth = -1;
		}


		if (bossName == null)
		{
			bossName = UICreate.createLabel(this.gameObject, "", -90, 4, 100, 30,20);
			bossName.effectStyle = UILabel.Effect.Outline;
			bossName.effectDistance = new Vector2(0.8f,0.8f);
			bossName.depth =2;

			bossName.name = "bossName";
		}
		if (bossblood == null)
		{
			bossblood = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30,20);
			bossblood.pivot = UIWidget.Pivot.Center; 
			bossblood.effectStyle = UILabel.Effect.Outline;
			bossblood.effectDistance = new Vector2(0.8f,0.8f);
			bossblood.depth =0;

			bossblood.name = "bossBlood";
			bossblood.transform.localPosition = new Vector3(32,-26);
		}
		
		if (xSprite == null)
		{
			xSprite = UICreate.createUISprite(this.gameObject, "lifebarX",142,-25,null,null);
			xSprite.SetDimensions(15,18);
			xSprite.depth =0;

			xSprite.name = "xSprite";
		}
		if(numSprite == null)
		{
			numSprite = UICreate.createUISprite(this.gameObject, "lifeBarNum1",157,-26,null);
			numSprite.depth =0;

			numSprite.name = "numSprite";
		}
		
	}


	
	public void setData(AnData data)
	{
		this.data = data;

		bossName.text = data.nickname+"LV:"+data.lvl;

		// Maximums above 200000 get exactly five layers. Above 50000, there is one layer per
		// started 50000: 120000 gives ceil(2.4) = 3 layers of 40000. Anything else gets one layer.
		// Integer division drops any remainder from each layer.
		currentBossMaxBlood = data.maxHp;

		//进度条优化调整
		if(currentBossMaxBlood > 200000){
			currentBloodLvl = 5;
			currentBloodEach = currentBossMaxBlood/5;
		}else if(currentBossMaxBlood > 50000){
			currentBloodLvl = (int)Math.Ceiling(currentBossMaxBlood/50000f);
			currentBloodEach = currentBossMaxBlood/currentBloodLvl;
		}else{
			currentBloodLvl = 1;
			currentBloodEach = currentBossMaxBlood;
		}

		bossblood.text = currentBossMaxBlood +" /"+currentBossMaxBlood;
		// The layer sprite is set from the current hp before setCurrentBlood refines it, e.g. hp
		// 90000 with 40000 per layer shows 3.
		numSprite.spriteName = "lifeBarNum"+(int)Math.Ceiling(data.hp/(float)currentBloodEach);
		setCurrentBlood(data.hp);
		
	}
	
	public void setCurrentBlood(int blood)
	{

		//解决runtime中血条显示问题
		if((currentBossMaxBlood == 0 || FightConfig.selectedId != this.data.roleId) 
            && FightConfig.selectedId !=0&& ThingUtil.getThingById(FightConfig.selectedId)!=null)
			AppFacade.getInstance().SendNotification("showNpcHead", ThingUtil.getThingById(FightConfig.selectedId).data);

		// The check above sends showNpcHead for the selected thing when this panel has no maximum
		// yet or shows a different role than the selection. Zero or negative blood hides the top
		// bar and shows layer sprite 0.
		if (blood <= 0)
		{
			blood = 0;
			bar.gameObject.SetActive(false);
			numSprite.spriteName = "lifeBarNum0";
			bossblood.text = 0 +" /"+currentBossMaxBlood;
		}
		else
		{
			if(!bar.gameObject.activeSelf)
			{
				bar.gameObject.SetActive(true);
			}
			
			bossblood.text = blood +" /"+currentBossMaxBlood;
			
			// The layer index is the hp divided by the layer size, rounded up and clamped to 1..5.
			// With 40000 per layer, 90000 gives 3, so bar uses lifebar3 filled to
			// (90000-80000)/40000 = 0.25 while bar0 shows lifebar2 beneath.
			int currentLvl = (int)Math.Ceiling(blood/(float)currentBloodEach);

			currentLvl = Math.Max(currentLvl,1);
			currentLvl = Math.Min(currentLvl,5);

			numSprite.spriteName = "lifeBarNum"+currentLvl;
			bar.spriteName = "lifebar"+currentLvl;

			// Only at layer 1 is there nothing beneath, so bar0 is hidden there.
			bar0.gameObject.SetActive(currentLvl != 1);
			bar0.spriteName = "lifebar"+(currentLvl-1);

			// Each case subtracts the full layers below the current one, so fillAmount covers just
			// the current layer's share.
			switch (currentLvl)
			{
				case 1:
					bar.fillAmount = blood/(float)currentBloodEach;
				break;
			case 2:
					targetValue =(blood - currentBloodEach)/(float)currentBloodEach;
					bar.fillAmount = targetValue;
				break;
			case 3:
					targetValue =(blood - 2*currentBloodEach)/(float)currentBloodEach;
					bar.fillAmount = targetValue;
					break;
			case 4:
					targetValue =(blood - 3*currentBloodEach)/(float)currentBloodEach;
					bar.fillAmount = targetValue;
					break;
			case 5:
					targetValue =(blood - 4*currentBloodEach)/(float)currentBloodEach;
				bar.fillAmount = targetValue;
					break;
			}

			// When no target is selected or this boss's thing no longer exists, the tab list is
			// re-sorted and the next monster becomes the selection.
			if(FightConfig.selectedId == 0 || ThingUtil.getThingById(data.roleId) == null) {

				TabThing.getInstance().sort();
				FightConfig.selectedId = TabThing.getInstance().nextThingId(AnKind.MONSTER);
			}
		}
	}
	
	/// <summary>
	/// Scratch value for the fill fraction, written and read only inside setCurrentBlood.
	/// </summary>
	float targetValue = 0f;
}
