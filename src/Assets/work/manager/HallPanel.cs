/*
 * Builds the faction hall page: a level header with tip text and an experience bar, a four-column
 * grid of activity icons read from faction config, and an optional highlight effect for salary.
 * createChildren creates the widgets and sets isInitOver, then fills the header from PlayerData
 * through setData and replays any salary status that arrived before the icons existed. rSalary
 * stores the status in the static has field and loads the effect (freeLoad attaches it) or
 * destroys it. It then passes the status to the icon named factionSalary. clean destroys or pools
 * the created widgets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class HallPanel : FactionBasePanel
{

	private UIAtlasSimpleBg iconImage;
	private UILabel lvlTipsLabel;
	private ProgressBar bar;
	
	private UIPanel bgcontain;
	private UIPanel contain;
	private List<FactionIconItem> iconList;
	private UILabel roleTipsText;
	private UISprite containerBg;
	private UISprite exptitle;
	/// <summary>
	/// Salary status waiting to be replayed by createChildren; -1 means nothing is pending. It is
	/// set only when rSalary runs before the factionSalary icon exists.
	/// </summary>
	private  int _hasSalary = -1;
	private UISprite flowBoard;
	/// <summary>
	/// Points at the most recently built panel, since createChildren overwrites it.
	/// </summary>
	public static HallPanel instance;
	public HallPanel()
		: base()
	{
		
		
	}
	 /// <summary>
	 /// Makes sure rSalary asks for the effect asset at most once per panel instance.
	 /// </summary>
	 bool is_first = true;
	/// <summary>
	/// Created by freeLoad and destroyed by rSalary when the status is anything other than 1.
	/// </summary>
	private UnityEngine.GameObject currentItemEffect;
	protected override void createChildren()
	{
		base.createChildren();
		iconList = new List<FactionIconItem>();
		instance = this;

		if (containerBg == null) {

			containerBg = UICreate.createUISprite(gameObject, "defaultBaseboard2", 330, -65.5f, null, null);
			containerBg.SetDimensions(681, 123);
		}
		
		if (flowBoard == null) {
			// The sprite is a child of containerBg, so it moves and is destroyed with it. It is
			// mirrored on both axes, rotated 140 degrees and pushed to the top-right corner plus 6
			// units. With integer widths: x = 681/2 - 84/2 + 6 = 340 - 42 + 6 = 304, and y = 123/2
			// - 46/2 + 6 = 61 - 23 + 6 = 44.
			flowBoard = UICreate.createUISprite(containerBg.gameObject, "flowerDecorate0", 0, 0, null, null);
			flowBoard.SetDimensions (84, 46);
			flowBoard.transform.localScale=new Vector2(-1,-1);
			flowBoard.transform.localEulerAngles=new UnityEngine.Vector3(0,0,140);
			flowBoard.depth=containerBg.depth;
			flowBoard.transform.localPosition = new Vector2((containerBg.width/2)-(flowBoard.width/2)+6,(containerBg.height/2)-(flowBoard.height/2)+6);
		}
		//exptitle
		if (exptitle == null) {
			exptitle = UICreate.createUISprite(gameObject, "titleBg6", 367, -36f, null, null);
			exptitle.SetDimensions(530, 34);
		}

		if (iconImage == null) {
				string iconPath = UrlManager.ModuleAtlasPath ("faction", "faction_icon", "uiatlas");
			  iconImage = UICreate.createUIAtlasSimpleBg (gameObject, iconPath, 60, -60, 80, 80);
			  // Replaces the position passed at creation, moving the icon from y -60 to y -54.
			  iconImage.setLocation(60,-54,0);
              iconImage.depth=1;
		} 
        if(lvlTipsLabel==null)
        {
            lvlTipsLabel = UICreate.createLabel(this.gameObject, "label", 0, 0, 100, 30);
			lvlTipsLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            lvlTipsLabel.name = "lvlTipsLabel";
			lvlTipsLabel.transform.localPosition = new Vector3 (158, -36, 0);
            lvlTipsLabel.SetDimensions(400,40);
			lvlTipsLabel.effectStyle=global::UILabel.Effect.None;
			lvlTipsLabel.fontSize=20;
        }
        if (bar == null)
        {
            bar = UICreate.createProgressBar(this.gameObject);
            bar.setSize(425, 30);
            bar.setLocation(128, -76);
            // The 1/100 is only a placeholder; setData at the end of createChildren replaces it
            // with real experience values.
            bar.setMax(100);
            bar.setValue(1);
            bar.setText("1/100");
            bar.styleName = "ProgressBarGreen";
        }
       roleTipsText= UICreate.createHyLabel(gameObject, LanUtil.getValue(100685), 617, -75, onClickIntroduceHandler);

	   Dictionary<string,object> item = null;
	   // Each entry must be a dictionary with a "res" key. Its index sets the grid cell and its
	   // "res" value becomes the GameObject name.
	   List<object> iconUrlList = FactionUtil.config["activitys"] as List<object>;
	    for (int i = 0; i < iconUrlList.Count; i++)
	    {
	        item = iconUrlList[i] as Dictionary<string,object>;
	        FactionIconItem	iconItem=null;
	        GameObject gb=new GameObject();
	        iconItem=gb.AddComponent<FactionIconItem>();
	        // getIconByName matches on this name, so rSalary can only find the salary icon if one
	        // entry's res is "factionSalary".
	        gb.name=item["res"].ToString();
	        gb.layer=gameObject.layer;
	        gb.transform.parent=gameObject.transform;
	        // Four icons per row, 150 apart, with rows 130 apart. For example, i = 5 gives column
	        // 1 and row 1, so the icon sits at (210, -295).
	        iconItem.setLocation(60 + (i % 4) * 150, -165 - (i / 4) * 130,0);
	        iconItem.setValue(item);
	        iconList.Add(iconItem);
	    }
		// Must be set before setData, which returns early while isInitOver is false.
		isInitOver = true;
        this.setData();
        // Applies a salary status that rSalary stored while iconList was still null.
        if (_hasSalary != -1)
            this.rSalary(_hasSalary);
  }
  
  void onClickIntroduceHandler(GameObject go){
        IntroduceWindow.getInstance( FactionUtil.config["factionTips"].ToString(),-1).show();
  }



        /// <summary>
        /// Last status passed to rSalary, shared by every instance.
        /// </summary>
        public static int has = -1;
    public void setData()
    {
        if (!isInitOver)	return;
        // Below the configured maximum, the format gets the level, totalExp - currentExp and the
        // next level. For example, lvl 3, totalExp 500 and currentExp 200 give 3, 300 and 4. At or
        // above the maximum, only the level is passed.
        if (PlayerData.getInstance().data.factionVo.lvl < System.Convert.ToInt32(FactionUtil.config["factionMaxLv"]))
        {
           
            lvlTipsLabel.text = string.Format(LanUtil.getValue("100622"), PlayerData.getInstance().data.factionVo.lvl, PlayerData.getInstance().data.factionVo.totalExp - PlayerData.getInstance().data.factionVo.currentExp, PlayerData.getInstance().data.factionVo.lvl + 1);
        }
        else
        {
            lvlTipsLabel.text = string.Format(LanUtil.getValue("100713"), PlayerData.getInstance().data.factionVo.lvl);
        }
        bar.setMax(PlayerData.getInstance().data.factionVo.totalExp);
        bar.setValue(PlayerData.getInstance().data.factionVo.currentExp);
        bar.setText(PlayerData.getInstance().data.factionVo.currentExp + "/" + PlayerData.getInstance().data.factionVo.totalExp);
    }

    /// <summary>
    /// Has no effect until freeLoad has created the effect.
    /// </summary>
    public void ShowSalary(bool b)
    {
        if(currentItemEffect!=null)
            currentItemEffect.gameObject.SetActive(b);
    }

    public void rSalary(int hasSalary)
    {
        has = hasSalary;
        if (hasSalary == 1)
        {
            // The asset is requested only if no effect exists and no request has been made yet, so
            // repeated status-1 calls do not load it again.
            if (currentItemEffect == null)
                if (is_first == true)
                {
                    LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_zhanbu_select", "effects"), this.freeLoad);
                    is_first = false;
                }
        }
		else
        {
            if (currentItemEffect != null)
            {
                UnityEngine.GameObject.Destroy(currentItemEffect);
                currentItemEffect = null;
            }
        }
		// If the icon is missing (before createChildren or after clean), the status is kept in
		// _hasSalary so createChildren can replay it.
		FactionIconItem salaryItem=getIconByName("factionSalary");
		if(salaryItem!=null){
			//const (1:有俸禄领取2:当日不可领取3:无宿老)
			 salaryItem.showSalaryTip(hasSalary);
		}else{
			_hasSalary=hasSalary;		
		}
    }

    /// <summary>
    /// Load callback for the effect bundle. It instantiates the prefab, parents it at scale one
    /// under the panel at (111, -200, 1) and resets its shaders.
    /// </summary>
    public void freeLoad(LoadParam param)
    {
        this.currentItemEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_zhanbu_select")) as UnityEngine.GameObject;
        this.currentItemEffect.transform.parent = this.gameObject.transform;
        this.currentItemEffect.transform.localScale = UnityEngine.Vector3.one;
		this.currentItemEffect.transform.localPosition=new UnityEngine.Vector3(111,-200,1);
        this.currentItemEffect.name = "currentItemEffect";
		EffectUitl.resetShader(currentItemEffect.transform,false);
        // Called only after the prefab has been taken from param.assetbundle and instantiated.
        LoadManager.getInstance().removeResource(param.url);
    }
    /// <summary>
    /// Linear search that returns the first icon whose GameObject name equals btnName. It returns
    /// null when no icon matches or when iconList is null.
    /// </summary>
    private FactionIconItem getIconByName(String btnName)
    {
		     FactionIconItem iconUrl = null;
		    if (iconList == null) return null;
			int len = iconList.Count;
			
			for (int i = 0; i < len; i++) {
		            FactionIconItem item = iconList[i];
					if(item.name==btnName){
						iconUrl=item;
						break;
					}
		        }
        return iconUrl;
    }
	public override void init(){
		AppFacade.getInstance().SendNotification("rHideFactionMenu");

    }
	public override  void dispose(){
    }
	
	public bool isCreated()
	{
			
		return true;
	}
	
	public override string getTitle ()
	{
		return LanUtil.getValue ("100624");
	}
	
	public override string getEnglishTitle ()
	{

		return "HallPanel";
	}
			public override void clean()
	{
		
		if (containerBg != null) {
			// Destroying the background also removes flowBoard, which is its child.
			UnityEngine.GameObject.Destroy (containerBg.gameObject);
			containerBg = null;
		}
		if (exptitle != null) {
			UnityEngine.GameObject.Destroy (exptitle.gameObject);
			exptitle = null;
		}
		if (iconImage != null) {
			iconImage.Clean ();
			iconImage = null;
		}

		if (iconList != null) {
			FactionIconItem item;
			int len = iconList.Count;
			for (int i = 0; i < len; i++) {
				item = iconList [i];
				item.clean ();
			}
			iconList.Clear ();
			iconList = null;
		}
	    
		// Labels go back to UIPool instead of being destroyed.
		UIPool.retrunUILabel (lvlTipsLabel);
		UIPool.retrunUILabel (roleTipsText);
	}
}
