/*
 * Builds the faction war tab shown inside the main panel's tabbed pane. init builds the layout
 * once: a titled background board, a button that opens the hegemony ranking window, and a
 * description taken from the "faction" config. It then sends the sGetFactionFightingState and
 * rHideFactionMenu notifications. clean clears the board and returns the label and button to
 * UIPool.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class FactionWar:AssemblyCSharp.FactionBasePanel
{
	private UILabel hegeDesc;
	private Button hegemonyRankBtn;
	/// <summary>
	/// Holds a single board. clean loops over exactly this one element.
	/// </summary>
	private FactionWar.FactionBg[] bg;
	
	protected override void createChildren()
	{
		base.createChildren();
	}
	
	private void initUI()
	{
		// isInitOver stops the layout from being built again on later init calls.
		if (this.isInitOver)
		{
			return;
		}
		this.isInitOver = true;
		this.bg = new FactionWar.FactionBg[1];
		this.bg[0] = new FactionWar.FactionBg(base.gameObject,LanUtil.getValue(100755),341,-122,104,180);
		if (this.hegemonyRankBtn == null)
		{
			this.hegemonyRankBtn = UICreate.createButton(base.gameObject,"button",0,0,125,54,19);
			this.hegemonyRankBtn.setText(LanUtil.getValue("104817"));
			this.hegemonyRankBtn.name = "hegemonyRankBtn";
			this.hegemonyRankBtn.setSize(100,50);
			this.hegemonyRankBtn.setLocation(589,-227,-10);
			this.hegemonyRankBtn.onClick = new UIEventListener.VoidDelegate(this.onHegemonyRankBtnClick);
			this.hegemonyRankBtn.effectStyle(UILabel.Effect.None,new Color(0.3764706f,0.1411765f,0f, 1f));
			this.hegemonyRankBtn.setDepth(3);
		}
		if (this.hegeDesc == null)
		{
			this.hegeDesc = UICreate.createLabel(base.gameObject,"",66,-240,100,30,20);
			this.hegeDesc.name = "hegeDesc";
			this.hegeDesc.pivot = UIWidget.Pivot.TopLeft;
			this.hegeDesc.multiLine = true;
			// Text wraps at 450 pixels, and ClampContent with maxLineCount 7 cuts off anything
			// beyond seven lines.
			this.hegeDesc.lineWidth = 450;
			this.hegeDesc.maxLineCount = 7;
			this.hegeDesc.overflowMethod = UILabel.Overflow.ClampContent;
			this.hegeDesc.SetDimensions(510,156);
			this.hegeDesc.depth = NGUITools.CalculateNextDepth(base.gameObject);
			this.hegeDesc.transform.localPosition = new Vector3(16,-69,0);
			this.hegeDesc.spacingY = 5;
			this.hegeDesc.effectStyle = UILabel.Effect.None;
		}
		// The description comes from the factionHegeDesc key of the "faction" mini JSON config.
		this.hegeDesc.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("faction"),"factionHegeDesc");
	}
	
	private void onHegemonyRankBtnClick(GameObject go)
	{
		FactionHegemontRankWindow.getInstance().show();
	}
	
	public override void init()
	{
		this.initUI();
		// The fighting state is requested only after the widgets exist. The faction menu is hidden
		// whenever this tab opens.
		AppFacade.getInstance().SendNotification("sGetFactionFightingState");
		AppFacade.getInstance().SendNotification("rHideFactionMenu");
	}
	
	public override void dispose()
	{
	}
	
	public bool isCreated()
	{
		return true;
	}
	
	public override string getTitle()
	{
		return LanUtil.getValue("100627");
	}
	
	public override string getEnglishTitle()
	{
		return "FactionWar";
	}
	
	public override void clean()
	{
		if (this.bg != null)
		{
			for (int i = 0; i < 1; i++)
			{
				this.bg[i].Clean();
				this.bg[i] = null;
			}
			this.bg = null;
		}
		UIPool.retrunUILabel(hegeDesc);
		UIPool.retrunButton(hegemonyRankBtn);
	}
	
	
	/// <summary>
	/// A framed board of 659x210 with a sliced title strip and an outlined title label, both
	/// children of the board sprite.
	/// </summary>
	private class FactionBg
	{
		private UISprite bg;
		private UILabel title;
		private UISprite[] trinketry;
		
		public FactionBg(GameObject parent,string titleName,int x,int y,int labelY = 90,int kuangHeight = 160)
		{
			this.bg = UICreate.createUISprite(parent,"defaultBoard7",329,-157);
			this.bg.SetDimensions(659,210);
			this.bg.depth = NGUITools.CalculateNextDepth(parent);
			this.title = UICreate.createLabel(bg.gameObject,titleName,0,128,100,30,20);
			this.title.pivot = UIWidget.Pivot.Center;
			this.title.transform.localPosition = new Vector2(0,128);
			this.title.depth = 3;
			this.title.effectColor = new Color32(147, 45, 205, 255);
			this.title.effectStyle = UILabel.Effect.Outline;
			trinketry = new UISprite[1];
			this.trinketry[0] = UICreate.createUISprite(bg.gameObject,"titleBg6",0,127);
			this.trinketry[0].depth = 1;
			this.trinketry[0].SetDimensions(656,34);
			this.trinketry[0].type = UISprite.Type.Sliced;
		}
		
		/// <summary>
		/// Only drops the references. The sprites themselves are neither destroyed nor returned to
		/// a pool here.
		/// </summary>
		public void Clean()
		{
			this.bg = null;
			if (this.trinketry != null)
			{
				this.trinketry = null;
			}
		}
	}
}
