/*
 * Builds the auto-hunting settings panel and binds its sliders and checkboxes to static fields on
 * HookUtil. OnStart draws a large background board and two content boards. The middle one holds
 * potion thresholds, the potion choice, auto-buy, revive and boss options; the right one holds
 * scroll thresholds and pick-up options. Each control starts from HookUtil's current values, and
 * callbacks write changes straight back to HookUtil. dispose then calls HookUtil.SendHookingData.
 */
using AssemblyCSharp;
using UnityEngine;

public class HookPanel : BasePanel
{
	/// <summary>
	/// Slots 0 and 1 hold the two potion thresholds and slots 2 and 3 the two scroll thresholds;
	/// both change handlers index with these offsets.
	/// </summary>
	UISlider[] slider = new UISlider[4];
	/// <summary>
	/// Captions above the two potion sliders, rewritten with the current threshold by
	/// OnAutoUseDrugChange.
	/// </summary>
	UILabel[] lblSliderShow = new UILabel[2];
	/// <summary>
	/// Box 0 is the master switch; boxes 1 and 2 are a mutually exclusive pair choosing the option.
	/// </summary>
	CheckBox[] autoUseDruagCheckBox = new CheckBox[3];
	CheckBox[] autoPickUpCheckBox = new CheckBox[4];
	CheckBox[] autoUseScrollCheckBox = new CheckBox[2];
	/// <summary>
	/// Keeps its value while the master box is off, so ticking the master again restores the last
	/// choice.
	/// </summary>
	int index = 0;		//自动挂机前选择的消耗的药剂
	
