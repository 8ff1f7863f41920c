/*
 * Draws the experience bar under the bottom-middle UI: a background, a left-pivoted fill sprite
 * sized by the share of the level's needed experience, and seven divider marks. getInstance
 * creates the host, and Awake builds the sprites. updateData reads the "level" config and resizes
 * the fill and recolours the marks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class ExpProgress : MonoBehaviour {
	private const int LINE_NUM = 7;
	/// <summary>
	/// Full bar width; divider spacing is 1132/8, which is 141 after integer division.
	/// </summary>
	private int FULL_EXP_WIDTH = 1132;
	
	private UIPanel uipanel;
	private UISprite bg;

	private UISprite[] line = new UISprite[LINE_NUM];
	private GameObject geBg;

	protected UISlicedSprite pro;//经验条
	private UISprite expIcon;
	private Dictionary<string, object> config;

	static ExpProgress instance = null;
	
	void Awake(){
		config = ConfigManager.getInstance().getMiniJson("level") as Dictionary<string, object>;
		if (bg == null) {
			bg = UICreate.createUISprite (gameObject, "expBg", 12.5f, 11);
			bg.SetDimensions(1110, 11);
			bg.name = "expBg";
			bg.transform.localPosition = new Vector3 ( 12.5f, 11, -10);
		}
		
		if(pro == null){
			pro = NGUITools.AddWidget<UISlicedSprite>(gameObject);
			pro.name = "Foreground";
			pro.pivot = UIWidget.Pivot.Left;
			pro.atlas = MyUISettings.atlas;
			pro.spriteName = "expFg";
			// With a left pivot, SetDimensions grows the fill rightwards from the background's
			// left edge at -555 + 12.5.
			pro.transform.localPosition = new Vector3(-bg.localSize.x/2+12.5f, 11,0);
			pro.depth = 1;
			pro.SetDimensions(1, 7);
		}
		
		if(expIcon == null){
			expIcon = UICreate.createUISprite(this.gameObject, "exp", 0, 0);
			expIcon.pivot = UIWidget.Pivot.Left;
			expIcon.depth = 3;
			expIcon.name = "expIcon";
			expIcon.transform.localPosition = new Vector3( -bg.localSize.x/2 - 12.5f, 13,0);
		}

		//格子背景,分割开8个格子
		if(geBg == null){
			// The first mark sits at 141 - 555 = -414, and each following mark is 141 further
			// right.
			geBg = UICreate.createGameObject(gameObject, FULL_EXP_WIDTH/8-bg.localSize.x/2, 11, 0);
			geBg.name = "lineArray";
			int index = 0;
			for(int i = 0; i < LINE_NUM; i ++){
				line[i] = UICreate.createUISprite (geBg, "exp_cut", index, 0);
				line[i].transform.localScale = Vector3.one;
				line[i].SetDimensions(2, 7);
				line[i].depth = 3;
				line[i].color = new Color(1,1,1,0.5f);
				index += FULL_EXP_WIDTH/8;
			}
		}
		
		if(uipanel == null){
			uipanel = gameObject.AddComponent<UIPanel>();
			uipanel.depth = 15;
		}
	}

	//更新经验条
	public void updateData (){
		int lvl = PlayerData.getInstance ().data.lvl;
		// Levels above 1000 wrap; for example, 1005 is looked up as 5.
		if (PlayerData.getInstance().data.lvl > 1000) lvl = PlayerData.getInstance().data.lvl % 1000;
		// At top_level or above, the bar is drawn full and all marks are white.
		if(lvl < Convert.ToInt32(config["top_level"])){
			List<object> expUp = JsonUtil.getMiniObject(config, lvl.ToString()) as List<object>;
			// The first entry of the level's list is the experience needed for that level.
			long lvlNeedExp = long.Parse(expUp[0].ToString());
			//经验条长度=FULL_EXP_WIDTH*经验占一级的百分比
			float proW = (float)((float)PlayerData.getInstance().data.exp/(float)lvlNeedExp);
			// The ratio is clamped to 1; 500 of 1000 gives a width of 566.
			float pw = FULL_EXP_WIDTH * (proW>1?1:proW);
			pro.SetDimensions((int)pw, 7);
			
			// 500 of 1000 gives 3.5, truncated to 3, so marks 0 to 2 turn white and the rest turn
			// black.
			int lineIndex = (int)(PlayerData.getInstance().data.exp*7f/lvlNeedExp);
			changeColor (lineIndex);
		}else{
			pro.SetDimensions(FULL_EXP_WIDTH, 7);
			changeColor (7);
		}
	}

	private void changeColor(int lineIndex){
		for(int i = 0; i < LINE_NUM; i ++){
			if(i < lineIndex)line[i].color = Color.white;
			else line[i].color = Color.black;
		}
	}

	public static ExpProgress getInstance(){
		if (instance == null) {
			GameObject panelTop = new GameObject();
			GameObject bottomLeftCornerGo = DataUtils.getBottomMiddleGo;
			instance = panelTop.AddComponent<ExpProgress> ();
			panelTop.name = "ExpProgress";
			panelTop.transform.parent = bottomLeftCornerGo.transform;
			panelTop.transform.localPosition = new Vector3(0, 0,0);
			panelTop.transform.localScale = new Vector3(GlobalVar.winScale, GlobalVar.winScale, GlobalVar.winScale);
			instance.gameObject.transform.localPosition = new Vector3(0, -6,0);
		}
		return instance ;
	}
}
