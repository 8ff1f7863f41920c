/*
 * Batch equipment wash window: one request produces eight candidate results for the equipment's
 * attribute columns, and the player picks one to save. setData stores the item, results and luck
 * value and schedules setUI, which fills the columns, the eight result rows and the luck bar. Lock
 * buttons write EquipWashConfig.lockStatus and lockList, and each lock change recomputes the
 * material text and the auto-buy gold cost. Wash and save requests leave as "sEquipWash" and
 * "sEquipWashSave" notifications, which EquipWashCommand hands to the proxy. A single instance is
 * kept in the static field and created lazily by getInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class EquipVolumeWashWindow : Window
{
	private const int pageNum = 8;
	public static EquipVolumeWashWindow instance;
	private Dictionary<string, object> objData;
	private Hashtable currData = null;
	/// <summary>
	/// Holds 1-based column numbers of the locked attributes and is sent with each wash and save
	/// request.
	/// </summary>
	private List<int> lockList = new List<int>();
	private bool isEnough = false;
	private bool isClickNoMore = false;
	private groupSprite bgSprite;
	private groupSprite Bgsprite;
	private Button volumeWashBtn;
	private Button saveBtn;
	private Button cancelBtn;
	private ProgressBar expBar;
	private CheckBox autoUseBox;
	private MoneyLabel moneylabel;
	private UILabel materialText;
	private List<UISprite> cellBgList;
	private CustomInlayButton lockBtn;
	private List<CustomInlayButton> lockArr;
	private List<UILabel> currProArr;
	private List<UILabel> washProArr;
	private List<List<UILabel>> washListArr;
	private List<CheckBox> selectArr;
	private EquipVO currentVo;
	private UISprite selectProBg;
	private List<UISprite> selectProList;
	private List<UISprite> proBgLis;

	/// <summary>
	/// The batch luck value, compared against EquipWashConfig.batchValue.
	/// </summary>
	private int luckValue;

	/// <summary>
	/// The shortfall of the item last checked in updateMaterial. It is reused for the lock item.
	/// </summary>
	private int itemRest;
	/// <summary>
	/// Gold needed to buy every missing material. It is shown in moneylabel and in the confirmation
	/// popup.
	/// </summary>
	private int itemCost;

	public EquipVolumeWashWindow()
	{
	}

	protected override void OnStart()
	{
		// Takes the "5" section of the intensify config. updateMaterial reads its cost_item and
		// cost_lock entries.
		objData = (JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "5") as Dictionary<string, object>);
		cellBgList = new List<UISprite>();
		initUI();
	}

	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		updateReaderQ(3410);
	}

	/// <summary>
	/// Pending delayed calls are cancelled first so they don't run against controls that are being
	/// torn down.
	/// </summary>
	public override void destroy()
	{
		DestoryUtil.disposeCustomButton(lockArr);
		DestoryUtil.disposeUISprite(cellBgList);
		CancelInvoke("setUI");
		CancelInvoke("refreshLock");
		CancelInvoke("SetLockEnable");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("commonEquip", "uiatlas"));
		base.destroy();
	}

	private void initUI()
	{
		setSize(1038, 598);
		bgSprite = UICreate.creategroupSprite(imageContain.gameObject, "defaultBoard3", 500, -332, 936, 496, 1, 2, 32, 25);
		bgSprite.setSize(936, 496);
		bgSprite.name = "bgSprite";
		bgSprite.depth = -1;
		Bgsprite = UICreate.creategroupSprite(imageContain.gameObject, "defaultBaseboard1", 500, -332, 936, 496, 0, 2, 32, 25);
		Bgsprite.setSize(912, 472);
		Bgsprite.name = "bgSprite1";
		Bgsprite.depth = 0;
		selectProList = new List<UISprite>();
		// There is one highlight bar per result row, and OnCheckClick toggles it. setUI later
		// widens it to cover the visible columns.
		for (int i = 0; i < 8; i++)
		{
			selectProBg = UICreate.createUISprite(content, "cellSelect", 0f, 0f);
			selectProBg.pivot = UIWidget.Pivot.Left;
			selectProBg.transform.localPosition = new Vector2(126f, (float)(-105 + i * -30));
			selectProBg.SetDimensions(192, 33);
			selectProBg.name = "selectProBg";
			selectProBg.gameObject.SetActive(false);
			selectProBg.depth = 2;
			selectProList.Add(selectProBg);
		}
		for (int i = 0; i < 4; i++)
		{
			UISprite uISprite = UICreate.createUISprite(imageContain.gameObject, "defaultBoard4", (float)(222 + i * 205), -245f, null, null);
			uISprite.SetDimensions(190, 288);
			uISprite.name = "cellBg_" + i;
			uISprite.depth = 1;
			cellBgList.Add(uISprite);
		}
		proBgLis = new List<UISprite>();
		for (int i = 0; i < 4; i++)
		{
			UISprite uISprite2 = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard3", (float)(237 + i * 205), -125f, null, null);
			uISprite2.SetDimensions(138, 25);
			uISprite2.name = "ProBg_" + i;
			uISprite2.depth = 2;
			proBgLis.Add(uISprite2);
		}
		lockArr = new List<CustomInlayButton>();
		// Four lock columns spaced 205 apart. Their count sets how many labels each result row
		// gets.
		for (int j = 0; j < 4; j++)
		{
			lockBtn = UICreate.createCustomInlayButton(content, "lockbtn" + (j + 1), "unlock", "lock", "", 0, 0, null, "commonEquip", true);
			lockBtn.setLocation((float)(150 + j * 205), -72f, -10f);
			lockBtn.setSize(26, 24);
			lockBtn.isChangeState = true;
			lockBtn.onClick = new UIEventListener.VoidDelegate(onLockCheck);
			lockBtn.onPress = new UIEventListener.BoolDelegate(OnLockPress);
			lockBtn.setDepth(2);
			lockArr.Add(lockBtn);
		}
		currProArr = new List<UILabel>();
		for (int i = 0; i < 4; i++)
		{
			UILabel uILabel = UICreate.createLabel(content, "");
			uILabel.name = "currProText" + (i + 1);
			uILabel.depth = 3;
			uILabel.pivot = UIWidget.Pivot.TopLeft;
			uILabel.transform.localPosition = new Vector3((float)(170 + i * 205), -65f);
			currProArr.Add(uILabel);
		}
		selectArr = new List<CheckBox>();
		washListArr = new List<List<UILabel>>();
		// Each of the eight result rows has a checkbox and one label per lock column.
		// washListArr[row][column] is the indexing that setUI fills.
		for (int i = 0; i < 8; i++)
		{
			string text = (i + 1).ToString();
			CheckBox checkBox = UICreate.createCheckBox(content, "checkbox");
			checkBox.setLocation(85, -105 + i * -30, 0);
			checkBox.name = LanUtil.StringProfile("selectBox", text);
			checkBox.onStateChange = (UICheckbox.OnStateChange)Delegate.Combine(checkBox.onStateChange, new UICheckbox.OnStateChange(OnCheckClick));
			checkBox.setText("");
			checkBox.groupName = "EquipVolumeWashWindowselectBox";
			selectArr.Add(checkBox);
			washProArr = new List<UILabel>();
			for (int j = 0; j < lockArr.Count; j++)
			{
				UILabel uILabel = UICreate.createLabel(content, "");
				uILabel.name = LanUtil.StringProfile("washProText", text, "-", (j + 1).ToString());
				uILabel.pivot = UIWidget.Pivot.TopLeft;
				uILabel.depth = 2;
				uILabel.transform.localPosition = new Vector3((float)(138 + j * 205), (float)(-95 + i * -30));
				washProArr.Add(uILabel);
				UISprite uISprite3 = UICreate.createUISprite(uILabel.gameObject, "defaultBaseboard5", 82f, -8f, null, null);
				uISprite3.SetDimensions(170, 25);
				uISprite3.depth = 1;
				uISprite3.name = LanUtil.StringProfile("washProBg", text, "-", (j + 1).ToString());
			}
			washListArr.Add(washProArr);
		}
		expBar = UICreate.createProgressBar(content);
		expBar.name = "expBar";
		expBar.setSize(450, 30);
		expBar.setLocation(280f, -365f);
		expBar.styleName = "ProgressBarGreen";
		expBar.setDepth(2);
		materialText = UICreate.createLabel(content, "");
		materialText.name = "materialText";
		materialText.fontSize = 22;
		materialText.pivot = UIWidget.Pivot.Center;
		materialText.transform.localPosition = new Vector3(500f, -400f, 0f);
		autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
		autoUseBox.name = "autoUseBox";
		autoUseBox.setLocation(80, -492, 0);
		autoUseBox.setText(LanUtil.getValue("100575"));
		autoUseBox.onStateChange = new UICheckbox.OnStateChange(onBoxState);
		moneylabel = UICreate.createMoneyLabel(content, 3, 65f, -455f, -0.01f);
		moneylabel.setDepth(2);
		moneylabel.gameObject.SetActive(false);
		volumeWashBtn = UICreate.createButton(content, "button", 0, 0, 125, 54);
		volumeWashBtn.setText(LanUtil.getValue("100536"));
		volumeWashBtn.name = "volumeWashBtn";
		volumeWashBtn.setSize(125, 54);
		volumeWashBtn.setLocation(300, -450, -10);
		volumeWashBtn.setDepth(2);
		volumeWashBtn.onClick = new UIEventListener.VoidDelegate(onVolumeClick);
		saveBtn = UICreate.createButton(content, "button", 0, 0, 125, 54);
		saveBtn.setText(LanUtil.getValue("100535"));
		saveBtn.name = "saveBtn";
		saveBtn.setSize(125, 54);
		saveBtn.setLocation(500, -450, -10);
		saveBtn.setDepth(2);
		saveBtn.onClick = new UIEventListener.VoidDelegate(onSaveClick);
		cancelBtn = UICreate.createButton(content, "button", 0, 0, 125, 54);
		cancelBtn.setText(LanUtil.getValue("100541"));
		cancelBtn.name = "washBtn";
		cancelBtn.setSize(125, 54);
		cancelBtn.setLocation(700, -450, -10);
		cancelBtn.setDepth(2);
		cancelBtn.onClick = new UIEventListener.VoidDelegate(onCancelBtnClick);
	}

	/// <summary>
	/// Reads every checkbox instead of the passed state, so each highlight always matches its own
	/// box.
	/// </summary>
	private void OnCheckClick(bool state)
	{
		for (int i = 0; i < 8; i++)
		{
			selectProList[i].gameObject.SetActive(selectArr[i].Selected);
		}
	}

	/// <summary>
	/// At most washNum−1 columns may be locked. The check uses lockList from before this click, so
	/// reaching the cap undoes the new selection. The alert shows only if the button had become
	/// selected. For example, with washNum 4 a fourth lock is rejected. The list is then rebuilt
	/// from every button.
	/// </summary>
	private void onLockCheck(GameObject gameObject)
	{
		if (lockList.Count >= EquipWashConfig.washNum - 1)
		{
			CustomInlayButton component = gameObject.GetComponent<CustomInlayButton>();
			if (component.Selected)
			{
				OperateAlert.getInstance().show(string.Format(LanUtil.getValue("100540"), EquipWashConfig.washNum - 1));
			}
			component.showNormalState();
			component.Selected = false;
		}
		lockList = new List<int>();
		for (int i = 0; i < lockArr.Count; i++)
		{
			// The status is written to the shared static list so refreshLock can restore locks
			// after the window redraws.
			EquipWashConfig.lockStatus[i] = lockArr[i].Selected;
			if (lockArr[i].Selected)
			{
				lockList.Add(i + 1);
				cellBgList[i].spriteName = "itemSelect";
			}
			else
			{
				cellBgList[i].spriteName = "defaultBoard4";
			}
		}
		updateMaterial();
		AppFacade.getInstance().SendNotification("washlockNoti");
	}

	private void OnLockPress(GameObject go, bool state)
	{
		CustomInlayButton component = go.GetComponent<CustomInlayButton>();
		component.Selected = component.Selected;
	}

	/// <summary>
	/// The choice is saved under "volumeWashEquip" so later redraws and sendWashNoti can restore
	/// it. The gold label is shown only while auto-buy is on.
	/// </summary>
	private void onBoxState(bool state)
	{
		NoMoreTipsWindow.tipsDic2["volumeWashEquip"] = this.autoUseBox.Selected;
		if (autoUseBox.Selected)
		{
			moneylabel.gameObject.SetActive(true);
		}
		else
		{
			moneylabel.gameObject.SetActive(false);
		}
	}

	public void showWindow()
	{
		show();
	}

	/// <summary>
	/// data must hold "item" (an EquipVO) and "luckValue" (an int). setUI also reads "washPro". The
	/// number of columns is the item color minus one, so color 5 gives 4 columns. Redrawing waits
	/// 0.1s and happens only while the window is shown.
	/// </summary>
	public void setData(Hashtable data)
	{
		currData = data;
		currentVo = (data["item"] as EquipVO);
		luckValue = (int)data["luckValue"];
		EquipWashConfig.washNum = currentVo.color - 1;
		if (isShow)
		{
			Invoke("setUI", 0.1f);
		}
	}

	private void setUI()
	{
		int i = 0;
		while (i < lockArr.Count)
		{
			// Controls for columns past washNum are hidden. With washNum 2 only the first two of
			// the four stay visible.
			lockArr[i].gameObject.SetActive(i < EquipWashConfig.washNum);
			currProArr[i].gameObject.SetActive(i < EquipWashConfig.washNum);
			cellBgList[i].gameObject.SetActive(i < EquipWashConfig.washNum);
			proBgLis[i].gameObject.SetActive(i < EquipWashConfig.washNum);
			i++;
		}
		for (i = 0; i < 8; i++)
		{
			// Width covers washNum columns 205 apart. For washNum 4 it is 192 + 3·205 = 807.
			selectProList[i].SetDimensions(192 + (EquipWashConfig.washNum - 1) * 205, 33);
		}
		if (currentVo.washInfo != null)
		{
			int count = currentVo.washInfo.currWashInfo.Count;
			for (i = 0; i < count; i++)
			{
				if (i <= EquipWashConfig.washNum - 1)
				{
					currProArr[i].text = "";
					// A current value of zero or less leaves the label blank.
					if (currentVo.washInfo.currWashInfo[i].currPro > 0)
					{
						currProArr[i].color = ToolUtil.getPropsColor(currentVo.washInfo.currWashInfo[i].color);
						currProArr[i].text = IntensifyUtil.switchProStringToName(currentVo.washInfo.currWashInfo[i].attribute_type) + ": +" + currentVo.washInfo.currWashInfo[i].currPro;
					}
				}
			}
		}
		resetSelected();
		for (i = 0; i < washListArr.Count; i++)
		{
			List<UILabel> list = washListArr[i];
			for (int j = 0; j < list.Count; j++)
			{
				list[j].text = "";
				list[j].gameObject.SetActive(j < EquipWashConfig.washNum);
			}
		}
		// Result k fills row k. Attribute lines past washNum−1 are skipped.
		List<Proto.ProtoEquipPolishStruct> list2 = currData["washPro"] as List<Proto.ProtoEquipPolishStruct>;
		if (list2 != null)
		{
			for (int k = 0; k < list2.Count; k++)
			{
				Proto.ProtoEquipPolishStruct protoEquipPolishStruct = list2[k];
				for (i = 0; i < protoEquipPolishStruct.equip_polish_info.Count; i++)
				{
					if (i <= EquipWashConfig.washNum - 1)
					{
						washListArr[k][i].color = ToolUtil.getPropsColor(protoEquipPolishStruct.equip_polish_info[i].color);
						washListArr[k][i].text = IntensifyUtil.switchProStringToName(protoEquipPolishStruct.equip_polish_info[i].attr_type) + ": +" + protoEquipPolishStruct.equip_polish_info[i].cur_value;
					}
				}
			}
		}
		// refreshLock at 0.2s restores the lock looks. SetLockEnable at 0.25s runs after it, so
		// its disabled look wins on unwashed equipment.
		Invoke("refreshLock", 0.2f);
		Invoke("SetLockEnable", 0.25f);
		bool flag = true;
		// When no choice is stored, TryGetValue outputs false and the box is unticked. A stored
		// choice leaves the box unchanged here.
		if (!NoMoreTipsWindow.tipsDic2.TryGetValue("volumeWashEquip", out flag))
		{
			autoUseBox.Selected = flag;
		}
		expBar.setMax(EquipWashConfig.batchValue);
		expBar.setValue(luckValue);
		expBar.setText(luckValue + "/" + EquipWashConfig.batchValue);
		expBar.gameObject.SetActive(true);
		// Once luck reaches batchValue (10000 by default) an alert is shown and the wash button is
		// disabled.
		if (luckValue >= EquipWashConfig.batchValue)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100538"));
			volumeWashBtn.enable = false;
		}
		else
		{
			volumeWashBtn.enable = true;
		}
		updateMaterial();
	}

	private void SetLockEnable()
	{
		for (int i = 0; i < EquipWashConfig.washNum; i++)
		{
			if (!currentVo.isWashed())
			{
				lockArr[i].showDisableState();
			}
		}
	}

	/// <summary>
	/// The material line is keyed by item color minus EquipWashConfig.color. That entry is [itemId,
	/// countPerWash], and eight are needed per batch. For example, 2 per wash needs 16. Holding 10
	/// leaves itemRest 6, so the cost is 6 × goldPrice. Locks add lockList.Count × 8 of the
	/// cost_lock item in the same way.
	/// </summary>
	public void updateMaterial()
	{
		if (currentVo == null)
		{
			return;
		}
		materialText.text = "";
		int num = 0;
		itemCost = 0;
		string id = "";
		materialText.text = materialText.text + LanUtil.getValue(100661) + "：";
		List<object> list = JsonUtil.getMiniObject(objData, "cost_item." + (currentVo.color - EquipWashConfig.color)) as List<object>;
		id = JsonUtil.getInt(list, "0").ToString();
		num = JsonUtil.getInt(list, "1") * 8;
		PackInfoVO dragInfoVO = PackListUtil.getInstance().getDragInfoVO(id);
		if (dragInfoVO.counts >= num)
		{
			isEnough = true;
			itemRest = 0;
		}
		else
		{
			isEnough = false;
			itemRest = num - dragInfoVO.counts;
		}
		itemCost += itemRest * MoreUtil.getVoById(id).goldPrice;
		this.materialText.text = this.materialText.text + ToolUtil.makeMaterialString(id, num, materialText, 2) + "  ";
		if (lockList.Count > 0)
		{
			num = 0;
			id = JsonUtil.getInt(objData, "cost_lock").ToString();
			PackInfoVO dragInfoVO2 = PackListUtil.getInstance().getDragInfoVO(id);
			num += lockList.Count * 8;
			if (dragInfoVO2.counts >= num)
			{
				itemRest = 0;
			}
			else
			{
				// A lock-item shortfall clears isEnough, but enough lock items leave the value set
				// by the first check.
				isEnough = false;
				itemRest = num - dragInfoVO2.counts;
			}
			itemCost += itemRest * MoreUtil.getVoById(id).goldPrice;
			materialText.text += ToolUtil.makeMaterialString(id, num, materialText, 2);
		}
		moneylabel.setText(MoneyConfig.makeMoneyString(itemCost, 3));
	}

	/// <summary>
	/// With auto-buy off and materials short, a popup names the gold cost, and confirming it sends
	/// the wash. Otherwise the wash is sent at once.
	/// </summary>
	private void checkMaterial()
	{
		if (!autoUseBox.Selected && !isEnough)
		{
			// This makes sendWashNoti ask for auto-buy after the popup is confirmed, even though
			// the box is unticked.
			isClickNoMore = true;
			NoMoreTipsWindow.boxShow = true;
			string message = string.Format(LanUtil.getValue("100521"), itemCost, MoneyConfig.MONEY_TYPE_ARR[3]);
			NoMoreTipsWindow.showPopup("volumeWashEquip", message, sendWashNoti, null, LanUtil.getValue("100522"), "");
		}
		else
		{
			isClickNoMore = false;
			sendWashNoti();
		}
	}

	/// <summary>
	/// Rebuilds lockList and the lock visuals from the shared static status. It needs at least
	/// lockArr.Count entries there.
	/// </summary>
	public void refreshLock()
	{
		lockList = new List<int>();
		for (int i = 0; i < lockArr.Count; i++)
		{
			lockArr[i].Selected = EquipWashConfig.lockStatus[i];
			if (lockArr[i].Selected)
			{
				lockList.Add(i + 1);
				lockArr[i].showClickState();
				cellBgList[i].spriteName = "itemSelect";
			}
			else
			{
				lockArr[i].showNormalState();
				cellBgList[i].spriteName = "defaultBoard4";
			}
		}
		updateMaterial();
	}

	public void resetSelected()
	{
		for (int i = 0; i < selectArr.Count; i++)
		{
			selectArr[i].Selected = false;
		}
	}

	private void onVolumeClick(GameObject gameObject)
	{
		checkMaterial();
	}

	/// <summary>
	/// Asks for confirmation when a shown column is unlocked and its current attribute color is
	/// above 3, since saving would replace it. Both bounds checks keep short lists from being
	/// indexed past their end.
	/// </summary>
	private void onSaveClick(GameObject gameObject)
	{
		if (currentVo.washInfo != null)
		{
			for (int i = 0; i < EquipWashConfig.washNum; i++)
			{
				if (i <= EquipWashConfig.lockStatus.Count - 1 && i <= currentVo.washInfo.currWashInfo.Count - 1)
				{
					if (!EquipWashConfig.lockStatus[i] && currentVo.washInfo.currWashInfo[i].color > 3)
					{
						MyAlert.getInstance().showWindow(LanUtil.getValue(100596), sendSaveMsg);
						return;
					}
				}
			}
		}
		sendSaveMsg();
	}

	/// <summary>
	/// Sends the 0-based index of the first ticked result row. If no row is ticked, an alert is
	/// shown and nothing is sent.
	/// </summary>
	private void sendSaveMsg()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("id", int.Parse(currentVo.id));
		hashtable.Add("packIndex", currentVo.index);
		hashtable.Add("type", currentVo.packType);
		hashtable.Add("is_batch", 1);
		hashtable.Add("lockList", lockList);
		bool flag = false;
		for (int i = 0; i < selectArr.Count; i++)
		{
			if (selectArr[i].Selected)
			{
				hashtable.Add("index", i);
				flag = true;
				break;
			}
		}
		if (flag)
		{
			AppFacade.getInstance().SendNotification("sEquipWashSave", hashtable);
		}
		else
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100542"));
		}
	}

	private void onCancelBtnClick(GameObject gameObject)
	{
		destroy();
	}

	private void sendWashNoti()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("id", int.Parse(currentVo.id));
		hashtable.Add("type", currentVo.packType);
		hashtable.Add("index", currentVo.index);
		hashtable.Add("is_special", 0);
		hashtable.Add("is_batch", 1);
		// Sends 1 when the box is ticked or the popup was confirmed, and 0 otherwise.
		hashtable.Add("is_auto_buy", Convert.ToInt32(autoUseBox.Selected || isClickNoMore));
		hashtable.Add("lockList", lockList);
		AppFacade.getInstance().SendNotification("sEquipWash", hashtable);
		bool flag = true;
		// Restores the box from the stored choice, when one exists, after each request.
		if (NoMoreTipsWindow.tipsDic2.TryGetValue("volumeWashEquip", out flag))
		{
			autoUseBox.Selected = flag;
		}
	}

	/// <summary>
	/// Creates a GameObject with this component on first use and reuses that instance afterwards.
	/// </summary>
	public static EquipVolumeWashWindow getInstance()
	{
		if (EquipVolumeWashWindow.instance == null)
		{
			GameObject gameObject = new GameObject();
			EquipVolumeWashWindow.instance = gameObject.AddComponent<EquipVolumeWashWindow>();
			gameObject.name = "EquipVolumeWashWindow";
		}
		return EquipVolumeWashWindow.instance;
	}
}