	protected override void OnStart()
	{		
		transform.localPosition = new Vector3(175, -58);
		#region 设置
		UISprite bar = UICreate.createUISprite(this.gameObject,"defaultBoard1",395,-240);
		bar.SetDimensions(803,470);
		bar.depth = -1;
		
		UISprite flower = UICreate.createUISprite(bar.gameObject,"flowerDecorate1",0,0);
		flower.SetDimensions(32,25);
		// Puts the flower flush in the top-left corner with integer division: x = 803/-2+32/2 =
		// -401+16 = -385, y = 470/2-25/2 = 235-12 = 223; the -1,-1 scale mirrors it on both axes.
		flower.transform.localPosition = new Vector2(bar.width/-2+flower.width/2,bar.height/2-flower.height/2);
		flower.transform.localScale = new Vector2(-1,-1);
		flower.depth = bar.depth;
		
		flower = UICreate.createUISprite(bar.gameObject,"flowerDecorate1",0,0);
		flower.SetDimensions(32,25);
		flower.transform.localPosition = new Vector2(bar.width/2-flower.width/2,bar.height/-2+flower.height/2);
		flower.depth = bar.depth;
		
		flower = UICreate.createUISprite(bar.gameObject,"flowerDecorate0",0,0);
		flower.SetDimensions(84,46);
		flower.transform.localEulerAngles = new Vector3(0,0,140);
		flower.transform.localPosition = new Vector2(bar.width/-2+flower.width/2-6,bar.height/-2+flower.height/2-6);
		flower.depth = bar.depth;
		
		bar = UICreate.createUISprite(this.gameObject,"defaultBaseboard2",200,-242);
		bar.SetDimensions(393,450);
		
		flower = UICreate.createUISprite(bar.gameObject,"flowerDecorate0",0,0);
		flower.SetDimensions(84,46);
		flower.transform.localEulerAngles = new Vector3(0,0,-140);
		flower.transform.localPosition = new Vector2(bar.width/-2+flower.width/2-6,bar.height/2-flower.height/2+6);
		flower.transform.localScale = new Vector2(1,-1);
		flower.depth = bar.depth;
		
		UISprite label = UICreate.createUISprite(bar.gameObject,"titleBg6",0,200);
		label.SetDimensions(280,33);
		label.depth = 1;
		UILabel text = UICreate.createLabel(label.gameObject,LanUtil.getValue(101801),0,0,100,30,20);
		text.pivot = UIWidget.Pivot.Center;
		text.transform.localPosition = Vector3.zero;
		text.depth = 2;
		text.effectStyle = UILabel.Effect.Outline;
		text.effectColor = new Color(147/255f,45/255f,205/255f);
		
		// xx is the shared checkbox column; yy walks down the board, so the rows land at 165
		// label, 135 slider, 100 label, 70 slider.
		int xx = -160;
		int yy = 165;
		int dx = 0;
		for(dx=0;dx<2;++dx)
		{
			lblSliderShow[dx] = UICreate.createLabel(bar.gameObject,LanUtil.getValue(101802 + dx),0,0,100,30,20);
			lblSliderShow[dx].pivot = UIWidget.Pivot.Center;
			lblSliderShow[dx].transform.localPosition = new Vector3(0,yy);
			lblSliderShow[dx].effectStyle = UILabel.Effect.None;
			yy -= 30;
			// Maps the stored threshold onto 0..1 as (value - 1) / (max - min);
			// OnAutoUseDrugChange applies the inverse, 1 + round(slider * (max - min)).
			var _slidervalue= (HookUtil.lifeAndMagic[dx] - 1) * 1f / (HookUtil.SliderRange[1] - HookUtil.SliderRange[0]);			
			slider[dx] = UICreate.createSlider(bar.gameObject,0,yy,351,12,_slidervalue,"sliderBg","sliderThumb");
			slider[dx].onChange.Add(new EventDelegate(OnAutoUseDrugChange));
			yy -= 35;
		}
		label = UICreate.createUISprite(bar.gameObject,"cutoffRule",0,45);
		label.SetDimensions(365,2);
		
		for(dx=0;dx<3;++dx)
		{
			// The master box sits at xx and the two options are indented 30, in rows at y 15, -15
			// and -45.
			autoUseDruagCheckBox[dx] = UICreate.createCheckBox(bar.gameObject,LanUtil.getValue(101804 + dx),dx == 0 ? xx : xx + 30,15-dx*30);
			// The name is the array index, which OnClickOfAutoUseDrug parses back.
			autoUseDruagCheckBox[dx].name = dx.ToString();
			autoUseDruagCheckBox[dx].onSelect = OnClickOfAutoUseDrug;
			autoUseDruagCheckBox[dx].setLabelColor(Color.white);
			if(dx != 0)
			{
				autoUseDruagCheckBox[dx].SetStyleName("CheckBox2");
			}
		}
		
		// Zero means off: option 1 is preselected as the default but greyed along with option 2. A
		// nonzero value is used directly as an array index, so it must be 1 or 2.
		if(HookUtil.autoUseDrug == 0)
		{
			index = 1;
			autoUseDruagCheckBox[1].Selected = true;
			autoUseDruagCheckBox[1].SetGray(true);
			autoUseDruagCheckBox[2].SetGray(true);
		}
		else
		{
			index = HookUtil.autoUseDrug;
			autoUseDruagCheckBox[0].Selected = true;
			autoUseDruagCheckBox[HookUtil.autoUseDrug].Selected = true;
		}
		
		var autoBuy = UICreate.createCheckBox(bar.gameObject,LanUtil.getValue(101807), xx, -77);
		autoBuy.name = "autoBuy";
		autoBuy.onSelect = OnSelect;
		autoBuy.Selected = HookUtil.autoBuyDrug;
		autoBuy.setLabelColor(Color.white);
		
		label = UICreate.createUISprite(bar.gameObject,"titleBg6",0,-120);
		label.SetDimensions(280,33);
		label.depth = 1;
		text = UICreate.createLabel(label.gameObject,LanUtil.getValue(101808),0,0,100,30,20);
		text.pivot = UIWidget.Pivot.Center;
		text.transform.localPosition = Vector3.zero;
		text.depth = 2;
		text.effectStyle = UILabel.Effect.Outline;
		text.effectColor = new Color(147/255f,45/255f,205/255f);
				
		for(dx=0;dx<2;dx++)
		{
			var xAutoRevive = UICreate.createCheckBox(bar.gameObject,LanUtil.getValue(101809 + dx), -140, -160 - dx * 40);
			xAutoRevive.onSelect = OnSelect;
			xAutoRevive.setLabelColor(Color.white);
			if(dx == 0)
			{
				xAutoRevive.name = "autoRevive";
				xAutoRevive.Selected = HookUtil.autoRevive;
			}
			else
			{
				xAutoRevive.name = "autoAvoidBoss";
				xAutoRevive.Selected = HookUtil.autoAvoidBoss;
			}
		}
		
		bar = UICreate.createUISprite(this.gameObject,"defaultBoard8",600, -241);
		bar.SetDimensions(393,451);
		
		flower = UICreate.createUISprite(bar.gameObject,"flowerDecorate0",0,0);
		flower.SetDimensions(84,46);
		flower.transform.localEulerAngles = new Vector3(0,0,140);
		flower.transform.localPosition = new Vector2(bar.width/2-flower.width/2+6,bar.height/2-flower.height/2+6);
		flower.transform.localScale = new Vector2(-1,-1);
		flower.depth = bar.depth;
		
		label = UICreate.createUISprite(bar.gameObject,"titleBg6",0,200);
		label.SetDimensions(280,33);
		label.depth = 1;
		text = UICreate.createLabel(label.gameObject,LanUtil.getValue(101822),0,0,100,30,20);
		text.pivot = UIWidget.Pivot.Center;
		text.transform.localPosition = Vector3.zero;
		text.depth = 2;
		text.effectStyle = UILabel.Effect.Outline;
		text.effectColor = new Color(147/255f,45/255f,205/255f);
		
		yy = 165;
		for(dx=0;dx<2;++dx)
		{
			// Created with empty text, which OnAutoUseScrollChange fills with the formatted
			// threshold; only the first box gets the AddHreflLabel callback.
			autoUseScrollCheckBox[dx] = UICreate.createCheckBox(bar.gameObject,"",xx - 10, yy);
			if(dx == 0)
				autoUseScrollCheckBox[dx].callBack = AddHreflLabel;
			autoUseScrollCheckBox[dx].SetTextSize(345,100);
			autoUseScrollCheckBox[dx].Selected = HookUtil.autoUseScroll[dx];
			autoUseScrollCheckBox[dx].name = "autoUseScroll" + dx;
			autoUseScrollCheckBox[dx].onSelect = OnSelect;
			autoUseScrollCheckBox[dx].setLabelColor(Color.white);
			// Gives checkbox 0 at 165, its slider at 115, checkbox 1 at 60 and its slider at 20.
			yy -= dx == 1 ? 40 : 50;
			
			var _slidervalue = (HookUtil.transferHp[dx] - 1) * 1f / (HookUtil.SliderRange[1] - HookUtil.SliderRange[0]);
			slider[2 + dx] = UICreate.createSlider(bar.gameObject,0,yy,351,12,_slidervalue,"sliderBg","sliderThumb");
			slider[2 + dx].onChange.Add(new EventDelegate(OnAutoUseScrollChange));
			yy -= 55;
		}		
		label = UICreate.createUISprite(bar.gameObject,"titleBg6",0,-15);
		label.SetDimensions(280,33);
		label.depth = 1;
		text = UICreate.createLabel(label.gameObject,LanUtil.getValue(101811),0,0,100,30,20);
		text.pivot = UIWidget.Pivot.Center;
		text.transform.localPosition = Vector3.zero;
		text.depth = 2;
		text.effectStyle = UILabel.Effect.Outline;
		text.effectColor = new Color(147/255f,45/255f,205/255f);
		for(dx=0;dx<4;++dx)
		{
			// dx%2 picks the column and dx/2 the row of a 2×2 grid: 0 at (-160,-70), 1 at
			// (15,-70), 2 at (-160,-140), 3 at (15,-140).
			autoPickUpCheckBox[dx] = UICreate.createCheckBox(bar.gameObject,LanUtil.getValue(101812 + dx),xx + dx%2*175, -70*(dx/2+1));
			autoPickUpCheckBox[dx].name = dx.ToString();
			autoPickUpCheckBox[dx].onSelect = OnPickUpSelect;
			autoPickUpCheckBox[dx].setLabelColor(Color.white);			
		}
		// HookUtil.autoPickUp indexes this array, so it must lie in 0..3.
		autoPickUpCheckBox[HookUtil.autoPickUp].Selected = true;		
		#endregion
	}
	
