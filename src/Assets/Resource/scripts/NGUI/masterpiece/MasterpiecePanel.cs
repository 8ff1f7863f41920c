/*
 * Builds and refreshes the masterpiece upgrade side panel from the masterpiece config. Start
 * creates every widget once. setData, called with the current act record, fills in costs,
 * progress, stars, attribute lines and the force number. The upgrade button goes through upgrade,
 * which may first show a popup when the shortfall priced in gold is positive and auto-buy is off;
 * Upgrade then sends sUpgradeMasterpiece with the autoBuy flag. setData needs Start to have run,
 * because it writes to the widgets and reads MAX_LVL, which Start fills in; lastLvl lets a later
 * call with isUpgrade detect a real rise and play the star effect.
 */
using AssemblyCSharp;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class MasterpiecePanel : MonoBehaviour
{
	/// <summary>
	/// Static and set from the config's max_lvl in Start. MasterpieceUtil and MasterpieceWindow
	/// also compare against it, so it stays zero until a panel has started.
	/// </summary>
	public static int MAX_LVL; //最大阶级

	/// <summary>
	/// Atlas backgrounds made in Start; OnDestroy calls Clean on each one and then empties the
	/// list.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

	private Dictionary<string, object> config;

	private UILabel lblForce;
	private UILabel lblProp;
	private UILabel lblNextProp;		//下一级属性

	private UILabel lblCost;		//所需一级丹
	private UILabel lblContinuousClick; //连续点击

	private MoneyLabel moneyLabel;
	private MoneyLabel moneyLabel2;

	private Button btnUpgrade;	//阶升按钮
	private ProgressBar bar;
	private List<UISprite> starList = new List<UISprite>(); //10颗星星
	private List<UISprite> upArrowList = new List<UISprite>(); //7个箭头

	private CheckBox autoUseBox;

	/// <summary>
	/// Record from the last setData call; getLackByGold reads its lvl to look up the cost entries.
	/// </summary>
	private Proto.ProtoFairyAct act;

	private BoxCollider bc;

	/// <summary>
	/// Attribute keys looked up as attr.&lt;key&gt;.&lt;lvl&gt; in the config. getPropDic,
	/// getUpgradeProp, getForce and getPropText all index these seven keys directly.
	/// </summary>
	private List<string> propStringList = new List<string>(){"attack","health","defence","crit","hit","dodge","toughness"};

	private UIEffect starEffect;

	/// <summary>
	/// Level seen by the previous setData call, used to detect a rise; it starts at 0.
	/// </summary>
	private int lastLvl;

    void Start()
    {
		UIAtlasSimpleBg rightBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("masterpiece","rightBg","uiatlas"),-13,-255,293,450);
		rightBg.depth = 2;
		cleanList.Add(rightBg);

		UIAtlasSimpleBg forceBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("masterpiece","force","uiatlas"),-40,-50,1,1);
		forceBg.depth = 2;
		cleanList.Add(forceBg);

		UISprite tall1 = UICreate.createUISprite(gameObject,"defaultBaseboard5",-11f,-85f);
		tall1.SetDimensions(283,27);
		tall1.depth = 2;

		UILabel lblProp1 = UICreate.createLabel(gameObject, "永久加成属性", -77, -85, 100, 30,20);
		lblProp1.fontSize = 22;
		lblProp1.effectStyle = UILabel.Effect.Outline;
		lblProp1.effectColor = new Color32(71,49,67,255);
		lblProp1.color = new Color32(60,253,255,255);
		lblProp1.depth = 2;

		lblContinuousClick = UICreate.createLabel(gameObject, LanUtil.getValue(110957), -114, -468, 100, 30,20);
		lblContinuousClick.effectStyle = UILabel.Effect.None;
		lblContinuousClick.depth = 2;

		lblCost = UICreate.createLabel(gameObject, "", -90, -325, 100, 30,20);
		lblCost.effectStyle = UILabel.Effect.None;
		lblCost.depth = 2;

		// A collider on the cost label makes it clickable to open the item detail; setData sets
		// its size and offset.
		bc =  lblCost.gameObject.AddComponent<BoxCollider>();
		UIEventListener.Get(bc.gameObject).onClick = ClickDetail;

		moneyLabel = UICreate.createMoneyLabel(gameObject,UICreate.MoneyType.bindCopper,-75f,-349f,-0.01f);
		moneyLabel.setLabelEffct(UILabel.Effect.None);
		moneyLabel.setDepth(2);

		moneyLabel2 = UICreate.createMoneyLabel(gameObject,UICreate.MoneyType.gold,-62f,-468f,-0.01f);
		moneyLabel2.setLabelEffct(UILabel.Effect.None);
		moneyLabel2.setDepth(2);
		// The gold cost starts hidden; onBoxChange shows it in place of lblContinuousClick when
		// auto-buy is checked.
		moneyLabel2.gameObject.SetActive(false);

		lblForce = UICreate.createLabel(gameObject, "", -11, -52, 100, 30,20);
		lblForce.fontSize = 26;
		lblForce.effectStyle = UILabel.Effect.Outline;
		lblForce.effectColor = new Color32(71,49,67,255);
		lblForce.name = "lblForce";
		lblForce.depth = 2;

		lblProp = UICreate.createLabel(gameObject, "", 0, 0, 100, 30,20);
		lblProp.effectStyle = UILabel.Effect.None;
		lblProp.alignment = NGUIText.Alignment.Left;
		lblProp.pivot = UIWidget.Pivot.Right;
		lblProp.depth = 2;
		lblProp.name = "lblProp";

		lblNextProp = UICreate.createLabel(gameObject, "", 45, -197, 100, 30,20);
		lblNextProp.effectStyle = UILabel.Effect.None;
		lblNextProp.depth = 2;
		lblNextProp.name = "lblNextProp";

		bar = UICreate.createProgressBar(gameObject);
		bar.setDepth(2);
		bar.setSize(198,35);
		bar.setLocation(-117,-264);
		bar.styleName = "ProgressBar_upgrade";
		bar.showLeftRight = 1;

		btnUpgrade = UICreate.createButton(gameObject,LanUtil.getValue("108406"),-11,-393,125,54,22);
		btnUpgrade.name = "btnUpgrade";
		btnUpgrade.setDepth(2);
		btnUpgrade.onClick = upgrade;
		btnUpgrade.isCanContinueClick = true;

		autoUseBox = UICreate.createCheckBox(gameObject,LanUtil.getValue("100575"),-100,-441);
		autoUseBox.name = "autoUseBox";
		autoUseBox.onStateChange = onBoxChange;

		// Ten stars in a row, 27 units apart from x -135, so the last star sits at -135 + 9*27 =
		// 108.
		for(int i = 0 ; i < 10 ; i ++){
				UISprite star = UICreate.createUISprite(gameObject,"equipStar0",0,0);
				star.transform.localPosition = new Vector3(-135 + i * 27,-297f,0f);
				star.SetDimensions(28,28);
				star.depth = 3;
				star.name = "star" + i;
				starList.Add(star);
		}

		// Seven arrows, matching the seven lines printed by getPropText, stepped 20.33 units down
		// from y -115; they stay hidden until setData shows them below MAX_LVL.
		for(int i = 0 ; i < 7 ; i ++){
			UISprite arror = UICreate.createUISprite(gameObject,"up_arrow",22,-115 - i * 20.33f);
			arror.depth = 3;
			arror.gameObject.SetActive(false);
			arror.SetDimensions(18,18);
			upArrowList.Add(arror);
		}
		// MAX_LVL has to be set before any setData call, since setData branches on it.
		MAX_LVL = JsonUtil.getInt(MasterpieceUtil.getConfig(),"max_lvl");

		starEffect = UICreate.createEffect(gameObject,UrlManager.ModelPath("GUI_starMove","effects/talismanEffect"));
		starEffect.gameObject.SetActive(false);

	}

	/// <summary>
	/// When auto-buy is checked, the gold cost label replaces the continuous-click hint; when it is
	/// unchecked, the hint comes back.
	/// </summary>
	private void onBoxChange(bool state){
		moneyLabel2.gameObject.SetActive(state);
		lblContinuousClick.gameObject.SetActive(!state);
	}

	/// <summary>
	/// Asks for confirmation only when gold would be spent, auto-buy is off, and tipsDic2 holds no
	/// true entry under "masterpiece". In every other case it sends at once. Confirming the popup
	/// runs autoAndUpgrade.
	/// </summary>
	private void upgrade(GameObject go){
		if(getLackByGold() > 0 && !autoUseBox.Selected){
			bool tLocalKey = false;
			if(!NoMoreTipsWindow.tipsDic2.TryGetValue("masterpiece",out tLocalKey) || !tLocalKey)
			{
				NoMoreTipsWindow.boxShow = true;
				NoMoreTipsWindow.showPopup("masterpiece",
				                           string.Format(LanUtil.getValue(110958),getLackByGold()), 
				                           autoAndUpgrade,null,LanUtil.getValue(107426),LanUtil.getValue(107427));
			}
			else
				Upgrade();
		}
		else
			Upgrade();
	}

	/// <summary>
	/// Turns auto-buy on before sending, so the request carries autoBuy true.
	/// </summary>
	private void autoAndUpgrade(){
		autoUseBox.Selected = true;
		Upgrade();
	}

	/// <summary>
	/// The id 1 goes out as pre_act_id through MasterpieceProxy.sUpgradeMasterpiece; the reply
	/// reaches MasterpieceWindow.rUpgrade, which calls setData with isUpgrade true.
	/// </summary>
	private void Upgrade(){
		Hashtable param = new Hashtable();
		param["id"] = 1;
		param["autoBuy"] = autoUseBox.Selected;
		AppFacade.getInstance().SendNotification("sUpgradeMasterpiece",param);
	}

	/// <summary>
	/// Opens the detail view for item 201300013 with pack type 4; the ToolVO built first is
	/// replaced by the one from PackVo.
	/// </summary>
	public void ClickDetail(GameObject go)
	{
		ToolVO vo = new ToolVO();
		vo = MoreUtil.PackVo("201300013");
		vo.packType = 4;
		ItemDetailUtil.openDetail(12,vo);
	}

	private void OnDestroy(){
		foreach(UIAtlasSimpleBg bg in cleanList){
			bg.Clean();
		}
		cleanList.Clear();
	}

	//缺少的一级丹需要消耗的元宝数目
	private int getLackByGold(){
		// Prices the shortfall in gold: missing items times the item's goldPrice, plus missing
		// copper at 1000 per gold, rounded up. For example, need 5 and have 3 at goldPrice 10, and
		// need 2500 copper with 1000 held: 2*10 + ceil(1500/1000) = 22.
		int pillNeed = JsonUtil.getInt(MasterpieceUtil.getConfig(),"cost." + act.lvl+".201300013");
		int pillHas = PackListUtil.getInstance().getVoInBag("201300013").counts;
		int pillLack = pillNeed > pillHas ? pillNeed - pillHas : 0;

		int moneyNeed = JsonUtil.getInt(MasterpieceUtil.getConfig(),"cost." + act.lvl+".money.3");
		// Bound and unbound copper are added together when checked against the copper cost.
		int moneyHas = PlayerData.getInstance().data.moneyData.bind_coppper+PlayerData.getInstance().data.moneyData.copper;
		int moneyLack = moneyNeed > moneyHas ? moneyNeed - moneyHas : 0;

		// Dividing by 1000f keeps the fraction, so CeilToInt counts any remainder as one more
		// gold.
		return  pillLack * MoreUtil.PackVo("201300013").goldPrice + Mathf.CeilToInt(moneyLack/1000f);
	}

	internal void setData(Proto.ProtoFairyAct act,bool isUpgrade = false)
	{
		// Stored first, because getLackByGold further down reads it.
		this.act = act;

		//需要物品
		if(act.lvl < MAX_LVL){
			// Cost entries are keyed by the current level, which gives the price of the next step.
			int pillNeed = JsonUtil.getInt(MasterpieceUtil.getConfig(),"cost." + act.lvl+".201300013");
			lblCost.text = LanUtil.StringProfile(LanUtil.getValue(110391),ToolUtil.makeMaterialString("201300013",pillNeed,lblCost,2,true));
			// The 80x30 box is shifted 80 units right of the label's centre.
			bc.size = new Vector3(80f,30f);
			bc.center = new Vector3(80f,0f);

            //消耗银币
			int moneyNeed = JsonUtil.getInt(MasterpieceUtil.getConfig(),"cost." + act.lvl+".money.3");
			moneyLabel.setText(MoneyConfig.makeMoneyString(moneyNeed,4,true));

			// Gold needed for the current shortfall; it is visible only while auto-buy is checked.
			moneyLabel2.setText(MoneyConfig.makeMoneyString(getLackByGold(),3,true));

			// Progress toward the next level is counted out of 1000.
			bar.setMax(1000);
			bar.setValue(act.process);
			bar.setText(act.process+"/"+1000);
		}else{
			// At MAX_LVL every cost and upgrade control is hidden, the hint label is reused as a
			// large status message, and the bar is drawn full.
			moneyLabel.gameObject.SetActive(false);
			moneyLabel2.gameObject.SetActive(false);
			lblCost.gameObject.SetActive(false);
			lblContinuousClick.text = LanUtil.getValue(110959);
			lblContinuousClick.fontSize = 30;
			lblContinuousClick.gameObject.SetActive(true);
			lblContinuousClick.transform.localPosition = new Vector3(-70f,-398f);
			btnUpgrade.gameObject.SetActive(false);
			autoUseBox.gameObject.SetActive(false);

			bar.setMax(1000);
			bar.setValue(1000);
			bar.setText(1000+"/"+1000);
		}

		//设置星星

		int s = act.lvl%10;
		// Stars show the position within a band of ten levels: lvl 23 lights 3 and lvl 30 lights
		// none. At MAX_LVL all ten are lit.
		for(int i = 0 ; i < starList.Count ;i ++){
			if(act.lvl < MAX_LVL){
				if(i < s)
					starList[i].spriteName = "equipStar1";
				else
					starList[i].spriteName = "equipStar0";
			}else
			{
				starList[i].spriteName = "equipStar1";
			}
		}



		// Plays only for a real rise passed in from an upgrade reply. s picks the newly lit star;
		// when a band has just closed (lvl%10 is 0) or MAX_LVL is reached, the tenth star is used.
		// For example, going from 29 to 30 gives s 0, which becomes 10, so the effect starts at
		// star index 9.
		if(isUpgrade && act.lvl > lastLvl){
			if(act.lvl == MAX_LVL || s == 0)
				s = 10;
			starEffect.transform.localPosition = starList[s-1].transform.localPosition;
			starEffect.gameObject.SetActive(true);
			// The move runs for 0.4 s in local space; disableStar hides the effect 0.5 s later,
			// just after the move ends.
			iTween.MoveTo(starEffect.gameObject,iTween.Hash("position",new Vector3(-675f,-255f,0f),"time",0.4f,"islocal",true));
			Invoke("disableStar",0.5f);
		}

		// Updated on every call, so the first data load only sets the baseline and plays no
		// effect.
		lastLvl = act.lvl;

		//设置属性  目前只设置幻化外的属性
		if(act.lvl < MAX_LVL){
			// Current totals go on the left, and next-level gains are shown beside them as green
			// "+" lines.
			lblProp.text = getPropText(getPropDic(act.lvl));
			lblProp.transform.localPosition = new Vector3(6,-176);
			lblNextProp.text = getPropText(getUpgradeProp(),false);
			lblNextProp.transform.localPosition = new Vector3(33,-176);
		}else{
			// At the top level only the totals are shown, shifted right, and the next-level text
			// is cleared.
			lblProp.text = getPropText(getPropDic(act.lvl));
			lblProp.transform.localPosition = new Vector3(44,-176);
			lblNextProp.text = "";
		}

		setArrowsVisible(act.lvl < MAX_LVL);
		//力量
		lblForce.text = getForce(getPropDic(act.lvl)).ToString();

	}

	private void disableStar(){
		starEffect.gameObject.SetActive(false);
	}

	private void setArrowsVisible(bool visible){
		foreach(UISprite arrow in upArrowList){
			arrow.gameObject.SetActive(visible);
		}
	}

	/// <summary>
	/// Combat rating from a level's totals. Attack, defence, crit and toughness count once, health
	/// counts at 1/50, and hit and dodge count double. It then adds attack times the player's
	/// damage and defence times 2 times reduction, doubles the sum and truncates it. For example,
	/// with damage and reduction at 0, attack 100, health 1000 and the rest 0, the result is (100 +
	/// 20)*2 = 240.
	/// </summary>
	private int getForce(Dictionary<string,int> proDic){
		double force = 0;
		force += proDic["attack"] + proDic["defence"] + proDic["health"]/50f + proDic["hit"]*2 + proDic["dodge"]*2  + proDic["crit"] + proDic["toughness"] +  proDic["attack"]*PlayerData.getInstance().data.damage + proDic["defence"]*2*PlayerData.getInstance().data.reduction;
		force*=2;
		return (int)force;
	}

	/// <summary>
	/// Per-key gain from lvl to lvl+1; for example, attack 120 at the next level and 100 now gives
	/// 20.
	/// </summary>
	private Dictionary<string,int> getUpgradeProp(){
		Dictionary<string,int> propList = new Dictionary<string,int>();
		foreach(string type in propStringList){
			propList.Add(type,getPropDic(act.lvl+1)[type] - getPropDic(act.lvl)[type]);
		}
		return propList;
	}

	private Dictionary<string,int> getPropDic(int lvl){
		Dictionary<string,int> propList = new Dictionary<string,int>();
		foreach(string type in propStringList){
			// Reads keys such as attr.attack.12.
			int value = JsonUtil.getInt(MasterpieceUtil.getConfig(),"attr."+type +"."+lvl);
			propList.Add(type,value);
		}
		return propList;
	}

	/// <summary>
	/// With need true, each line gets a label from language keys 104902 to 104908. With need false,
	/// each line starts with "+" and the whole text is wrapped in the [00ff00]...[-] colour tag.
	/// The line order (health, attack, defence, crit, toughness, hit, dodge) differs from
	/// propStringList.
	/// </summary>
	private string getPropText(Dictionary<string,int> propList,bool need = true){
		return LanUtil.StringProfile(need ? "" : "[00ff00]",
									 	propText(2,need),propList["health"].ToString(),"\n",
									 	propText(3,need),propList["attack"].ToString(),"\n",
									 	propText(4,need),propList["defence"].ToString(),"\n",
									 	propText(5,need),propList["crit"].ToString(),"\n",
										propText(6,need),propList["toughness"].ToString(),"\n",
										propText(7,need),propList["hit"].ToString(),"\n",
										propText(8,need),propList["dodge"].ToString(),
									 	"[-]");
	}

	private string propText(int index,bool need){
		// Builds the key by concatenating strings, so index 2 gives "104902".
		return need ? LanUtil.getValue("10490" + index) : "+";
	}
}
