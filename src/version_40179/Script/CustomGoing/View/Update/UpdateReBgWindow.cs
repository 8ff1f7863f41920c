/*
 * Builds the background resource-update window: a progress bar, a pause/resume button, reward
 * icons read from the updateResourceReward config, a reward button and speed/percent labels.
 * OnStart lays out the UI and registers an UpdateReBgMediaor, which calls refreshState and rInfo
 * when notifications arrive. While the update runs, onFrame copies
 * UpdateResourceBackground.currentProgress into the bar and label, and onTime derives the speed.
 * Both timers are removed when progress reaches 100 or the window is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
/// <summary>
/// 资源后台替换窗口
/// </summary>
public class UpdateReBgWindow : Window {
	//进度条
	private ProgressBar bar;
	//暂停按钮
	private Button pauseBtn;
	//领取资源按钮
	private Button rewardBtn;
	
	private List<LockImage> rewardList;
	
	private Dictionary<string,object> config;
	
	private UpdateReBgMediaor mediaor;
	
	/// <summary>
	/// Set by rInfo; refreshState enables the reward button only when this is true and the update
	/// has finished.
	/// </summary>
	private bool isCanReward;
	
	private UISprite bg1;
    private SimpleBg bg2;
	
	private UILabel proText;
	
	private UILabel tipText;
	
	/// <summary>
	/// Change in UpdateResourceBackground.currentSize between two onTime calls, shown in the
	/// progress label.
	/// </summary>
	private int downSpeed = 0;
	
	private float currentLoaderSize = 0;
	
	public UpdateReBgWindow()
	{
		
	}
	protected override void OnStart()
	{
		setBGStyle("cellbg1");
		setSize(1038,598);
		initUI();
        mediaor = new UpdateReBgMediaor(this);
		AppFacade.getInstance().RegisterMediator( mediaor );
	}
	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		if(this.er != null)this.er.gameObject.SetActive(false);
		if(this.btnClose != null)this.btnClose.transform.localPosition = new Vector3(890,-75,0);
	}
	
	protected void initUI()
	{
		this.pauseBtn = UICreate.createButton(this.content,"button",0,0,125,54, 22);
		pauseBtn.setLocation(788,-384,-10);
		this.pauseBtn.name = "pauseBtn";
		this.pauseBtn.setDepth(1);
		this.pauseBtn.onClick = onPauseClickHandler;
		
		if(bar == null)
		{
			bar = UICreate.createProgressBar(this.content);
			bar.setSize(467,30);
			bar.setMax(100);
			bar.setValue(0);
			bar.setText("");				
			bar.showLeftRight = 1;
			bar.styleName = "ProgressBar_upgrade";
			bar.setLocation(168,-384);
			bar.setDepth(1);
		}
		
		// Runs before rewardBtn, proText and tipText exist; with isCanReward still false, the
		// branches it can reach touch those only behind null checks.
		refreshState();
		
		///造成模态效果
        bg1 = UICreate.createUISprite(gameObject, "cellbg1", 485, -315);
        bg1.SetDimensions(790,480);
        bg1.name = "bg1";
        bg1.depth = 0;
		
		
		bg2 = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("newbie/updateResource_bg.png"), 485, -246, 0, 0);
        bg2.depth = 0;
        bg2.name = "bg2";

		config = ConfigManager.getInstance().getMiniJson("updateResourceReward") as Dictionary<string,object>;
		rewardList = new List<LockImage>();
		// Without a config the method returns here, so the reward button, labels and timers are
		// never created and the state request is never sent.
		if(config == null)return;
		int i = 0;
		ToolVO vo = null;
		// Each config key names a tool whose count and bind come from "<key>.count" and
		// "<key>.bind"; icons sit 95 units apart from x 164, so the third lands at 354.
		foreach(KeyValuePair<string,object> pair in config)
		{
			vo = MoreUtil.getVoById(pair.Key);
			vo.counts = JsonUtil.getInt(config,pair.Key + ".count");
			vo.bind = JsonUtil.getInt(config,pair.Key + ".bind");
				
			GameObject rewardIcon = new GameObject();
			LockImage image = rewardIcon.AddComponent<LockImage>();
			rewardIcon.name = "equipImage";				
			rewardIcon.layer = this.content.layer;
			rewardIcon.transform.parent = content.transform;
			image.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
			image.setLocation(164 + i*95,-450,-0.1f);
			image.cellType = 12;
			rewardList.Add(image);
			image.Value = vo;
            image.setPackImageDepth(2);
			i++;
		}
		this.rewardBtn = UICreate.createButton(this.content,"button",0,0,125,54, 22);
		rewardBtn.setLocation(788,-450,-10);
		this.rewardBtn.name = "rewardBtn";
		this.rewardBtn.setDepth(1);
		rewardBtn.setText(LanUtil.getValue("105019"));
		rewardBtn.onClick = onRewardClickHandler;
		// Starts disabled; rInfo and refreshState enable it once a reward is available and the
		// update is over.
		rewardBtn.enable = false;
		
		this.proText = UICreate.createLabel(gameObject,"",380,-406,100,30);
        proText.name = "proText";
        proText.effectStyle = UILabel.Effect.None;
        proText.effectDistance = new Vector2(1.0f, 1.0f);
        proText.pivot = UIWidget.Pivot.Left;
        proText.alignment = NGUIText.Alignment.Left;
        proText.depth = 1;
        proText.color = new Color(65f / 255, 46f / 255, 55f / 255);
		proText.text = LanUtil.getValue("105020");
		proText.transform.localPosition = new Vector3(540,-406,0);
		
		this.tipText = UICreate.createLabel(gameObject,"",380,-410,100,30);
        this.tipText.name = "tipText";
        this.tipText.effectStyle = UILabel.Effect.None;
        this.tipText.effectDistance = new Vector2(1.0f, 1.0f);
        this.tipText.pivot = UIWidget.Pivot.Left;
        this.tipText.alignment = NGUIText.Alignment.Left;
        this.tipText.depth = 1;
        this.tipText.color = new Color(65f / 255, 46f / 255, 55f / 255);
		this.tipText.text = LanUtil.getValue(105030);
		this.tipText.transform.localPosition = new Vector3(165,-406,0);

		FrameTimerManager.getInstance("default").add(5,0,onFrame);
		TimeManager.add(onTime);
		// Requests the reward state; an rResourceRewardState notification reaching the mediator
		// calls rInfo.
		AppFacade.getInstance().SendNotification("sResourceRewardState");
	}
	
	/**
	 * 计算下载速度
	 * */
	private void onTime()
	{
		// Example: sizes 2048 then 2560 on successive calls give 512.
		downSpeed = (int)(UpdateResourceBackground.currentSize - currentLoaderSize);
		currentLoaderSize = UpdateResourceBackground.currentSize;
	}
	
	private void onRewardClickHandler(GameObject go)
	{
		// Disabled before the notification is sent, so a second click cannot request the reward
		// again.
		rewardBtn.enable = false;
		if(rewardBtn != null)rewardBtn.setText(LanUtil.getValue(100354));
		AppFacade.getInstance().SendNotification("sResourceRewardGet");
	}
	
	private void onPauseClickHandler(GameObject go)
	{
		// Toggles the update: a running one is paused, otherwise it resumes, and refreshState
		// updates the button text.
		if(AutoUpdateUtil.isUpdatingBg)
		{
            UpdateResourceBackground.pauseToUpdate();
		}
		else
		{
			UpdateResourceBackground.continueToUpdate(true);
		}
		refreshState();
	}
	
	public void refreshState()
	{
		if(this.pauseBtn == null)return;
		// Finished: pause is locked, the bar is pinned at 100, and the reward button is enabled if
		// allowed; otherwise the tip is hidden.
		if(AutoUpdateUtil.isUpdatingBgOver)
		{
			this.pauseBtn.enable = false;
			pauseBtn.setText(LanUtil.getValue("105021"));	
			if(isCanReward)rewardBtn.enable = true;
			else
			{
				if(tipText != null)tipText.gameObject.SetActive(false);
			}
			bar.setValue(100);
			
		}
		else
		{
			this.pauseBtn.enable = true;
			if(AutoUpdateUtil.isUpdatingBg)
			{
				pauseBtn.setText(LanUtil.getValue("105022"));
			}
			else
			{
				pauseBtn.setText(LanUtil.getValue("105023"));
			}
			
			if(proText != null)proText.gameObject.SetActive(!AutoUpdateUtil.isUpdatingBgOver);
		}
		
	}
	
	public void rInfo(int state)
	{
		this.isCanReward = (state == 1);
		// State 1 marks the reward as available; the button also needs the update to be finished.
		if(rewardBtn != null)rewardBtn.enable = (state == 1) && AutoUpdateUtil.isUpdatingBgOver;
	}
	
	private void onFrame()
	{
		bar.setValue((int)UpdateResourceBackground.currentProgress);
		bar.setText("");
		// At exactly 100 the speed is zeroed, the finished state is shown and both timers are
		// removed.
		if(UpdateResourceBackground.currentProgress == 100)
		{
			downSpeed = 0;
			refreshState();
			FrameTimerManager.getInstance("default").remove(onFrame);
			TimeManager.remove(onTime);
		}
		// Percent is truncated and capped at 100, e.g. 87.6 shows 87.
		proText.text = LanUtil.getValue(110474) + downSpeed + "KB/S (" + (UpdateResourceBackground.currentProgress > 100?100:(int)UpdateResourceBackground.currentProgress) +"%)";
	}
	
	public override void destroy()
	{
        if (bg2 != null)
        {
            bg2.Unload();
            bg2 = null;
        }
		base.destroy();
		// Removes the mediator and timers so later notifications or ticks no longer reach this
		// window, then asks for the reward state again.
		AppFacade.getInstance().RemoveMediator(UpdateReBgMediaor.NAME);
		FrameTimerManager.getInstance("default").remove(onFrame);
		TimeManager.remove(onTime);
		
		AppFacade.getInstance().SendNotification("sResourceRewardState");
	}
	
}