	/// <summary>
	/// Reuses or adds a BoxCollider on the first scroll label, 40 high and as wide as the label,
	/// centred at (width, -20), then attaches HreflLabel.
	/// </summary>
	void AddHreflLabel()
	{
		var go = autoUseScrollCheckBox[0].label.gameObject;
		var bc = go.GetComponent<BoxCollider>();
		if(bc == null)
		{ 
			bc = go.AddComponent<BoxCollider>();
		}
		var label = autoUseScrollCheckBox[0].label;
		bc.size = new Vector3(label.width,40);
		bc.center = new Vector3(label.width,-20);
		go.AddComponent<HreflLabel>();
	}
	
	/// <summary>
	/// Recomputes both potion thresholds on any slider change. With a range of 99, a slider at 0.25
	/// gives 1 + round(24.75) = 26. Both captions are refreshed, not only the one whose slider
	/// moved.
	/// </summary>
	void OnAutoUseDrugChange()
	{
		var _sliderrange = HookUtil.SliderRange[1] - HookUtil.SliderRange[0];
		for(int dx=0;dx<2;++dx)
		{
			HookUtil.lifeAndMagic[dx] = 1 + Mathf.RoundToInt(slider[dx].value * _sliderrange);
			lblSliderShow[dx].text = string.Format(LanUtil.getValue(101802 + dx),HookUtil.lifeAndMagic[dx]);
		}
	}
	
