/*
 * Shows the end-of-match result window: two decorated boards, win and lose images placed by
 * PeakVSData.combatResultData.is_winner, a member result cell per side, a tip label and an OK
 * button with a countdown. initUI reads combatResultData, so it must be set before the window
 * starts. Two timers run: check polls PeakVSData.result twice a second until a final outcome
 * arrives, and countDown closes the window when the count runs out. destroy releases the atlas and
 * clears both shared PeakVSData fields.
 */
using System;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVsResultWindow : Window {
	/// <summary>
	/// Seconds shown on the OK button before the window closes itself.
	/// </summary>
	int left = 5;
	
	PeakMemberResultCell cell1;
	PeakMemberResultCell cell2;
	Button btnOK;
	UILabel lblTips;

	protected override void OnStart ()
	{
		initUI();
	}

	void initUI(){
		setSize(890, 433);
		dragPanel.depth = -1;
		setBGStyle("cellbg1");

		UISprite sprite = UICreate.createUISprite(content, "defaultBoard1", 445, -178);
		sprite.SetDimensions(858, 340);

		UISprite decorate = UICreate.createUISprite(sprite.gameObject, "flowerDecorate0", 0, 0);
		decorate.SetDimensions(84, 46);
		decorate.transform.localScale = new Vector2(-1, 1);
		decorate.transform.localEulerAngles = new Vector3(0, 0, -140);
		decorate.depth = sprite.depth;
		// Corner decorations are placed from half sizes. For the 858x340 board and an 84x46
		// flower, x = 429 - 42 + 6 = 393 and y = -170 + 23 - 6 = -153, the bottom-right corner;
		// the next one is mirrored to the bottom-left.
		decorate.transform.localPosition = new Vector2(sprite.width / 2 - decorate.width / 2 + 6,  sprite.height / -2 + decorate.height / 2 - 6);
		
		decorate = UICreate.createUISprite(sprite.gameObject, "flowerDecorate0", 0, 0);
		decorate.SetDimensions(84, 46);
		decorate.transform.localEulerAngles = new Vector3(0, 0, 140);
		decorate.depth = sprite.depth;
		decorate.transform.localPosition = new Vector2(sprite.width / -2 + decorate.width / 2 - 6,  sprite.height / -2 + decorate.height / 2 - 6);

		decorate = UICreate.createUISprite(sprite.gameObject, "flowerDecorate1", 0, 0);
		decorate.SetDimensions(32, 25);
		decorate.depth = sprite.depth;
		decorate.transform.localPosition = new Vector2(sprite.width / 2 - decorate.width / 2,  sprite.height / -2 + decorate.height / 2);
		
		decorate = UICreate.createUISprite(sprite.gameObject, "flowerDecorate1", 0, 0);
		decorate.SetDimensions(32, 25);
		decorate.transform.localScale = new Vector2(-1, -1);
		decorate.depth = sprite.depth;
		decorate.transform.localPosition = new Vector2(sprite.width / -2 + decorate.width / 2,  sprite.height / 2 - decorate.height / 2);

		sprite = UICreate.createUISprite(content, "defaultBaseboard2", 193, -144);
		sprite.SetDimensions(335, 235);

		UISprite npc = UICreate.createUISprite(sprite.gameObject, "flowerDragon", 0, 0);
		npc.SetDimensions(213, 251);
		npc.transform.localScale = new Vector2(-1, 1);
		npc.depth = sprite.depth + 1;
		npc.transform.localPosition = new Vector2(sprite.width / -2 + npc.width / 2, sprite.height / -2 + npc.height / 2);
		
		sprite = UICreate.createUISprite(content, "defaultBaseboard2", 697, -144);
		sprite.SetDimensions(335, 235);
		
		npc = UICreate.createUISprite(sprite.gameObject, "flowerDragon", 0, 0);
		npc.SetDimensions(213, 251);
		npc.transform.localScale = new Vector2(1, 1);
		npc.depth = sprite.depth + 1;
		npc.transform.localPosition = new Vector2(sprite.width / 2 - npc.width / 2, sprite.height / -2 + npc.height / 2);
	
		UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 444, 14);
		UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "result_2", "uiatlas"), 444, 16);
		bg.depth = 2;
		bg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "opponent", "uiatlas"), 444, -147);
		bg.depth = 1;

		UISprite cutoffRule = UICreate.createUISprite(content.gameObject, "cutoffRule", 199, -140);
		cutoffRule.SetDimensions(316, 2);
		cutoffRule.depth = 2;
		cutoffRule = UICreate.createUISprite(content.gameObject, "cutoffRule", 696, -140);
		cutoffRule.SetDimensions(316, 2);
		cutoffRule.depth = 2;

		lblTips = UICreate.createNormalLabel(content, "", 0, 0, 500, 30, 24);
		lblTips.pivot = UIWidget.Pivot.Center;
		lblTips.transform.localPosition = new Vector3(440, -279, 0);

		btnOK = UICreate.createButton(content, String.Format("确定({0}s)", left), 443, -317, 120, 50, 22);
		btnOK.setDepth(1);
		btnOK.onClick = onClose;

		// The left image is win_2 only when is_winner is 1, and the right image takes the other
		// one, so each side shows one of win and lose; the cells below follow the same split.
		bg = UICreate.createUIAtlasSimpleBg(content.gameObject, UrlManager.ModuleAtlasPath("peakVS", PeakVSData.combatResultData.is_winner == 1 ? "win_2" : "lose_2", "uiatlas"), 195, -84);
		bg.depth = 2;
		bg = UICreate.createUIAtlasSimpleBg(content.gameObject, UrlManager.ModuleAtlasPath("peakVS", PeakVSData.combatResultData.is_winner != 1 ? "win_2" : "lose_2", "uiatlas"), 705, -84);
		bg.depth = 2;

		GameObject cellContainer = UICreate.createGameObject(content, 0, 0);
		// The cells sit in their own panel three depth levels above the parent so they draw over
		// the boards.
		UIPanel panel = cellContainer.AddComponent<UIPanel>();
		panel.depth = this.getParentDepth() + 3;
		cell1 = UICreate.create<PeakMemberResultCell>(cellContainer, 93, -196);
		cell1.isWin = PeakVSData.combatResultData.is_winner == 1;
		cell2 = UICreate.create<PeakMemberResultCell>(cellContainer, 598, -196);
		cell2.isWin = !(PeakVSData.combatResultData.is_winner == 1);

		InvokeRepeating("check", 0.5f, 0.5f);
		InvokeRepeating("countDown", 1, 1);
	}

	void check()
	{
		// Results 1 and 2 each set a final message and stop polling; any other value keeps the
		// poll running.
		if (PeakVSData.result == 1) {
			lblTips.text = "恭喜您，您的战队成功进入晋级赛 16 强";
			lblTips.color = Color.green;
			CancelInvoke("check");
		}
		if (PeakVSData.result == 2) {
			lblTips.text = "很遗憾，您的战队己输3场，被淘汰";
			lblTips.color = Color.red;
			CancelInvoke("check");
		}
	}

	void countDown(){
		// The countdown pauses while the loading screen is shown. Starting from 5, the button
		// shows 5, 4, 3, 2, 1, 0, and the window is destroyed on the tick that shows 0.
		if(LoadingScreen.isShow) return;
		btnOK.setText(String.Format("确 定{0}s", left));
		if(left <= 0) destroy();
		left -= 1;
	}

	public override void destroy ()
	{
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("peakVS", "uiatlas"));
		base.destroy ();
		// Reset after base.destroy so a later result window starts with no outcome and needs fresh
		// combat data.
		PeakVSData.result = 0;
		PeakVSData.combatResultData = null;
	}
}
