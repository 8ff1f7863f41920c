/*
 * Shows a married couple's keepsake: its upgrade level, the couple's intimacy, their title and the
 * material and copper the next upgrade needs. init starts a coroutine that loads the "wedding"
 * atlas. When the atlas arrives, the panel builds the full keepsake layout if MarryUtil.isMarried
 * is set, or a single instruction label otherwise. SetData always stores the latest Proto50101407
 * but only updates widgets once IsCreated is true; CreateUI replays any stored data after
 * building, so data that arrives early is not lost. Button clicks send AppFacade notifications
 * instead of changing state here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

//结缘信物
public class MarriageKeepsakePanel : MonoBehaviour, ITabbed
{
	/// <summary>
	/// Latest payload passed to SetData. The partner and mend click handlers read it as well, so it
	/// is kept even before the widgets exist.
	/// </summary>
	private Proto50101407 data = null;
	/// <summary>
	/// Set only at the end of CreateUI. SetData checks it before touching any widget, and init
	/// checks it before starting another atlas load.
	/// </summary>
	private bool IsCreated = false;
	/// <summary>
	/// Holds the wedding atlas from LoadAtlasSuccess. Sprites created with this argument (intimacy,
	/// hearts, heart background) draw from it, so it must be set before CreateUI runs.
	/// </summary>
	private UIAtlas uiAtlas = null;
	private UISprite bg1 = null;
	private UISprite bg2 = null;
	private UILabel xijielianliLabel = null;
	private UISprite leftSprite = null;
	private UISprite rightSprite = null;
	private UISprite intimacyImage = null;
	private UILabel intimacyLabel = null;
	private UIAtlasSimpleBg currentNameSprite = null;
	private UISprite currentSprite = null;
	private UISprite nextSprite = null;
	private UILabel nonLabel = null;
	private UILabel currentNameLabel = null;
	private UIAtlasSimpleBg canObtainNameSprite = null;
	private UILabel canObtainNameLabel = null;
	private Button divorceButton = null;
	private Button mendMarriageButton = null;
	private Button upgradeMarriageKeepsakeButton = null;
	private Button obtainIngredientButton = null;
	/// <summary>
	/// Used only for the first button caption; SetData replaces that caption with the server's
	/// left_script_times.
	/// </summary>
	private int obtainIngredientTimes = 1;
	private UISprite sweetHeartBigBg = null;
	private ToolImage keepsakeSprite = null;
	private UILabel keepsakeNameLabel = null;
	/// <summary>
	/// Ten fill sprites, one per keepsake level; index i lights up when the level exceeds i.
	/// </summary>
	private List<UISprite> sweetHeartList = null;
	/// <summary>
	/// Heart centres in panel space, one for each of the ten hearts in order; the creation loop
	/// reads indices 0 to 9, so it needs at least ten entries.
	/// </summary>
	private List<Vector2> sweetHeartPositionList = null;
	private ProgressBar progressBar = null;
	private UILabel consumeProp = null;
	private MoneyLabel moneyLabel = null;
	/// <summary>
	/// Passed to createMoneyLabel; nothing in this class changes it from 0.
	/// </summary>
	private int moneyType = 0;
	/// <summary>
	/// Item info for the upgrade material, filled by SetData; while it is null, clicking the
	/// consume label does nothing.
	/// </summary>
	private ToolVO toolVo = null;
	private UILabel keepsakelevellbl = null;

	private void Start()
	{
		// A fixed object name lets other code find the panel by name regardless of the prefab it
		// came from.
		gameObject.name = "MarriageKeepsakePanel";
		transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Each widget with a null check is created once, so calling this again does not stack those
	/// widgets; bg3 and bg4 have no such check and are added on every call.
	/// </summary>
	protected void CreateUI()
	{
		#region 初始化界面参数

		if (bg1 == null)
		{
			bg1 = UICreate.createUISprite(gameObject, "defaultBaseboard9", 204, -222, null);
			bg1.SetDimensions(402, 414);
			bg1.name = "bg1";
			bg1.depth = 2;
		}

		if (bg2 == null)
		{
			bg2 = UICreate.createUISprite(gameObject, "defaultBaseboard6", 665, -195, null);
			bg2.name = "bg2";

			bg2.SetDimensions(504, 360);
			bg2.depth = 1;
		}

		if (xijielianliLabel == null)
		{
			xijielianliLabel = UICreate.createLabel(gameObject, "", 14, -45, 100, 30, 20);
			xijielianliLabel.name = "xijielianliLabel";
			xijielianliLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			xijielianliLabel.alignment = NGUIText.Alignment.Center;
			xijielianliLabel.SetDimensions(380, 24);
			xijielianliLabel.depth = 1;
		}

		if (leftSprite == null)
		{
			leftSprite = UICreate.createUISprite(gameObject, "u0_f", 82, -107, null);
			leftSprite.depth = 1;
			leftSprite.gameObject.name = "leftSprite";
			leftSprite.SetDimensions(80, 80);
			// Hidden until SetData sets a career-based sprite, so a placeholder portrait is never
			// shown.
			leftSprite.gameObject.SetActive(false);
			var collider = leftSprite.gameObject.AddComponent<BoxCollider>();
			collider.size = new Vector3(80, 80);
			UIEventListener.Get(leftSprite.gameObject).onClick = (g) =>
			{
				// The left portrait is the local player, so it opens the info view for the
				// player's own role id with lookType 2.
				OtherPlayerData.currentWantLookRoleID = PlayerData.getInstance().data.roleId;
				OtherPlayerData.lookType = 2;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo"));
			};
		}

		if (rightSprite == null)
		{
			rightSprite = UICreate.createUISprite(gameObject, "u0_f", 306, -107, null);
			rightSprite.depth = 1;
			rightSprite.gameObject.name = "rightSprite";
			rightSprite.SetDimensions(80, 80);
			rightSprite.gameObject.SetActive(false);
			var collider = rightSprite.gameObject.AddComponent<BoxCollider>();
			collider.size = new Vector3(80, 80);
			UIEventListener.Get(rightSprite.gameObject).onClick = (g) =>
			{
				// The partner id exists only in the payload, so a click before any SetData does
				// nothing.
				if (data == null) return;
				OtherPlayerData.currentWantLookRoleID = data.partner_id;
				OtherPlayerData.lookType = 2;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo"));
			};
		}

		if (intimacyImage == null)
		{
			intimacyImage = UICreate.createUISprite(gameObject, "red", 198, -107, null, uiAtlas);
			intimacyImage.name = "intimacyImage";
			intimacyImage.depth = 1;
			var collider = intimacyImage.gameObject.AddComponent<BoxCollider>();
			collider.size = new Vector3(80, 80);
			UIEventListener.Get(intimacyImage.gameObject).onClick = (g) =>
			{
				// The flower window is given the partner through the static
				// MarryUtil.selectedUserId, which is assigned before the open notification is
				// sent.
				MarryUtil.selectedUserId = data.partner_id;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("chooseFlowerWindow"));
			};
		}

		if (intimacyLabel == null)
		{
			intimacyLabel = UICreate.createLabel(gameObject, "0", 167, -109, 100, 30, 20);
			intimacyLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			intimacyLabel.alignment = NGUIText.Alignment.Center;
			intimacyLabel.SetDimensions(60, 18);
			intimacyLabel.name = "intimacyLabel";
			intimacyLabel.depth = 1;
		}

		UISprite bg3 = UICreate.createUISprite(gameObject, "defaultBaseboard5", 204, -202, null);
		bg3.SetDimensions(372, 100);
		bg3.depth = 1;

		if (currentSprite == null)
		{
			currentSprite = UICreate.createUISprite(gameObject, "1000050", 185, -211, null);
			currentSprite.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
			currentSprite.depth = 2;
		}

		if (nextSprite == null)
		{
			nextSprite = UICreate.createUISprite(gameObject, "1000050", 185, -317, null);
			nextSprite.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
			nextSprite.depth = 2;
		}

		if (nonLabel == null)
		{
			nonLabel = UICreate.createLabel(gameObject, LanUtil.getValue(110384), 165, -210, 100, 30, 20);
			nonLabel.fontSize = 24;
			nonLabel.name = "nonLabel";
			nonLabel.gameObject.SetActive(false);
			nonLabel.depth = 1;
		}

		if (currentNameLabel == null)
		{
			currentNameLabel = UICreate.createNormalLabel(gameObject, LanUtil.getValue(110385), 50, -163, 100, 30, 20);
			currentNameLabel.SetDimensions(265, 18);
			currentNameLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			currentNameLabel.alignment = NGUIText.Alignment.Center;
			currentNameLabel.name = "currentName";
			currentNameLabel.depth = 1;
		}

		UISprite bg4 = UICreate.createUISprite(gameObject, "defaultBaseboard5", 204, -310, null);
		bg4.SetDimensions(372, 100);
		bg4.depth = 1;

		if (canObtainNameLabel == null)
		{
			canObtainNameLabel = UICreate.createNormalLabel(gameObject, "", 50, -273, 100, 30, 20);
			canObtainNameLabel.SetDimensions(270, 18);
			canObtainNameLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			canObtainNameLabel.alignment = NGUIText.Alignment.Center;
			canObtainNameLabel.name = "ObtainName";
			canObtainNameLabel.depth = 1;
		}

		if (divorceButton == null)
		{
			divorceButton = UICreate.createButton(gameObject, LanUtil.getValue(110386), 84, -393, 125, 54, 22);
			divorceButton.FontSize = 20;
			divorceButton.setSize(105, 48);
			divorceButton.name = "divorceButton";
			divorceButton.onClick = OnDivorceButton;
			divorceButton.setDepth(1);
		}

		if (mendMarriageButton == null)
		{
			mendMarriageButton = UICreate.createButton(gameObject, LanUtil.getValue(110387), 310, -393, 125, 54, 22);
			mendMarriageButton.FontSize = 20;
			mendMarriageButton.setSize(105, 48);
			mendMarriageButton.onClick = OnMendMarriageButton;
			mendMarriageButton.setDepth(1);
		}

		if (upgradeMarriageKeepsakeButton == null)
		{
			upgradeMarriageKeepsakeButton = UICreate.createButton(gameObject, LanUtil.getValue(110388), 527, -406, 125, 54, 22);
			upgradeMarriageKeepsakeButton.setSize(105, 48);
			upgradeMarriageKeepsakeButton.FontSize = 20;
			upgradeMarriageKeepsakeButton.name = "upgradeMarriageKeepsakeButton";
			upgradeMarriageKeepsakeButton.onClick = OnUpgradeKeepsakeButton;
			upgradeMarriageKeepsakeButton.setDepth(1);
		}

		if (obtainIngredientButton == null)
		{
			// Caption is localized text 110389 followed by a count; for example, with the initial
			// 1, the text is shown with "1" appended.
			obtainIngredientButton = UICreate.createButton(gameObject, LanUtil.getValue(110389) + obtainIngredientTimes.ToString(), 799, -406, 125, 54, 22);
			obtainIngredientButton.setSize(105, 50);
			obtainIngredientButton.FontSize = 18;
			obtainIngredientButton.name = "obtainIngredientButton";
			obtainIngredientButton.onClick = OnObtainIngredientButton;
			obtainIngredientButton.setDepth(1);
		}

		if (sweetHeartBigBg == null)
		{
			sweetHeartBigBg = UICreate.createUISprite(gameObject, "foreground", 649, -168, null, uiAtlas);
			sweetHeartBigBg.name = "sweetHeartBig";
			sweetHeartBigBg.depth = 2;
		}

		if (keepsakeSprite == null)
		{
			// Created at the origin, then placed by setLocation; image depth 4 keeps it above the
			// heart background at depth 2.
			keepsakeSprite = UICreate.create<ToolImage>(gameObject, 0, 0, 0);
			keepsakeSprite.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			keepsakeSprite.name = "keepsakeSprite";
			keepsakeSprite.showBind = true;
			keepsakeSprite.showItemCount = false;
			keepsakeSprite.cellType = 12;
			keepsakeSprite.setLocation(656, -198, 0);
			keepsakeSprite.setPackImageDepth(4);
		}

		if (keepsakelevellbl == null)
		{
			// Depth 6 draws the "+level" text above the keepsake image.
			keepsakelevellbl = UICreate.createLabel(gameObject, "", 643, -215, 100, 30, 20);
			keepsakelevellbl.SetDimensions(30, 18);
			keepsakelevellbl.depth = 6;
			keepsakelevellbl.overflowMethod = UILabel.Overflow.ShrinkContent;
			keepsakelevellbl.alignment = NGUIText.Alignment.Center;
			keepsakelevellbl.name = "keepsakelevellbl";
		}

		if (keepsakeNameLabel == null)
		{
			keepsakeNameLabel = UICreate.createLabel(gameObject, LanUtil.getValue(110390), 605, -145, 100, 30, 20);
			keepsakeNameLabel.SetDimensions(100, 18);
			keepsakeNameLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			keepsakeNameLabel.alignment = NGUIText.Alignment.Center;
			keepsakeNameLabel.name = "keepsakeNameLabel";
			keepsakeNameLabel.depth = 2;
		}

		// The Vector3 values are stored as Vector2, so only x and y are kept.
		if (sweetHeartPositionList == null)
		{
			sweetHeartPositionList = new List<Vector2>();
			Vector3 vec;
			vec = new Vector3(653, -100f);
			sweetHeartPositionList.Add(vec);

			vec = new Vector3(729, -56f);
			sweetHeartPositionList.Add(vec);

			vec = new Vector3(806, -100f);
			sweetHeartPositionList.Add(vec);

			vec = new Vector3(797, -177f);
			sweetHeartPositionList.Add(vec);

			vec = new Vector3(726, -232f);
			sweetHeartPositionList.Add(vec);

			vec = new Vector3(652, -278f);
			sweetHeartPositionList.Add(vec);

			vec = new Vector3(578, -228f);
			sweetHeartPositionList.Add(vec);

			vec = new Vector3(503, -178f);
			sweetHeartPositionList.Add(vec);

			vec = new Vector3(491, -98f);
			sweetHeartPositionList.Add(vec);

			vec = new Vector3(563, -55f);
			sweetHeartPositionList.Add(vec);
		}

		if (sweetHeartList == null)
		{
			sweetHeartList = new List<UISprite>();
			// Each heart is a child object holding a background at depth 2 and a pink fill at
			// depth 3 on top. The fill is vertical and starts at 0, so every heart starts empty.
			for (int i = 0; i < 10; i++)
			{
				GameObject sweetHeartGameObject = UICreate.createGameObject(gameObject, sweetHeartPositionList[i].x, sweetHeartPositionList[i].y, 0);
				sweetHeartGameObject.name = "sweetheart" + i.ToString();
				UISprite sweetHeartBg = UICreate.createUISprite(sweetHeartGameObject, "background", 0, 0, null, uiAtlas);
				sweetHeartBg.depth = 2;
				UISprite sweetHeart = UICreate.createUISprite(sweetHeartGameObject, "pink", 0, 0, null, uiAtlas);
				sweetHeart.depth = 3;
				sweetHeart.type = UISprite.Type.Filled;
				sweetHeart.fillDirection = UISprite.FillDirection.Vertical;
				sweetHeart.fillAmount = 0;
				sweetHeartList.Add(sweetHeart);
			}
		}

		if (progressBar == null)
		{
			progressBar = UICreate.createProgressBar(gameObject);
			progressBar.name = "progressbar";
			progressBar.setSize(450, 25);
			progressBar.setLocation(442, -319f);
			progressBar.styleName = "ProgressBarGreen";
			// Maximum 100 matches the "/100" text SetData writes, so keepsake_progress is shown
			// out of 100.
			progressBar.setMax(100);
			progressBar.setValue(0);
			progressBar.setText("0/100");
			progressBar.setDepth(1);
		}

		if (consumeProp == null)
		{
			consumeProp = UICreate.createLabel(gameObject, LanUtil.getValue(110391), 484, -350, 100, 30, 20);
			consumeProp.SetDimensions(180, 18);
			// The label is left aligned, so the 90-wide collider centred at x 90 covers x 45 to
			// 135 of the text, not its full 180 width.
			var collider = consumeProp.gameObject.AddComponent<BoxCollider>();
			collider.size = new Vector3(90, 18, 0);
			collider.center = new Vector3(90, 0, 0);
			consumeProp.gameObject.AddComponent<UIEventListener>().onClick = OnConsumePropTextClick;
			consumeProp.overflowMethod = UILabel.Overflow.ShrinkContent;
			consumeProp.alignment = NGUIText.Alignment.Left;
			consumeProp.name = "consumeProp";
			consumeProp.depth = 2;
		}

		if (moneyLabel == null)
		{
			moneyLabel = UICreate.createMoneyLabel(gameObject, moneyType, 699, -348, -0.01f);
			moneyLabel.name = "moneylabel";
			moneyLabel.setDepth(1);
		}

		#endregion

        // Requests keepsake info by notification, then marks the UI as built. If SetData stored a
        // payload before the widgets existed, it is applied now.
        AppFacade.getInstance().SendNotification("sJieYuanInfo");
		IsCreated = true;
		if (data != null)
			SetData(data);
	}
	
	/// <summary>
	/// Layout for the unmarried case: one large background and an instruction label that HreflLabel
	/// makes clickable.
	/// </summary>
	private void initAnotherUI()
	{
		UISprite bg = UICreate.createUISprite(gameObject, "defaultBaseboard9", 461, -221, null);
		bg.SetDimensions(902, 406);
		bg.depth = 2;

        UILabel hreflbl = UICreate.createLabel(gameObject, LanUtil.getValue(107918), 73, -149, 100, 30, 20);
        hreflbl.effectStyle = UILabel.Effect.None;
        hreflbl.spacingY = 10;
        hreflbl.fontSize = 24;
        hreflbl.name = "instruction";
        hreflbl.depth = 1;
        BoxCollider hrefcollider = hreflbl.gameObject.AddComponent<BoxCollider>();
        // The collider matches the label's size and is shifted right by half its width, so it
        // spans from the label's x origin to its right edge.
        hrefcollider.size = new Vector3(hreflbl.width, hreflbl.height);
        hrefcollider.center = new Vector3(hreflbl.width / 2f, 0);
        hreflbl.gameObject.AddComponent<HreflLabel>();
	}

	private IEnumerator LoadAtlas()
	{
		// Any "?" is stripped from the atlas path before loading, and LoadAtlasSuccess is the
		// completion callback.
		LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("wedding", "", "uiatlas").Replace("?", ""), LoadAtlasSuccess);
		yield return null;
	}

	private void LoadAtlasSuccess(LoadParam param)
    {
        // The atlas is stored before either layout is built because both creation paths read
        // uiAtlas.
        uiAtlas = param.uiatlas;
		if (MarryUtil.isMarried)
			CreateUI();
		else
			initAnotherUI();
	}

	private void OnUpgradeKeepsakeButton(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sUpgradeKeepsake");
	}

	private void OnObtainIngredientButton(GameObject go)
	{
		// When no attempts remain, an alert is shown and no request is sent.
		if (data.left_script_times == 0)
		{
			OperateAlert.getInstance().show(LanUtil.getValue(108207));
			return;
		}
		AppFacade.getInstance().SendNotification("sExchallengeFuben", new List<int>() { 21201, 0, 1 });
	}

	private void OnDivorceButton(GameObject go)
	{
		// The alert is configured through static MyAlert fields before showWindow. ConfirmDivorce
		// runs only if the player confirms.
		MyAlert.align = NGUIText.Alignment.Left;
		MyAlert.cancelEnable = true;
		MyAlert.txtHeight = 150;
		MyAlert.txtYOffset = 10;
		MyAlert.spaceY = 15;
		MyAlert.cancelEnable = true;
		MyAlert.getInstance().showWindow(LanUtil.getValue(107912), ConfirmDivorce, "", null, 0, true);
	}

	/// <summary>
	/// Sends the divorce request, then opens GodsentMarriageWindow with arguments 0 and 2.
	/// </summary>
	private void ConfirmDivorce()
    {
        int packCopper = PlayerData.getInstance().data.moneyData.copper + PlayerData.getInstance().data.moneyData.bind_coppper;
		AppFacade.getInstance().SendNotification("sDivorce");
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("GodsentMarriageWindow", 0, 2));
	}

	private void OnMendMarriageButton(GameObject go)
	{
		// The static flag is set before the open notification, and the window is opened with
		// arguments 0 and 1.
		GodsentMarriageWindow.isMendMarry = true;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("GodsentMarriageWindow", 0, 1));
	}

	private void OnConsumePropTextClick(GameObject go)
	{
		if(toolVo == null) return;
		AudioUtil.playClickBtnSound();
		ItemDetailUtil.openDetail(12, toolVo);
	}

	/// <summary>
	/// d is cast with as, so a non-Proto50101407 argument becomes null. keepsakeId is copied to
	/// MarryUtil before the IsCreated check, so it stays current even while the panel is unbuilt.
	/// </summary>
	public void SetData(System.Object d)
	{
		data = d as Proto50101407;

		MarryUtil.keepsakeId = data.keepsake_id;

		if (!IsCreated)
			return;
		Dictionary<string, object> jsonCup = ConfigManager.getInstance().getMiniJson("marryconsumetool") as Dictionary<string, object>;
		// Config rows are keyed by the next level, capped at 10. For example, level 3 reads key
		// "4" for item id, count and copper, and level 10 reads "10".
		string keyValue = (data.keepsake_level == 10 ? 10 : data.keepsake_level + 1).ToString();
		string itemId = JsonUtil.getString(jsonCup, keyValue + ".id");
		int needNumber = JsonUtil.getInt(jsonCup, keyValue + ".num");
		int needCopper = JsonUtil.getInt(jsonCup, keyValue + ".copper");
        int packCopper = PlayerData.getInstance().data.moneyData.copper + PlayerData.getInstance().data.moneyData.bind_coppper;
		long keepsakeProcess = data.keepsake_progress;
		//结缘信物属性
		Dictionary<string, object> jsonKeepsake = ConfigManager.getInstance().getMiniJson("keepsakeproperties") as Dictionary<string, object>;
		// Stats come from the keepsake's own entry, then the same level key; for example, keepsake
		// id X at level 3 reads "4.defence" inside X's block.
		Dictionary<string, object> jsonItem = JsonUtil.getMiniObject(jsonKeepsake, data.keepsake_id.ToString()) as Dictionary<string, object>;
		string defense = JsonUtil.getString(jsonItem, keyValue + ".defence");
		string tenacity = JsonUtil.getString(jsonItem, keyValue + ".tenacity");
		string dodge = JsonUtil.getString(jsonItem, keyValue + ".dodge");
		// vo describes the keepsake itself for the image and name; toolVo describes the upgrade
		// material shown in consumeProp.
		ToolVO vo = MoreUtil.PackVo(data.keepsake_id.ToString()) as ToolVO;
		PackInfoVO packInfoVo = PackListUtil.getInstance().getDragInfoVO(itemId);
		toolVo = MoreUtil.PackVo(itemId) as ToolVO;
		KeepsakeVO keepsakeVo = new KeepsakeVO(defense, tenacity, dodge, vo);
		keepsakeSprite.Value = keepsakeVo;
		keepsakeNameLabel.text = vo.name;
		keepsakelevellbl.text = "+" + data.keepsake_level.ToString();
		intimacyLabel.text = data.intimacy.ToString();
		//剩余采集次数
		obtainIngredientButton.setText(LanUtil.getValue(110389) + data.left_script_times);
		// A positive label_id is also a sprite name in the atlas, so the current title image is
		// shown; otherwise the "none" text replaces it.
		if (data.label_id > 0)
		{
			currentSprite.gameObject.SetActive(true);
			nonLabel.gameObject.SetActive(false);
			currentSprite.spriteName = data.label_id.ToString();
			currentSprite.MakePixelPerfect();
		}
		else
		{
			currentSprite.gameObject.SetActive(false);
			nonLabel.gameObject.SetActive(true);
		}

		Dictionary<string, object> jsonTitle = ConfigManager.getInstance().getMiniJson("marryconsumetool") as Dictionary<string, object>;
		List<object> title = JsonUtil.getMiniObject(jsonTitle, "titles") as List<object>;
		// Position of the current title in the "titles" list. If it is last, the maximum text is
		// shown and the next-title sprite is hidden; otherwise entry index+1 and its "intimacy.N"
		// threshold are shown. A label_id not in the list gives -1, so the first title and
		// "intimacy.0" are shown.
		int index = title.IndexOf(data.label_id.ToString());
		if (index == title.Count - 1)
		{
			canObtainNameLabel.text = LanUtil.getValue(110392);
			canObtainNameLabel.fontSize = 24;
			canObtainNameLabel.transform.localPosition = new Vector3(50, -300, 0);
			nextSprite.gameObject.SetActive(false);
		}
		else
		{
			nextSprite.spriteName = title[index + 1] + "";
			canObtainNameLabel.text = string.Format(LanUtil.getValue(110393), JsonUtil.getMiniObject(jsonTitle, "intimacy." + (index + 1)));
		}

        // Capped at 10 to match the ten hearts; for example, level 3 sets hearts 0, 1 and 2 to
        // full.
        int keepsakeLevel = data.keepsake_level > 10 ? 10 : data.keepsake_level;
		for (int i = 0; i < keepsakeLevel; i++)
		{
			if (i < keepsakeLevel)
			{
				sweetHeartList[i].fillAmount = 1;
			}
			else
			{
				sweetHeartList[i].fillAmount = (float)data.keepsake_progress / 100;
			}
		}
		// Zero or positive intimacy uses the red sprite; negative uses green.
		if (data.intimacy >= 0)
		{
			intimacyImage.spriteName = "red";
		}
		else
		{
			intimacyImage.spriteName = "green";
		}
		// Portrait sprites follow "u{career-1}_f"; career 1 gives "u0_f", the placeholder used at
		// creation.
		leftSprite.spriteName = "u" + (PlayerData.getInstance().data.career - 1) + "_f";
		rightSprite.spriteName = "u" + (data.partner_career - 1) + "_f";
		leftSprite.gameObject.SetActive(true);
		rightSprite.gameObject.SetActive(true);
		xijielianliLabel.text = string.Format(LanUtil.getValue(107905), TimeTransform.transSeconds9(data.wedding_tick), data.partner_name);
		// Mending is allowed only while left_day_times is above zero.
		if (data.left_day_times > 0)
			mendMarriageButton.enable = true;
		else
			mendMarriageButton.enable = false;
        if (keepsakeLevel < 10)
		{
			// Shown as "need/have", red when short; for example, needing 5 with 3 in the pack
			// shows "5/3" in red.
			if (needNumber > packInfoVo.counts)
			{
				consumeProp.text = string.Format(LanUtil.getValue(107914), toolVo.name) + string.Format(" [FF0000]{0}/{1}[-]", needNumber, packInfoVo.counts);
			}
			else
			{
				consumeProp.text = string.Format(LanUtil.getValue(107914), toolVo.name) + string.Format(" {0}/{1}", needNumber, packInfoVo.counts);
			}

			// Available copper counts both copper and bind_coppper, so bound copper also satisfies
			// the cost.
			if (needCopper > packCopper)
			{
				moneyLabel.setLabelColor(Color.red);
				moneyLabel.setText(needCopper.ToString() + "/" + packCopper.ToString());
			}
			else
			{
				moneyLabel.setLabelColor(Color.white);
				moneyLabel.setText(needCopper.ToString() + "/" + packCopper.ToString());
			}

			progressBar.setValue(keepsakeProcess);
			progressBar.setText(keepsakeProcess.ToString() + "/100");
		}
		else
		{
			// At the cap of 10, no further upgrade cost exists, so the cost label is reused for a
			// message and the money label and progress bar are hidden.
			consumeProp.text = LanUtil.getValue(110393);
			consumeProp.SetDimensions(460, -300);
			moneyLabel.gameObject.SetActive(false);
			progressBar.gameObject.SetActive(false);
		}
	}
	
	public void init()
	{
	    // Loads only when the UI is not yet built, so reopening the tab after creation keeps the
	    // existing widgets.
	    if(!IsCreated) StartCoroutine(LoadAtlas()); 
	}
	
	public void dispose()
	{
		// Releases the wedding atlas resource through LoadManager.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("wedding", "uiatlas"));
	}

	public bool isCreated()
	{
		return true;
	}
	
	public string getTitle()
	{
        // Localized tab title for this panel.
        return LanUtil.getValue(107904);
	}

    public string getEnglishTitle()
    {
        return "GoodMarriageKeepsake";
    }
}
