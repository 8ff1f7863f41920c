/*
 * Runs the window where the player copies one or ten skill books, picks one result and watches a
 * nine-star luck row. A click on either copy button may first show an overwrite prompt (via
 * GetLevel). It then runs a stock check that can ask to pay gold, and ends in SendToServer, which
 * clears canSend so no further request goes out until it is true again. SetData rebuilds the
 * result slots and stars for each result. A slot's choose button calls back into SetDisableBtn,
 * which marks the choice and notifies the server. The static instance is set in the constructor
 * and cleared in destroy, and PetSkillPanel's effect stays off while the window is open.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class GetSkillWindow : Window
{
	/// <summary>
	/// Root of the window body, centred at half the width; every widget except the money group
	/// hangs from it.
	/// </summary>
	private GameObject myContent;

	private GameObject moneyGroup;

	private GameObject starObj;

	/// <summary>
	/// Parent of the current result slots; GetSingle and GetMany destroy and rebuild it for each
	/// result.
	/// </summary>
	private GameObject manyGroup;

	private GameObject singleGroup;

	private ProgressBar luckProgress;

	private UISprite spriteName;

	private UISprite spriteBg1;

	private groupSprite spriteBg2;

	private UISprite spriteMoneyIcon;

	private Button btnCopy;

	private Button btnManyCopy;

	private UILabel lblCopy;

	private UILabel lblManyCopy;

	public UILabel lblMoneyText;

	private UILabel lblContent;

	private UIAtlasSimpleBg lblTips;

	private UIAtlasSimpleBg spriteCopy;

	private UIAtlasSimpleBg spriteManyCopy;

	private Button btnMany;

	private Button btnSingle;

	/// <summary>
	/// Result slots in index order; a slot's index is what SendChooseToServer sends as skill_index.
	/// </summary>
	private List<GetSkillWindowItem> itemList;

	/// <summary>
	/// The nine star sprites, left to right; SetStar lights the first n.
	/// </summary>
	private List<UISlicedSprite> starList;

	/// <summary>
	/// When checked, a stock shortfall sends the copy request directly instead of showing a price
	/// prompt.
	/// </summary>
	private CheckBox autoBuyLab;

	private UILabel lblTip;

	public static GetSkillWindow instance;

	private int w = 559;

	private int h = 546;

	/// <summary>
	/// Gold per missing item in the price prompts; ManyDelay multiplies it by the shortfall.
	/// </summary>
	private int singlePrice = 10;

	/// <summary>
	/// Bag item used by copying; InitUI and SetData read the same id as a string literal.
	/// </summary>
	private int needID = 200001019;

	/// <summary>
	/// False while the window opens and true after a request is sent; SetData passes it to each
	/// slot to decide whether the slot loads its effect.
	/// </summary>
	private bool isEffect = true;

	/// <summary>
	/// Guards against overlapping requests: SendToServer clears it, and both click handlers return
	/// at once while it is false.
	/// </summary>
	public bool canSend = true;

	/// <summary>
	/// Set once a result is chosen; while true, GetLevel returns false and the next copy skips the
	/// overwrite prompt.
	/// </summary>
	public bool isChoose = false;

	/// <summary>
	/// NGUI colour codes indexed by a tool's color value, used to tint the book name in the choose
	/// prompt.
	/// </summary>
	private string[] QuasInt = new string[]
	{
		"000000",
		"ffffff",
		"169a25",
		"0066ff",
		"cc00ff",
		"ff7e00",
		"FF0000"
	};

	/// <summary>
	/// Luck value that SetDisableBtn turns into a star count to decide whether a choice needs
	/// confirming.
	/// </summary>
	public int luckNum = 0;

	/// <summary>
	/// Guide progress: -1 means no guide, so checkNewBie does nothing; 0 to 3 are steps and 4 ends
	/// the guide.
	/// </summary>
	private int newBieStep = -1;

	/// <summary>
	/// Set by BuyMany during a click; if it is still false when ClickMany ends, the held-button
	/// repeat is stopped.
	/// </summary>
	private bool needContinueManyClick = false;

	/// <summary>
	/// Same role as needContinueManyClick, for the single copy button.
	/// </summary>
	private bool singleContinueClick = false;

	public GetSkillWindow()
	{
		GetSkillWindow.instance = this;
	}

	protected override void OnStart()
	{
		base.OnStart();
		base.setSize((float)this.w, (float)this.h);
		base.setBGStyle("cellbg1");
		this.myContent = UICreate.createGameObject(base.gameObject, 0f, 0f, 0f);
		this.myContent.transform.localPosition = new Vector3((float)(this.w / 2), -242f);
		this.myContent.name = "myContent";
		this.itemList = new List<GetSkillWindowItem>();
		// Turns off the skill panel's effect while this window is open; destroy turns it back on.
		if (PetSkillPanel.instance != null)
		{
			PetSkillPanel.instance.SetEffect(false);
		}
		this.isEffect = false;
		this.InitUI();
	}

	private void InitUI()
	{
		this.starList = new List<UISlicedSprite>();
		this.lblTip = UICreate.createLabel(this.myContent, "长按按钮可连续点击", 58, -256, 100, 30, 20);
		this.autoBuyLab = UICreate.createCheckBox(this.myContent, "checkbox", 0, 0);
		this.autoBuyLab.setText("[252922]材料不足时使用元宝[-]");
		this.autoBuyLab.transform.localPosition = new Vector3(-180f, -256f, 0f);
		this.autoBuyLab.onStateChange = new UICheckbox.OnStateChange(this.onBoxChange);
		this.autoBuyLab.name = "autoBuyLab";
		this.autoBuyLab.setLabelEffect(UILabel.Effect.None);
		this.lblCopy = UICreate.createLabel(this.myContent, "label", 0, 0, 100, 30, 20);
		this.lblCopy.name = "lblCopy";
		this.lblCopy.transform.localPosition = new Vector3(96f, -227f);
		this.lblCopy.effectStyle = UILabel.Effect.None;
		this.lblCopy.color = Color.black;
		this.lblManyCopy = UICreate.createLabel(this.myContent, "label", 0, 0, 100, 30, 20);
		this.lblManyCopy.name = "lblManyCopy";
		this.lblManyCopy.transform.localPosition = new Vector3(-103f, -227f);
		this.lblManyCopy.effectStyle = UILabel.Effect.None;
		this.lblManyCopy.color = Color.black;
		this.spriteCopy = UICreate.createUIAtlasSimpleBg(this.myContent, UrlManager.ModuleAtlasPath("pet", "petSkillBook", "uiatlas"), -129, -217, 34, 30, 0f);
		this.spriteCopy.gameObject.name = "spriteCopy";
		this.spriteManyCopy = UICreate.createUIAtlasSimpleBg(this.myContent, UrlManager.ModuleAtlasPath("pet", "petSkillBook", "uiatlas"), 71, -217, 34, 30, 0f);
		this.spriteManyCopy.gameObject.name = "spriteManyCopy";
		this.lblContent = UICreate.createLabel(this.myContent, "label", 0, 0, 100, 30, 20);
		this.lblContent.pivot = UIWidget.Pivot.Center;
		this.lblContent.text = "请选择抄写方式";
		this.lblContent.transform.localPosition = Vector3.zero;
		this.lblContent.depth = 5;
		this.starObj = UICreate.createGameObject(this.myContent, 13f, -140f, 0f);
		// Nine grey stars 50 units apart, from x = -225 up to x = 175 at i = 8; SetStar only swaps
		// their sprite names.
		for (int i = 0; i < 9; i++)
		{
			UISlicedSprite uISlicedSprite = NGUITools.AddWidget<UISlicedSprite>(this.starObj);
			uISlicedSprite.depth = 1;
			uISlicedSprite.pivot = UIWidget.Pivot.TopLeft;
			uISlicedSprite.name = "Tempfeather" + i;
			uISlicedSprite.atlas = MyUISettings.atlas;
			uISlicedSprite.spriteName = "petSoulStar0";
			uISlicedSprite.transform.localScale = new Vector3(28f, 28f, -0.01f);
			uISlicedSprite.transform.localPosition = new Vector3((float)(-225 + 50 * i), 0f, -0.01f);
			this.starList.Add(uISlicedSprite);
		}
		this.btnMany = UICreate.createButton(this.myContent, string.Empty, -100, -190, 108, 45, 22);
		this.btnMany.setText("批量抄写");
		this.btnMany.onClick = new UIEventListener.VoidDelegate(this.ClickMany);
		this.btnMany.setDepth(3);
		// Holding the button repeats the click; the click handlers stop the repeat when a click
		// did not send a request.
		this.btnMany.isCanContinueClick = true;
		this.btnMany.spaceX = 2;
		this.btnSingle = UICreate.createButton(this.myContent, string.Empty, 100, -190, 108, 45, 22);
		this.btnSingle.onClick = new UIEventListener.VoidDelegate(this.ClickSingle);
		this.btnSingle.setText("抄写");
		this.btnSingle.setDepth(3);
		this.btnSingle.isCanContinueClick = true;
		this.spriteBg2 = UICreate.creategroupSprite(this.myContent, "defaultBoard3", 0, 20, 1, 1, 1, 2, 32, 25, null);
		this.spriteBg2.SetDimensions(526, 320);
		this.spriteBg2.depth = 2;
		this.spriteName = UICreate.createUISprite(this.myContent, "titleBg4", 0f, 200f, null, null);
		this.spriteName.SetDimensions(285, 38);
		this.spriteName.name = "labelProBg1";
		this.spriteName.depth = 3;
		this.lblTips = UICreate.createUIAtlasSimpleBg(this.myContent, UrlManager.ModuleAtlasPath("pet", "getSkill", "uiatlas"), 0, 0, 1, 1, 0f);
		this.lblTips.pivot = UIWidget.Pivot.Center;
		this.lblTips.transform.localPosition = new Vector3(0f, 200f, 0f);
		this.lblTips.depth = 4;
		// The money group hangs off the window itself, not myContent, and stays hidden until the
		// auto-buy box is checked.
		this.moneyGroup = UICreate.createGameObject(base.gameObject, 435f, -489f, 0f);
		this.spriteMoneyIcon = UICreate.createUISprite(this.moneyGroup, "money_3", -48f, 0f, null, null);
		this.lblMoneyText = UICreate.createLabel(this.moneyGroup, string.Empty, 0, 0, 100, 30, 20);
		this.lblMoneyText.name = "bindGoldText";
		this.lblMoneyText.pivot = UIWidget.Pivot.Left;
		this.lblMoneyText.transform.localPosition = new Vector3(-24f, -2f, 0f);
		this.lblMoneyText.effectStyle = UILabel.Effect.None;
		this.lblMoneyText.color = Color.black;
		this.lblMoneyText.text = PlayerData.getInstance().data.moneyData.gold.ToString();
		this.moneyGroup.gameObject.SetActive(false);
		int counts = PackListUtil.getInstance().getVoInBag("200001019").counts;
		// Labels read cost over stock, for example 10/4 on the batch button when four are in the
		// bag.
		this.lblCopy.text = string.Format("1/{0}", counts);
		this.lblManyCopy.text = string.Format("10/{0}", counts);
		AppFacade.getInstance().SendNotification("sGetLuck");
		// The guide only starts while the skill panel guide is running; otherwise newBieStep stays
		// -1.
		if (NewBieUtil.IsGuiding("PetSkillPanel"))
		{
			this.newBieStep = 0;
			this.checkNewBie();
		}
	}

	public void SetLuckData(Proto51400513 vo)
	{
		this.SetStar(this.GetStarNum(vo.lucky));
	}

	/// <summary>
	/// One id builds the single-slot layout and any other count builds the ten-slot grid; id i then
	/// fills slot i.
	/// </summary>
	public void SetData(Proto51400510 vo)
	{
		if (vo.skill_book_id.Count == 1)
		{
			this.GetSingle();
		}
		else
		{
			this.GetMany();
		}
		// Stock labels are refreshed because the copy used up items.
		int counts = PackListUtil.getInstance().getVoInBag("200001019").counts;
		this.lblCopy.text = string.Format("1/{0}", counts);
		this.lblManyCopy.text = string.Format("10/{0}", counts);
		List<int> skill_book_id = vo.skill_book_id;
		for (int i = 0; i < skill_book_id.Count; i++)
		{
			GetSkillWindowVO getSkillWindowVO = new GetSkillWindowVO();
			getSkillWindowVO.id = skill_book_id[i].ToString();
			getSkillWindowVO.index = i;
			getSkillWindowVO.isEffect = this.isEffect;
			this.itemList[i].SetData(getSkillWindowVO);
		}
		this.SetStar(this.GetStarNum(vo.lucky));
	}

	/// <summary>
	/// Lights the first num stars and greys the rest, so num must lie from 0 to 9. For num = 3,
	/// stars 0 to 2 are lit and 3 to 8 are grey.
	/// </summary>
	public void SetStar(int num)
	{
		for (int i = 0; i < num; i++)
		{
			UISlicedSprite uISlicedSprite = this.starList[i];
			uISlicedSprite.spriteName = "petSoulStar5";
		}
		for (int j = num; j < 9; j++)
		{
			UISlicedSprite uISlicedSprite2 = this.starList[j];
			uISlicedSprite2.spriteName = "petSoulStar0";
		}
	}

	/// <summary>
	/// Returns the index of the first threshold in the pet config list star.each that lucky is
	/// below, or 9 if lucky reaches them all. With a list starting 10, 20, lucky 5 gives 0 and
	/// lucky 15 gives 1.
	/// </summary>
	public int GetStarNum(int lucky)
	{
		Dictionary<string, object> dictionary = ConfigManager.getInstance().getMiniJson("pet") as Dictionary<string, object>;
		List<object> list = JsonUtil.getMiniObject(dictionary, "star.each") as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			if (lucky < Convert.ToInt32(list[i].ToString()))
			{
				return i;
			}
		}
		return 9;
	}

	/// <summary>
	/// Tutorial step machine. Each ShowGuiding call passes checkNewBie as its callback, so the next
	/// step runs when that guide ends; SetDisableBtn also calls it after a choice.
	/// </summary>
	private void checkNewBie()
	{
		if (this.newBieStep == 0)
		{
			NewBieUtil.ShowGuiding(this.btnSingle, new VoidCallback(this.checkNewBie), 1, 0.01f);
			this.newBieStep++;
		}
		else if (this.newBieStep == 1)
		{
			if (this.itemList.Count == 0)
			{
				// No result slots yet, so it polls again in 0.3 s; Invoke finds the method by
				// name, so the name must not change.
				base.Invoke("checkNewBie", 0.3f);
			}
			else
			{
				this.itemList[0].showGuide();
				this.newBieStep++;
			}
		}
		else if (this.newBieStep == 2)
		{
			NewBieUtil.ShowGuiding(this.btnClose, new VoidCallback(this.checkNewBie), 1, 0.01f);
			this.newBieStep++;
		}
		else if (this.newBieStep == 3)
		{
			PetSkillPanel.instance.showGuide();
			this.newBieStep++;
		}
	}

	/// <summary>
	/// The flag is reset first, so afterwards it only shows whether this click reached BuyMany. If
	/// a shown result has color above 3 and nothing is chosen, the overwrite prompt opens and the
	/// rest runs in its callback.
	/// </summary>
	private void ClickMany(GameObject go)
	{
		this.needContinueManyClick = false;
		if (!this.canSend)
		{
			return;
		}
		int counts = PackListUtil.getInstance().getVoInBag(this.needID.ToString()).counts;
		if (!this.GetLevel())
		{
			this.ManyNoDelay();
		}
		else
		{
			MyAlert.getInstance().showWindow("抄写出稀有的技能书\n确定要覆盖？", new MyAlert.ConfirmCallback(this.ManyNeedDelay), string.Empty, null, 0, false, 24, 478, 277);
		}
		// When a prompt opened instead of a request going out, holding the button must not keep
		// firing clicks.
		if (!this.needContinueManyClick)
		{
			this.btnMany.StopContinueClick();
		}
	}

	private void ManyNeedDelay()
	{
		this.JudgeMany(true);
	}

	private void ManyNoDelay()
	{
		this.JudgeMany(false);
	}

	/// <summary>
	/// A batch needs 10 in stock. With enough stock, or when short with auto-buy on, the request
	/// goes out directly. When short without auto-buy, the price prompt opens; coming from the
	/// overwrite prompt, that prompt is destroyed first and the price prompt follows 0.5 s later
	/// through Invoke by name.
	/// </summary>
	private void JudgeMany(bool isDelay)
	{
		int counts = PackListUtil.getInstance().getVoInBag(this.needID.ToString()).counts;
		if (PackListUtil.getInstance().getDragInfoVO(this.needID.ToString()).counts < 10)
		{
			if (this.autoBuyLab.Selected)
			{
				this.BuyMany();
			}
			else if (isDelay)
			{
				MyAlert.getInstance().destroy();
				base.Invoke("ManyDelay", 0.5f);
			}
			else
			{
				this.ManyDelay();
			}
		}
		else
		{
			this.BuyMany();
		}
	}

	private void ManyDelay()
	{
		int counts = PackListUtil.getInstance().getVoInBag(this.needID.ToString()).counts;
		// Price is singlePrice times the shortfall: with 3 in the bag, 10 * (10 - 3) = 70 gold for
		// 7.
		MyAlert.getInstance().showWindow(string.Format("是否花费{0}元宝购买{1}", this.singlePrice * (10 - counts), "技能书页*" + (10 - counts)), new MyAlert.ConfirmCallback(this.BuyMany), string.Empty, null, 0, false, 24, 478, 277);
	}

	private void BuyMany()
	{
		this.needContinueManyClick = true;
		// Action 1 asks for a batch copy; BuySingle sends action 0.
		this.SendToServer(1);
	}

	/// <summary>
	/// Same flow as ClickMany for one copy, using singleContinueClick and the single button.
	/// </summary>
	private void ClickSingle(GameObject go)
	{
		this.singleContinueClick = false;
		if (!this.canSend)
		{
			return;
		}
		if (!this.GetLevel())
		{
			this.SingleNoDelay();
		}
		else
		{
			MyAlert.getInstance().showWindow("抄写出稀有的技能书\n确定要覆盖？", new MyAlert.ConfirmCallback(this.SingleNeedDelay), string.Empty, null, 0, false, 24, 478, 277);
		}
		if (!this.singleContinueClick)
		{
			this.btnSingle.StopContinueClick();
		}
	}

	private void SingleNeedDelay()
	{
		this.JugdgeSingle(true);
	}

	private void SingleNoDelay()
	{
		this.JugdgeSingle(false);
	}

	/// <summary>
	/// A single copy needs one item in stock. With none, the same auto-buy and delay rules as
	/// JudgeMany apply, using a fixed price of singlePrice; SingleUseMoney is invoked by name.
	/// </summary>
	private void JugdgeSingle(bool isDelay)
	{
		if (PackListUtil.getInstance().getDragInfoVO(this.needID.ToString()).counts == 0)
		{
			if (this.autoBuyLab.Selected)
			{
				this.BuySingle();
			}
			else if (isDelay)
			{
				MyAlert.getInstance().destroy();
				base.Invoke("SingleUseMoney", 0.5f);
			}
			else
			{
				this.SingleUseMoney();
			}
		}
		else
		{
			this.BuySingle();
		}
	}

	private void SingleUseMoney()
	{
		MyAlert.getInstance().showWindow(string.Format("是否花费{0}元宝购买{1}", this.singlePrice, "技能书页"), new MyAlert.ConfirmCallback(this.BuySingle), string.Empty, null, 0, false, 24, 478, 277);
	}

	private void BuySingle()
	{
		this.singleContinueClick = true;
		this.SendToServer(0);
	}

	/// <summary>
	/// Blocks further clicks through canSend and marks later results to play their effect.
	/// </summary>
	private void SendToServer(int single)
	{
		this.canSend = false;
		Proto11400510 proto11400510 = new Proto11400510();
		proto11400510.acton = single;
		AppFacade.getInstance().SendNotification("sCreateSkill", proto11400510);
		this.isEffect = true;
	}

	/// <summary>
	/// Hides the placeholder text and rebuilds the slot group with one slot at y = 54; itemList is
	/// cleared so slot indices restart at 0.
	/// </summary>
	private void GetSingle()
	{
		this.lblContent.gameObject.SetActive(false);
		if (this.manyGroup != null)
		{
			UnityEngine.Object.Destroy(this.manyGroup);
		}
		this.manyGroup = UICreate.createGameObject(this.myContent, 0f, 54f, 0f);
		this.itemList.Clear();
		int num = 0;
		for (int i = 0; i < 1; i++)
		{
			GameObject gameObject = UICreate.createGameObject(this.manyGroup, 0f, 0f, 0f);
			GetSkillWindowItem getSkillWindowItem = gameObject.AddComponent<GetSkillWindowItem>();
			this.itemList.Add(getSkillWindowItem);
			getSkillWindowItem.Init();
			gameObject.name = "item_" + num;
			num++;
		}
	}

	/// <summary>
	/// Builds a 2 by 5 grid at x = -200 + 100j, y = -144i inside a group at y = 130, numbered row
	/// by row; i = 1, j = 2 is item_7 at (0, -144).
	/// </summary>
	private void GetMany()
	{
		this.lblContent.gameObject.SetActive(false);
		if (this.manyGroup != null)
		{
			UnityEngine.Object.Destroy(this.manyGroup);
		}
		this.manyGroup = UICreate.createGameObject(this.myContent, 0f, 130f, 0f);
		this.itemList.Clear();
		int num = 0;
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				GameObject gameObject = UICreate.createGameObject(this.manyGroup, (float)(-200 + j * 100), (float)(-i * 144), 0f);
				GetSkillWindowItem getSkillWindowItem = gameObject.AddComponent<GetSkillWindowItem>();
				this.itemList.Add(getSkillWindowItem);
				getSkillWindowItem.Init();
				gameObject.name = "item_" + num;
				num++;
			}
		}
	}

	/// <summary>
	/// True when some slot's tool has color above 3 and no choice has been made yet. The scan stops
	/// at the first missing slot or slot with no tool, so any later slots are not checked.
	/// </summary>
	public bool GetLevel()
	{
		bool result = false;
		if (this.itemList == null)
		{
			return false;
		}
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (this.itemList[i] == null || this.itemList[i].toolVO == null)
			{
				break;
			}
			if (this.itemList[i].toolVO.color > 3)
			{
				result = true;
			}
		}
		return (!this.isChoose) && result;
	}

	/// <summary>
	/// Swaps the hold-to-repeat hint for the gold display while auto-buy is on.
	/// </summary>
	private void onBoxChange(bool isCheck)
	{
		this.moneyGroup.SetActive(isCheck);
		this.lblTip.gameObject.SetActive(!isCheck);
	}

	public void RefreshMoney()
	{
		this.lblMoneyText.text = PlayerData.getInstance().data.moneyData.gold.ToString();
	}

	/// <summary>
	/// Handles a choose click from slot index, after advancing the guide. With five or more stars
	/// and a chosen book below color 4, a prompt showing the book name in its QuasInt colour must
	/// be confirmed first. Otherwise the choice applies at once.
	/// </summary>
	public void SetDisableBtn(int index, string id)
	{
		this.checkNewBie();
		if (this.GetStarNum(this.luckNum) >= 5 && MoreUtil.getVoById(id).color < 4)
		{
            MyAlert.ConfirmCallback comfirmPNG = delegate
            {
                this.SetBtn(index);
                this.SendChooseToServer(index);
            };
			MyAlert.getInstance().showWindow(string.Format("[000000]确定选择{0}技能书吗？[-]", "[" + this.QuasInt[MoreUtil.getVoById(id).color] + "]" + MoreUtil.getVoById(id).name + "[-]"), comfirmPNG, string.Empty, null, 0, true, 24, 478, 277);
		}
		else
		{
			this.SetBtn(index);
			this.SendChooseToServer(index);
		}
	}

	/// <summary>
	/// Disables every other slot's button, marks this slot as chosen and sets isChoose.
	/// </summary>
	public void SetBtn(int index)
	{
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (i != index)
			{
				this.itemList[i].SetBtnDisable();
			}
			else
			{
				this.itemList[i].SetChoose();
			}
		}
		this.isChoose = true;
	}

	public void SendChooseToServer(int index)
	{
		Proto11400511 proto11400511 = new Proto11400511();
		proto11400511.skill_index = index;
		AppFacade.getInstance().SendNotification("sChoosePetSkill", proto11400511);
	}

	/// <summary>
	/// Clears instance before base.destroy, refreshes the skill panel, then turns its effect back
	/// on, undoing OnStart.
	/// </summary>
	public override void destroy()
	{
		GetSkillWindow.instance = null;
		if (PetSkillPanel.instance != null)
		{
			PetSkillPanel.instance.setData();
		}
		base.destroy();
		if (PetSkillPanel.instance != null)
		{
			PetSkillPanel.instance.SetEffect(true);
		}
	}
}
