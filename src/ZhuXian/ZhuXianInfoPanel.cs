/*
 * Shows a scene's name, countdown, floor progress and remaining monster count, plus revive count
 * and award status in scenes whose id divided by 1000 is 28. The constructor publishes the panel
 * in the static instance. Start loads an atlas module whose callback, initUI, builds the labels
 * and then replays any Proto50400903 that setData stored earlier. setData starts the onFresh tick
 * through TimeManager; each tick lowers leftCount, rewrites the timer label and feeds
 * FubenStarPanel's progress. stopTimer and startTimer pause and resume that tick, and OnDestroy
 * clears instance, unloads the atlas and removes the tick.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class ZhuXianInfoPanel : MonoBehaviour {
	
	/// <summary>
	/// Set in the constructor and cleared in OnDestroy.
	/// </summary>
	public  static ZhuXianInfoPanel instance;
	/// <summary>
	/// Read once, by initUI, to call SetAward; later updates must call SetAward directly.
	/// </summary>
	public static int Num;
	/// <summary>
	/// Starts at 0 and holds the last current_floor, so addThing runs only when the floor changes
	/// in a scene that FuBenUtil.isZhuXianFuBen accepts.
	/// </summary>
	private int floor;
	private UILabel lblName;
	private UILabel lblLeftTime;
	private UILabel lblRevive;
	private UILabel lblFloor;
	private UILabel lblKillInfo;
	private UILabel lblMonsterInfo;
	private NumberImage imgNum;
	private UIAtlas atlas;
	private UISprite bg;
	private UILabel lblLiveTime;
	/// <summary>
	/// Cached so that initUI can apply data that arrived before the atlas finished loading, and so
	/// onFresh can read total_sec.
	/// </summary>
	private Proto50400903 data;
	private UILabel lblAward;
	private UISprite taskbg;
	private UISprite titleBg;
	
	public ZhuXianInfoPanel()
	{
		instance = this;
	}

	/// <summary>
	/// Seconds left on the countdown; onFresh lowers it by one per tick.
	/// </summary>
	private int leftCount;
	
	void Start()
	{
        Invoke("Delay", 0.5f);
        // Any '?' is stripped from the atlas path before loading; initUI receives the loaded atlas
        // in its LoadParam.
        LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""),
            initUI, null, null, null, 2);
	}
    private void Delay()
    {


    }
	
    void initBg()
    {
        bg = UICreate.createUISprite(gameObject, "task_bg", -10, 39, null, MyUISettings.atlas);
        bg.SetDimensions(220, 274);
        bg.depth = -1;
        bg.depth = -1;

        titleBg = UICreate.createUISprite(gameObject, "fubenTitleBg", -1, 158);
        titleBg.SetDimensions(216, 31);
        titleBg.type = UISprite.Type.Sliced;
    }
    void initUI(LoadParam param)
    {
        atlas = param.uiatlas;
        initBg();
		lblName = UICreate.createLabel(gameObject,"",0,0,100,30,20);
        lblName.pivot  = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, 157, 0);

        // The lookup key is the scene id followed by ".name"; for example, scene 20831 reads
        // "20831.name" from the "scene" config.
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
        lblName.color = (new Color32(249, 191, 65, 255));
        lblName.effectStyle = UILabel.Effect.None;

        lblLeftTime = UICreate.createLabel(gameObject, LanUtil.getValue("102303")+"0:00", -81, 38, 100, 30, 20);
        lblLeftTime.color = new Color(49f/255, 221f/255, 101f/255);
		lblFloor = UICreate.createLabel(gameObject, "", -81,71,100,30,20);
        lblFloor.color = new Color(1f, 253f / 255, 74f / 255);
		lblKillInfo = UICreate.createLabel(gameObject,LanUtil.getValue("102628"),-80,-20,100,30,20);
        lblKillInfo.color = new Color(1f, 253f / 255, 74f / 255);
        lblKillInfo.pivot = UIWidget.Pivot.TopLeft;
        imgNum = UICreate.create<NumberImage>(gameObject, 0, -56);
		imgNum.prefix = "a";

        // Integer division: for example, 28003 / 1000 = 28. Only these scenes create lblLiveTime
        // and lblAward and hide the number image and kill label; in other scenes both labels stay
        // null.
        if (((int)(PlayerData.getInstance().data.sceneId / 1000)) == 28)
        {
            lblLiveTime = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lblLiveTime.gameObject.transform.localPosition = new Vector3(-80, 9, 0);
            lblLiveTime.color = new Color(49f / 255, 221f / 255, 101f / 255);
            imgNum.gameObject.SetActive(false);
            lblKillInfo.gameObject.SetActive(false);

            //悬煌界奖励
            lblAward = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lblAward.pivot = UIWidget.Pivot.Left;
            lblAward.gameObject.transform.localPosition = new Vector3(-80, -25);
        }

        // Replays data that setData stored while imgNum was still null.
        if (data != null)
            setData(data);

        SetAward(Num);
    }

    public void SetAward(int num)
    {
        if (((int)(PlayerData.getInstance().data.sceneId / 1000)) == 28)
        {
            if (lblAward != null)
            {
                // Wraps the text in NGUI colour tags: red when num > 0, green otherwise. Nothing
                // changes outside scene group 28 or before lblAward exists.
                if (num > 0)
                    lblAward.text = "[ff0000]本层奖励已获取[-]";
                else
                    lblAward.text = "[00ff00]本层奖励未获取[-]";
            }
        }
    }

	
	
	public void setData(Proto50400903 data)
	{
		this.data = data;
		
		// Before initUI has run, the data is only stored.
		if (imgNum == null)
			return;
		
		
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
		leftCount = data.left_sec;
		string str = "";
		int amount = 0;
		// Sums left_amount over every monster entry; for example, 3 and 5 give 8.
		for (int i = 0, len = data.monster_rec.Count; i < len; i++)
		{
			ProtoMonster pro = data.monster_rec[i];
			str = LanUtil.getValue("102628")+pro.left_amount;
			amount += pro.left_amount;
		}
        if (imgNum != null)
        {
            imgNum.setNum(amount, "");
            
            // The floor total depends on the scene id. sceneId / 10 == 2083 (e.g. 20835) gives
            // "/3"; sceneId / 1000 == 28 gives "/7" plus the revive text; any other id gives "/5".
            // The two ranges cannot overlap, because 20835 / 1000 is 20.
            if ((int)(PlayerData.getInstance().data.sceneId / 10) == 2083)
                lblFloor.text = LanUtil.getValue("102629") + data.current_floor+"/3";
            else if (((int)(PlayerData.getInstance().data.sceneId / 1000)) == 28)
            {
                lblFloor.text = LanUtil.getValue("102629") + data.current_floor+"/7";
                // lblLiveTime exists here because it is created under the same scene-28 test in
                // initUI.
                lblLiveTime.text = string.Format("本层复活次数:{0}/{1}",data.left_relive,data.total_relive); 
            }
            else
                lblFloor.text = LanUtil.getValue("102629") + data.current_floor+"/5";
        }
		FuBenUtil.left_relive = data.left_relive;
		// The tick starts only when seconds remain.
		if (leftCount > 0)
			TimeManager.add(onFresh);

        if (floor != data.current_floor && FuBenUtil.isZhuXianFuBen())
        {
            floor = data.current_floor;
            addThing();
        }		
		
        if (FuBenUtil.isZhanYaoFuBen() && lblFloor != null)
        {
            // Publishes chapter and piece to FuBenUtil and replaces the floor text with a config
            // entry keyed "piece.(chapter-1).guanka"; for example, piece 2, chapter 3 reads
            // "2.2.guanka".
            FuBenUtil.chapter = data.chapter;
            FuBenUtil.piece = data.piece;
            lblFloor.text = LanUtil.getValue("102630") + JsonUtil.getString(ConfigManager.getInstance().getMiniJson("zhanyao_fuben"),
                data.piece+ "." + (data.chapter-1) + ".guanka");
        }
	}
	
	/// <summary>
	/// Writes lblLiveTime directly, so it expects a scene-28 panel whose initUI has run.
	/// </summary>
	public void updateReveive(Proto80400903 data)
	{
		FuBenUtil.left_relive = data.left_relive;
		lblLiveTime.text = string.Format("本层复活次数:{0}/{1}", data.left_relive, data.total_relive); 
	}
	
	/// <summary>
	/// The displayed number is data.left_monster, not the summed amount.
	/// </summary>
	public void updateMonster(Proto80400902 data)
	{
		string str = "";
		int amount = 0;
		for (int i = 0, len = data.monster_rec.Count; i < len; i++)
		{
			Proto.ProtoMonster pro = data.monster_rec[i];
			str = LanUtil.getValue("102628") + pro.left_amount;
			amount += pro.left_amount;
		}
		if (imgNum != null && imgNum.transform != null)
			imgNum.setNum(data.left_monster, "");
	}
	
	private void addThing()
	{

	}
	
	public void updateThing(int floor)
	{
	}
	
	/// <summary>
	/// Halts the star panel and the countdown tick, then starts checkAtlas every 0.5 s and
	/// checkRoute every 1 s, both after a one-second delay.
	/// </summary>
	public void stopTimer()
	{
        if (FubenStarPanel.instance != null)
		    FubenStarPanel.instance.stop();
		TimeManager.remove(onFresh);

        //特殊处理
        InvokeRepeating("checkAtlas", 1, 0.5f);
        InvokeRepeating("checkRoute", 1, 1);
	}
	
	public void startTimer()
	{
		if (leftCount > 0)
			TimeManager.add(onFresh);
        if (FubenStarPanel.instance != null)
		    FubenStarPanel.instance.start();
	}
    
    /// <summary>
    /// If the star panel exists and bg lacks a textured atlas, bg borrows that panel's atlas and
    /// scale is restored. The parameterless CancelInvoke then stops every pending Invoke on this
    /// behaviour, including checkRoute and any scheduled goExit. Otherwise the panel shrinks to
    /// 0.01 scale while bg has no texture.
    /// </summary>
    void checkAtlas()
    {
        if (FubenStarPanel.instance != null && bg != null && (bg.atlas == null || bg.atlas.texture == null))
        {
            transform.localScale = Vector3.one;
            bg.atlas = FubenStarPanel.instance.atlas;
            CancelInvoke();
        }
        else
        {
            if (bg == null || bg.atlas == null || bg.atlas.texture == null)
                transform.localScale = Vector3.one * 0.01f;
            else
                transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Makes GlobalVar.map.drawNow() run once per run of ticks. It is reset whenever
    /// FubenCountDownPanel2 is present, so the redraw repeats after that panel closes.
    /// </summary>
    bool draw = false;
	private void onFresh()
	{
        //puzzle 副本窗口存在，此处不刷新
        if (FubenCountDownPanel2.instance != null)
        {
            draw = false;
            return;
        }

        if ((bg.atlas == null || bg.atlas.texture == null))
        {
            if (FubenStarPanel.instance != null)
            {
                bg.atlas = FubenStarPanel.instance.atlas;
                transform.localScale = Vector3.one;
            }
        }

        if (!draw)
        {
            draw = true;
            GlobalVar.map.drawNow();
        }

		// Lowers leftCount first, then displays it. The tick is removed once the value drops below
		// 0, or right after it shows 0.
		leftCount--;
		if (leftCount < 0)
		{
			TimeManager.remove(onFresh);
		}
		else
		{
            if (lblLeftTime == null)
                return;
			// Pads single-digit seconds: 124 gives "2:04" (124/60 = 2 and 124%60 = 4, prefixed
			// with "0"), while 130 gives "2:10".
			if(leftCount%60>=10)
				lblLeftTime.text = LanUtil.getValue("102303")+string.Format("{0}:{1}",leftCount/60,leftCount%60);
			else
				lblLeftTime.text = LanUtil.getValue("102303")+string.Format("{0}:{1}",leftCount/60,0+""+leftCount%60);
			if (leftCount < 1)
			{
				TimeManager.remove(onFresh);
			}
            if ((FuBenUtil.isZhanYaoFuBen() || FuBenUtil.isZhenMoFuben()) && FubenStarPanel.instance!=null)
            {
                // Progress is the remaining fraction; for example, 90 of 180 seconds gives 0.5.
                FubenStarPanel.instance.setValue((float)leftCount/(float)data.total_sec);
            }
		}
	}

    private void checkRoute()
    {
        // Keeps running only while thing 50 exists with an active avatar; otherwise it cancels
        // itself.
        if (ThingUtil.getThingById(50) != null && 
            ThingUtil.getThingById(50).avatar != null && 
            ThingUtil.getThingById(50).avatar.activeSelf)
        {
            //挂机中且停止时回归退出点
            if (GlobalVar.hooking && !GlobalVar.player.isMove())
            {
                // Each one-second check in which the player is hooking and standing still
                // schedules another goExit three seconds later.
                Invoke("goExit", 3);
            }
        }
        else
        {
            CancelInvoke("checkRoute");
        }
    }

    /// <summary>
    /// Looks up thing 50 again at run time, in case it has gone in the meantime.
    /// </summary>
    private void goExit()
    {
        if (ThingUtil.getThingById(50) != null)
        {
            GlobalVar.player.moveToObject(ThingUtil.getThingById(50), RolePlayer.SCENE);
        }
    }

	/// <summary>
	/// Unloads the atlas's alpha texture and main texture, destroys the texture, and removes both
	/// the tick and the loaded resource.
	/// </summary>
	void OnDestroy()
	{
		instance = null;
        if (atlas != null)
        {
            Resources.UnloadAsset(atlas.spriteMaterial.GetTexture("_AlphaTex"));
            Resources.UnloadAsset(atlas.texture);
        }
        
        if (atlas != null)
            Destroy(atlas.texture);
		TimeManager.remove(onFresh);
        TopRightPanel.instance.refreshIconPos();
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas", "uiatlas"));
	}
}
