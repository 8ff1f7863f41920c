/*
 * Builds and drives a pet panel with three PetSoulItem slots, material, copper and gold cost
 * labels, and an auto-buy checkbox, with costs read from the soul config under key "1". init
 * builds the UI once through createUI and asks for fresh data. setSoulData stores a PetSoulVO and,
 * 0.4 seconds later, delaySetData requests money info and pushes each slot's values. setPanelMoney
 * supplies the gold cost and forgeSoulReturn reports a refine result. dispose tears the slots and
 * frames down and unloads the effect resources, and the static instance is only set once createUI
 * has finished.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;
public class PetForgeSoul : MonoBehaviour, ITabbed {
    
    /// <summary>
    /// Stays "0" until createUI reads the config; onBoxChange changes label visibility only when
    /// this is not "0", and delaySetData parses it as an int.
    /// </summary>
    public string needID = "0";
    public int needCount = 0;
    public CheckBox buySomething;
    private PetSoulItem tianSoul;
    private PetSoulItem diSoul;
    private PetSoulItem mingSoul;
    private GameObject content;
    private static PetForgeSoul instance;
    private PetSoulVO thisPetSoulVO;
    
	private UILabel desLab;//用来显示所需灵魄丹物品
	private MoneyLabel copperLab;//用来显示消灵魄所需铜钱
	private Dictionary<string, object> soulData;
    private MoneyLabel moneylab;//用来显示所需元宝
    private UILabel moneyCost;
    private PetMaterialPanel clickDescPanel;
    private UIAtlasSimpleBg bg01;//装灵魄洞的框
    private UIAtlasSimpleBg bg02;//装灵魄洞的框
    private UIAtlasSimpleBg bg03;//装灵魄洞的框
    private UILabel lblTip;//自动购买时，此lbl隐藏
    /// <summary>
    /// Null until setPanelMoney is called, and setNeedMoneyLabel writes nothing while it is null.
    /// </summary>
    public Proto51400152 needMoney;

    /// <summary>
    /// Set at the end of createUI so init builds the UI only once; dispose does not reset it.
    /// </summary>
    private bool isCreate = false;

    /// <summary>
    /// Only renames the object and resets its scale; the UI itself is built in init.
    /// </summary>
    void Start() {
        gameObject.name = "PetForgeSoul";
        transform.localScale = Vector3.one;
	}

    //创建装灵魄界面
    private void createUI() {
        // Config paths such as "1.needDanMedicineID.0" read index 0 of a field under key "1"; the
        // same paths are re-read wherever cost labels are refreshed.
        this.soulData = MountEvolutionConfig.getSoulConfig();//拿灵魄配置表
        content = UICreate.createGameObject(gameObject, 0, 0, 0);
        content.AddComponent<UIPanel>();
        // Depth one above CutePetWindow.depth so this panel's widgets draw over that window.
        content.GetComponent<UIPanel>().depth = CutePetWindow.depth + 1;
        content.transform.localPosition = new Vector3(0, 10.6f, 0f);
        content.name = "soulDataUI";
        //藏魄提示
        this.lblTip = UICreate.createLabel(content, "长按按钮可连续点击", 326, -421, 100, 30, 20);
        lblTip.effectStyle = UILabel.Effect.None;

        // All three slots are built the same way, differing only in effect colour, label key and x
        // position (113, 338, 563, spaced 225 apart); the frames made later sit at 116, 341 and
        // 566, 3 units to the right.
        GameObject soul01 = new GameObject();
        this.tianSoul = soul01.AddComponent<PetSoulItem>();
        tianSoul.loadSoulPoolEffect("GUI_chongWu_rongHe_blue", "GUI_lianHun_ring_blue", "blue");
        soul01.transform.parent = content.transform;
        this.tianSoul.setBtnLabel(LanUtil.getValue("105402"));
        soul01.transform.localPosition = new Vector3(113, -195, -1);
        soul01.name = "tianSoul";
        soul01.transform.localScale = new Vector3(1, 1, 1);
        GameObject soul02 = new GameObject();
        this.diSoul = soul02.AddComponent<PetSoulItem>();
        diSoul.loadSoulPoolEffect("GUI_chongWu_rongHe_purple", "GUI_lianHun_ring_purple", "purple");
        soul02.transform.parent = content.transform;
        this.diSoul.setBtnLabel(LanUtil.getValue("105403"));
        soul02.transform.localPosition = new Vector3(338, -195, -1);
        soul02.name = "diSoul";
        soul02.transform.localScale = new Vector3(1, 1, 1);
        GameObject soul03 = new GameObject();
        this.mingSoul = soul03.AddComponent<PetSoulItem>();
        mingSoul.loadSoulPoolEffect("GUI_chongWu_rongHe_red", "GUI_lianHun_ring_red", "red");
        soul03.transform.parent = content.transform;
        this.mingSoul.setBtnLabel(LanUtil.getValue("105404"));
        soul03.transform.localPosition = new Vector3(563, -195, -1);
        soul03.name = "mingSoul";
        soul03.transform.localScale = new Vector3(1, 1, 1);

        //所需灵魄丹信息
        this.desLab = UICreate.createLabel(content, "", 0, 0, 100, 30);
        desLab.alignment = NGUIText.Alignment.Left;
		desLab.transform.localPosition = new Vector3(50, -390, 0);
        desLab.effectStyle = UILabel.Effect.None;
        this.copperLab = UICreate.createMoneyLabel(content, 0, 275, -390);//所需铜钱
		this.copperLab.setLabelEffct(UILabel.Effect.None);
        this.moneylab = UICreate.createMoneyLabel(content, 3, 380, -420);//所需元宝
        this.moneylab.setLabelEffct(UILabel.Effect.None);

        this.moneyCost = UICreate.createBlackLabel(content, LanUtil.getValue("105405"), 0, 0, 100, 30);
        this.moneyCost.transform.localPosition = new Vector3(320, -420, 0);
        // The gold labels and the checkbox start hidden; moneyChange shows the checkbox and ties
        // the gold labels to its state.
        this.moneyCost.gameObject.SetActive(false);

        this.moneylab.gameObject.SetActive(false);
        this.buySomething = UICreate.createCheckBox(content, "checkbox", 0, 0);
        this.buySomething.setLabelEffect(UILabel.Effect.None);
        this.buySomething.name = "autoUseBox";
        this.buySomething.setLocation(35, -420);
        this.buySomething.setText(LanUtil.getValue("105407"));
        this.buySomething.gameObject.SetActive(false);
        // onBoxChange saves the choice in MountAndPetDataCenter.petSoulAutoBuy, which moneyChange
        // reads back, so the setting outlives this panel.
        this.buySomething.onStateChange = onBoxChange;

        //读取需要的材料
        needID = JsonUtil.getString(soulData, "1.needDanMedicineID.0");
        needCount = JsonUtil.getInt(soulData, "1.needDanMedicine.0");
        this.desLab.text = LanUtil.getValue("105406") + ToolUtil.makeMaterialString(needID, needCount, desLab);
        this.copperLab.setText(MoneyConfig.makeMoneyString(JsonUtil.getInt(soulData, "1.needMoney.0"), 4));
        // Places the copper label 30 units past the end of the material text; with x 50 and a
        // width of 180 it lands at 260. moneyChange and the failure branch of forgeSoulReturn
        // repeat this because the text width changes with the text.
        float copperWith = this.desLab.transform.localPosition.x + desLab.width + 30;
        this.copperLab.transform.localPosition = new Vector3(copperWith, -390, 0);
        setNeedMoneyLabel();

        clickDescPanel = content.AddComponent<PetMaterialPanel>();
        clickDescPanel.setType(2);
        clickDescPanel.setVPositon(new Vector3(556, -405, 0));


        // The frames are parented to gameObject rather than to content, so they are outside the
        // content UIPanel.
        bg01 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("pet", "pool_bg", "uiatlas"), 116, -182, 1, 1, 0);
        bg02 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("pet", "pool_bg", "uiatlas"), 341, -182, 1, 1, 0);
        bg03 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("pet", "pool_bg", "uiatlas"), 566, -182, 1, 1, 0);

        isCreate = true;
        // getInstance returns null until the first createUI has finished.
        instance = this;
    }
		
    /// <summary>
    /// 设置灵魄池数据
    /// </summary>
    /// <param name="vo"></param>
    public void setSoulData(PetSoulVO vo) {
        // The VO is stored before the delay, so each scheduled delaySetData reads whichever VO was
        // set last.
        this.thisPetSoulVO = vo;
        if (gameObject == null) return;
        Invoke("delaySetData",0.4f);
    }

	public void delaySetData()
    {
        // Returns without doing anything before createUI has made the slots or after dispose has
        // nulled them.
        if (tianSoul == null || diSoul == null || mingSoul == null || gameObject == null) return;
		petUtils.requestMoney(int.Parse(needID), needCount, JsonUtil.getInt(soulData, "1.needMoney.0"));
        moneyChange();
		// The third argument (1, 2, 3) is the same numbering that forgeSoulReturn switches on
		// through soul_type.
		tianSoul.setSoul(thisPetSoulVO.sky_soul, thisPetSoulVO.sky_value, 1);
        diSoul.setSoul(thisPetSoulVO.earth_soul, thisPetSoulVO.earth_value, 2);
		mingSoul.setSoul(thisPetSoulVO.life_soul, thisPetSoulVO.life_value, 3);
    }

    /// <summary>
    /// 自动购买勾选变化时，需要变化的金钱显示
    /// </summary>
    public void moneyChange() {
        buySomething.gameObject.SetActive(true);
		// The checkbox is restored from the shared flag, so its state carries over when data is
		// set again.
		buySomething.Selected = MountAndPetDataCenter.petSoulAutoBuy;
        desLab.text = LanUtil.getValue("105406") + ToolUtil.makeMaterialString(needID, needCount, desLab);
		copperLab.setText(MoneyConfig.makeMoneyString(JsonUtil.getInt(soulData, "1.needMoney.0"), 4));
        float copperWith = this.desLab.transform.localPosition.x + desLab.width + 30;
        this.copperLab.transform.localPosition = new Vector3(copperWith, -390, 0);
        setNeedMoneyLabel();
        // Unlike onBoxChange, this neither checks needID nor touches lblTip.
        this.moneyCost.gameObject.SetActive(buySomething.Selected);
        this.moneylab.gameObject.SetActive(buySomething.Selected);
    }

    /// <summary>
    /// 接收所需元宝信息
    /// </summary>
    /// <param name="data"></param>
    public void setPanelMoney(Proto51400152 data){
        needMoney = data;
        setNeedMoneyLabel();
    }
    /// <summary>
    /// When needMoney is null the label keeps whatever text it already had.
    /// </summary>
    private void setNeedMoneyLabel() {
        if (needMoney != null)
        {
            moneylab.setText(MoneyConfig.makeMoneyString(needMoney.need_gold, 3));
        }
    }

    /// <summary>
    /// First refreshes the gold text, then stores the flag, and then, if a material is configured,
    /// shows the gold labels and hides the long-press tip while auto-buy is on.
    /// </summary>
    private void onBoxChange(bool state) {
        setNeedMoneyLabel();
        MountAndPetDataCenter.petSoulAutoBuy = state;
        if (needID != "0")
        {
            this.moneyCost.gameObject.SetActive(buySomething.Selected);
            this.moneylab.gameObject.SetActive(buySomething.Selected);
            this.lblTip.gameObject.SetActive(!buySomething.Selected);
        }
    }

    bool isWaiting = false;
    /// <summary>
    /// 刷灵魄池回调
    /// </summary>
    /// <param name="vo"></param>
    public void forgeSoulReturn(PetSoulVO vo) {
        // A refine_flag of 0 takes the failure path, which clears isPlayingSoulEffect, shows an
        // alert and refreshes the cost labels. Otherwise an alert pairs a soul_type-specific text
        // with refine_value; types other than 1 to 3 show nothing, and this branch does not clear
        // isPlayingSoulEffect.
        if (vo.refine_flag == 0)
        { //失败
            petUtils.isPlayingSoulEffect = false;
            OperateAlert.getInstance().show(LanUtil.getValue("105408"));
            this.setNeedMoneyLabel();
            desLab.text = LanUtil.getValue("105406") + ToolUtil.makeMaterialString(needID, needCount, desLab);
            this.copperLab.setText(MoneyConfig.makeMoneyString(JsonUtil.getInt(soulData, "1.needMoney.0"), 4));
            float copperWith = this.desLab.transform.localPosition.x + desLab.width + 30;
            this.copperLab.transform.localPosition = new Vector3(copperWith, -390, 0);
        }
        else {
            switch (vo.soul_type) { 
                case 1:
					OperateAlert.getInstance().show(LanUtil.getValue("105409") + vo.refine_value);
                    break;
                case 2:
                    OperateAlert.getInstance().show(LanUtil.getValue("105410") + vo.refine_value);
                    break;
                case 3:
                    OperateAlert.getInstance().show(LanUtil.getValue("105411") + vo.refine_value);
                    break;
            } 
        }
    }

    /// <summary>
    /// 动态创建游戏对象的灵魄天，地，命刷新数据
    /// </summary>
    public void init() {
        // Each slot is checked for null on its own, because the first init runs before createUI
        // has made any of them; existing slots get currentLvl and oldValue set to -1 and their
        // effect objects destroyed.
        petUtils.isPlayingSoulEffect = false;
        if (tianSoul != null)
        {
            this.tianSoul.currentLvl = -1;
            this.tianSoul.oldValue = -1;
			tianSoul.destroyEffectGo();
            tianSoul.destroyClickEffectGo();
            tianSoul.destroyFlyEffectGo();
        }

        if (diSoul != null) {
            this.diSoul.currentLvl = -1;
            this.diSoul.oldValue = -1;
			diSoul.destroyEffectGo();
            diSoul.destroyClickEffectGo();
            diSoul.destroyFlyEffectGo();
        }

        if (mingSoul != null) {
            this.mingSoul.currentLvl = -1;
            this.mingSoul.oldValue = -1;
			mingSoul.destroyEffectGo();
			mingSoul.destroyClickEffectGo();
			mingSoul.destroyFlyEffectGo();
       }
		if (!isCreate) {
			createUI();
		}
		//显示窗口时还是需要发下协议请求宠物界面信息，否则，窗口打开会置灰
		//这样写是为了满足切换对象时，保持当前提示状态不变
		if (MountAndPetDataCenter.currentSelectPet != 0) {
			AppFacade.getInstance().SendNotification("sGetPetSoul");
		}

    }

    /// <summary>
    /// 获取实例
    /// </summary>
    /// <returns></returns>
    public static PetForgeSoul getInstance() {
        return instance;
    }

    public void dispose() {
        petUtils.isPlayingSoulEffect = false;
        StopCoroutine("delaySetData");
        if (mingSoul != null)
        {   //清空数据
            // Checked against mingSoul because desLab and moneylab exist only after createUI,
            // which makes the slots as well.
            this.desLab.text = LanUtil.getValue("105412") + MoneyConfig.makeMoneyString(0, 1, true);
            this.moneylab.setText(MoneyConfig.makeMoneyString(0, 3));
        }

        if (tianSoul != null)
        {
            // Only tianSoul is checked here; the other two are assumed present because createUI
            // makes all three together.
            tianSoul.resetData();
            diSoul.resetData();
            mingSoul.resetData();
        }

        // Each slot is disposed and then nulled, so a delaySetData still pending after this
        // returns at its null check.
        if (tianSoul != null) {
            tianSoul.dispose();
            tianSoul = null;
        }

        if (diSoul != null) {
            diSoul.dispose();
            diSoul = null;
        }

        if (mingSoul != null) {
            mingSoul.dispose();
            mingSoul = null;
        }

        if (clickDescPanel != null) {
            clickDescPanel.dispose();
            clickDescPanel = null;
        }

        if (bg01 != null) {
            bg01.Clean();
            bg01 = null;
        }

        if (bg02 != null) {
            bg02.Clean();
            bg02 = null;
        }

        if (bg03 != null) {
            bg03.Clean();
            bg03 = null;
        }
        // Unloads nine effect paths under effects/petMount, among them the three rongHe and three
        // lianHun ring effects that the slots loaded in createUI.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_jingLian_blue", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongwu_jinglian_prp", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_jingLian_red", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_rongHe_red", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_rongHe_purple", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_rongHe_blue", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_lianHun_ring_blue", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_lianHun_ring_purple", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_lianHun_ring_red", "effects/petMount"));
    }

    public bool isCreated() {
        return true;
    }

    /// <summary>
    /// getTitle returns localized text, while getEnglishTitle returns the same fixed string that
    /// Start gives the GameObject as its name.
    /// </summary>
    public string getTitle() {
        return LanUtil.getValue("105413");
    }

    public string getEnglishTitle() {
        return "PetForgeSoul";
    }
}