	/// <summary>
	/// Works the same way for slider slots 2 and 3, writing the text into the scroll checkboxes'
	/// labels.
	/// </summary>
	void OnAutoUseScrollChange()
	{
		var _sliderrange = HookUtil.SliderRange[1] - HookUtil.SliderRange[0];
		for(int dx=0;dx<2;++dx)
		{
			HookUtil.transferHp[dx] = 1 + Mathf.RoundToInt(slider[2 + dx].value * _sliderrange);
			autoUseScrollCheckBox[dx].setText(string.Format(LanUtil.getValue(101820 + dx),HookUtil.transferHp[dx]));
		}
	}
	
	void OnClickOfAutoUseDrug(CheckBox go, bool state)
	{
		var _index = int.Parse(go.gameObject.name);
		// Unticking greys the options and stores 0. Ticking restores the remembered index.
		if(_index == 0)
		{
			autoUseDruagCheckBox[1].SetGray(!state);
			autoUseDruagCheckBox[2].SetGray(!state);
			HookUtil.autoUseDrug = state ? index : 0;
		}
		else
		{
			// 3 - _index is the other option (1 gives 2, 2 gives 1), so exactly one stays ticked,
			// even when the ticked one is clicked again.
			autoUseDruagCheckBox[_index].Selected = true;
			autoUseDruagCheckBox[3 - _index].Selected = false;
			index = _index;
			HookUtil.autoUseDrug = _index;
		}
	}
	
	void OnPickUpSelect(CheckBox go, bool state)
	{
		var index = int.Parse(go.name);
		// Clicking the current choice would untick it, so it is forced back on. Otherwise the
		// previous box is cleared before the new index is stored.
		if(index == HookUtil.autoPickUp)
		{
			go.Selected = true;
			return;
		}
		autoPickUpCheckBox[HookUtil.autoPickUp].Selected = false;
		HookUtil.autoPickUp = index;
	}
	
	void OnSelect(CheckBox go, bool state)
	{
		// Names not listed here fall through and change nothing.
		switch(go.gameObject.name)
		{
			case "autoBuy":
				// Auto-buy needs vipType above zero; otherwise an alert shows and the box is
				// unticked, leaving HookUtil.autoBuyDrug unchanged.
				if(PlayerData.getInstance().data.vipType > 0)
				{
					HookUtil.autoBuyDrug = state;
				}
				else
				{
					OperateAlert.getInstance().show(LanUtil.getValue(101816));
					go.Selected = false;
				}
				break;
			case "autoRevive":
				HookUtil.autoRevive = state;	
				break;
			case "autoAvoidBoss":
				HookUtil.autoAvoidBoss = state;
				break;
			case "autoUseScroll0":
				HookUtil.autoUseScroll[0] = state;
				break;
			case "autoUseScroll1":
				HookUtil.autoUseScroll[1] = state;
				break;
		}	
	}
	
	void OnHookBtnClick(GameObject go)
	{
		// Opens SettingWindow through the facade's "menuOpen" notification, then resets the hook
		// controller with false before starting it.
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("SettingWindow",-1,2,null));
		HookControl.Instance.Reset(false);
		HookControl.Instance.Start();
	}

	public override void dispose()
	{
		// Sends the settings when the panel closes; while hooking runs, pick-up is also switched
		// on in the controller.
		HookUtil.SendHookingData();
		if(GlobalVar.hooking)
			HookControl.Instance.IsCanPickUp = true;
	}	
}
