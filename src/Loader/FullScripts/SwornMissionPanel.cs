/*
 * Tab page for sworn group missions, with three task rows, a score bar and three score chests.
 * init requests fresh mission data on every call, or sends the player back to the first page when
 * not sworn, and it builds the widgets only once. setData stores the reply and setUIData draws it,
 * but setUIData waits until both the widgets and the data exist, so either can come first. With N
 * members, chest i needs a score of (i + 1) * N. Clicking a chest opens SwornChestPreview, and a
 * row's go button moves the player to the position in that task's config.
 */
using UnityEngine;
using System.Collections; using System.Collections.Generic;
using Proto;
using System;
using AssemblyCSharp;
public class SwornMissionPanel : MonoBehaviour,ITabbed
{
	/// <summary>
	/// Set after createChildren so the widgets are built only once.
	/// </summary>
	private bool isCreate = false;
	public List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private List<Mission> missionList = new List<Mission> ();
	private List<UIAtlasSimpleBg> chestList = new List<UIAtlasSimpleBg> ();
	private List<UILabel> chestLabelList = new List<UILabel> ();
	private List<UIEffect> effectList = new List<UIEffect> ();
	/// <summary>
	/// Latest mission reply; null until setData runs, and openChest relies on it being set.
	/// </summary>
	private Proto50101707 data;

	private ProgressBar bar;
	private UIAtlasSimpleBg triangle;

	public void init()
	{
		// The request is sent before the build guard, so every call to init asks for the data
		// again.
		if(SwornUtil.isSworned)//已结义
			AppFacade.getInstance().SendNotification("sOpenSwornMissionPanel");
		else
			AppFacade.getInstance().SendNotification("returnSwornPanel");
	
		if(isCreate)return;
		if (!isCreate) {
			createChildren();
			isCreate = true;
			
			setUIData();
		}
		
	}
	protected void createChildren()
	{

		//背景
		UISprite bg = UICreate.createUISprite(gameObject,"defaultBaseboard1",461,-184);
		bg.SetDimensions(912, 342);
		
		UIAtlasSimpleBg addScroePlusImage = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("sworn","plus_scroe","uiatlas"),123,-402);
		cleanList.Add(addScroePlusImage);

		UIAtlasSimpleBg rule = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("sworn","rule","uiatlas"),870,-428);
		rule.depth = 1;
		cleanList.Add(rule);
		BoxCollider box = rule.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(rule.width, rule.height);
		UIEventListener.Get(box.gameObject).onClick = delegate(GameObject go) {
			TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110731),LanUtil.getValue(110733),410,280);
		};
		
		bar = UICreate.createProgressBar(gameObject);
		bar.name = "bar";
		bar.setLocation(243, -404);
		bar.setSize(478, 25);
		bar.setDepth(2);
		bar.styleName = "ProgressBarGreen";
		bar.setLabelPosition (new Vector3 (518, 0));
		bar.setText ("");
		
		// Score marker, placed off-screen at y -1000 until setUIData positions it.
		triangle = UICreate.createUIAtlasSimpleBg(bar.gameObject,UrlManager.ModuleAtlasPath("sworn","triangle","uiatlas"),0,-1000);
		cleanList.Add(triangle);


		// One background per task row; each one hosts a Mission that builds its widgets inside it.
		for(int i = 0; i < 3; i ++)
		{
			UIAtlasSimpleBg aad = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("sworn","bb" + (i + 1),"uiatlas"),462,-76 - 106 * i);
			aad.depth = 1;
			cleanList.Add(aad);
			
			UISprite aadBg = UICreate.createUISprite(aad.gameObject,"titleBg6",-246,0);
			aadBg.depth = 2;
			aadBg.SetDimensions(380,33);
			
			Mission mission = new Mission(aad.gameObject);
			missionList.Add(mission);			
		}
		
		//积分和积分宝箱
		UIAtlasSimpleBg chest = UICreate.createUIAtlasSimpleBg(bar.gameObject,UrlManager.ModuleAtlasPath("sworn","chest_close","uiatlas"),165,3);
		chest.depth = 5;
		
		UIAtlasSimpleBg chest2 = UICreate.createUIAtlasSimpleBg(bar.gameObject,UrlManager.ModuleAtlasPath("sworn","chest_close","uiatlas"),165 + 151,3);
		chest2.depth = 5;
		
		UIAtlasSimpleBg chest3 = UICreate.createUIAtlasSimpleBg(bar.gameObject,UrlManager.ModuleAtlasPath("sworn","chest_close","uiatlas"),165 + 151 * 2,3);
		chest3.depth = 5;
		
		// Star effects start hidden; setUIData shows them on chests that can be drawn.
		UIEffect effect = UICreate.createEffect(chest.gameObject,UrlManager.ModelPath("GUI_BX_stars","effects"));
		effect.gameObject.SetActive(false);
		effectList.Add(effect);
		UIEffect effect2 = UICreate.createEffect(chest2.gameObject,UrlManager.ModelPath("GUI_BX_stars","effects"));
		effect2.gameObject.SetActive(false);
		effectList.Add(effect2);
		UIEffect effect3 = UICreate.createEffect(chest3.gameObject,UrlManager.ModelPath("GUI_BX_stars","effects"));
		effect3.gameObject.SetActive(false);
		effectList.Add(effect3);
		
		box = chest.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(chest.width, chest.height);
		UIEventListener.Get(box.gameObject).onClick = openChest;
		box = chest2.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(chest2.width, chest2.height);
		UIEventListener.Get(box.gameObject).onClick = openChest;
		box = chest3.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(chest3.width, chest3.height);
		UIEventListener.Get(box.gameObject).onClick = openChest;
		
		cleanList.Add(chest);
		cleanList.Add(chest2);
		cleanList.Add(chest3);
		chestList.Add(chest);
		chestList.Add(chest2);
		chestList.Add(chest3);
		
		UILabel lblChest1 = UICreate.createLabel(bar.gameObject, "", 162, 37, 100, 30, 20);
		lblChest1.name = "lblChestOpenCondition";
		lblChest1.effectStyle = UILabel.Effect.Outline;
		lblChest1.applyGradient = true;
		lblChest1.gradientTop = new Color32(254,208,146,255);
		lblChest1.gradientBottom = new Color32(254,192,11,255);
		UILabel lblChest2 = UICreate.createLabel(bar.gameObject, "", 162 + 152, 37, 100, 30, 20);
		lblChest2.name = "lblChestOpenCondition";
		lblChest2.effectStyle = UILabel.Effect.Outline;
		lblChest2.applyGradient = true;
		lblChest2.gradientTop = new Color32(254,208,146,255);
		lblChest2.gradientBottom = new Color32(254,192,11,255);
		UILabel lblChest3 = UICreate.createLabel(bar.gameObject, "", 162 + 152 * 2, 37, 100, 30, 20);
		lblChest3.name = "lblChestOpenCondition";
		lblChest3.effectStyle = UILabel.Effect.Outline;
		lblChest3.applyGradient = true;
		lblChest3.gradientTop = new Color32(254,208,146,255);
		lblChest3.gradientBottom = new Color32(254,192,11,255);
		chestLabelList.Add(lblChest1);
		chestLabelList.Add(lblChest2);
		chestLabelList.Add(lblChest3);

	}
	
	private void openChest(GameObject go)
	{
		UIAtlasSimpleBg img = go.GetComponent<UIAtlasSimpleBg>();
		// Finds which chest was clicked by matching its component against chestList.
		for(int i=0;i<chestList.Count;i++)
		{
			if(img == chestList[i])
			{
				// Gray when the chest was already drawn or its threshold isn't reached: with N = 3
				// and score 7, score / N is 2, so chests 0 and 1 are active and chest 2 is gray.
				bool gray = data.reward_index.Contains(i) || (i+1) > data.score / data.name_list.Count;
				// The preview title uses the chest's score threshold, (i + 1) * N.
				SwornChestPreview.getInstance().showWindow((i+1)*data.name_list.Count,i,gray);
			}
		}
	}
	
	private void setUIData()
	{

		if(!isCreate || data == null)return;
		// Shows at most three tasks, one per row.
		for(int i=0;i<data.brother_task.Count && i<3;i++)
		{
			missionList[i].setData(data.brother_task[i],data.name_list);
		}
		for(int i=0;i<3;i++)//chestLabelList
		{
			// Threshold labels read (i + 1) * N; with three members they show 3, 6 and 9.
			chestLabelList[i].text = (i+1)*data.name_list.Count + "";
		}
		
		// A full bar equals the last chest's threshold, 3 * N.
		bar.setMax(3*data.name_list.Count);
		bar.setValue(data.score);
		bar.setText (data.score + "/" + 3*data.name_list.Count);
		// Marker x is 12 + 463 * score / (3 * N) in integer math: score 7 with N = 3 gives 12 +
		// 3241 / 9 = 372, while score 0 puts it at x 1.
		if (data.score != 0)
			triangle.transform.localPosition = new Vector3 (12 + 463 * data.score / (3 * data.name_list.Count), -21);
		else
			triangle.transform.localPosition = new Vector3 (1, -21);
	
		
		for(int i=0;i<chestList.Count;i++)
		{
			// A drawn chest switches to the open sprite and loses its effect; any other chest
			// shows the effect only once score / N reaches i + 1.
			if(data.reward_index.Contains(i))
			{
				chestList[i].spriteName = "chest_open";
				chestList[i].MakePixelPerfect();
				effectList[i].gameObject.SetActive(false);
			}
			else
			{
				if((i+1) > data.score / data.name_list.Count)
				{
					effectList[i].gameObject.SetActive(false);
				}
				else
				{
					effectList[i].gameObject.SetActive(true);
				}
			}
		}
	}
	
	/// <summary>
	/// Receives the mission reply and redraws at once if the widgets already exist.
	/// </summary>
	internal void setData(Proto50101707 msg)
	{
		data = msg;
		setUIData();
	}
	
	
	public void dispose()
	{
		
	}
	public  bool isCreated()
	{
		return isCreate;
	}
	public string getTitle()
	{
		return LanUtil.getValue(110705);
	}
	
	public string getEnglishTitle()
	{
		return "SwornMissionPanel";
	}
	
	/// <summary>
	/// One task row: the task text, a go button, a completed badge, and three member name labels,
	/// each with a nikes sprite.
	/// </summary>
	public class Mission
	{
		private List<UILabel> playerNameList = new List<UILabel>();
		private List<UIAtlasSimpleBg> nikes  = new List<UIAtlasSimpleBg>();
		private UILabel lblMission;

		private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
		private Button btnGo;
		private UIAtlasSimpleBg missionComplete;
		/// <summary>
		/// Config entry of the current task; setData sets it and moveTo reads it, so setData must
		/// run before the go button is used.
		/// </summary>
		private Dictionary<string, object> config;
		
		public Mission(GameObject p)
		{
			lblMission = UICreate.createLabel(p, "", 0, 0, 100, 30, 20);
			lblMission.depth = 3;
			lblMission.name = "mission";
			lblMission.effectStyle = UILabel.Effect.None;
			lblMission.pivot = UIWidget.Pivot.Center;
			lblMission.transform.localPosition = new Vector3(-248,-1);
			
			
			btnGo = UICreate.createButton(p,LanUtil.getValue(110722),25,0);
			btnGo.setDepth(3);
			btnGo.setSize(102, 48);
			btnGo.onClick = move;
			
			missionComplete = UICreate.createUIAtlasSimpleBg(p,UrlManager.ModuleAtlasPath("sworn","mission_compelete","uiatlas"),187,0);
			missionComplete.depth = 3;
			cleanList.Add(missionComplete);
			missionComplete.gameObject.SetActive(false);
			
			for(int i = 0; i < 3; i ++)
			{
				UIAtlasSimpleBg nike = UICreate.createUIAtlasSimpleBg(p,UrlManager.ModuleAtlasPath("sworn","nike","uiatlas"),290,28 - 27 * i);
				nike.depth = 3;
				nike.gameObject.SetActive(false);
				nikes.Add(nike);
				cleanList.Add(nike);
				
				UILabel lblPlayerName = UICreate.createLabel(p, "", 306, 26 - 27 * i, 100, 30, 20);
				lblPlayerName.name = "playerName";
				lblPlayerName.depth = 3;
				lblPlayerName.effectStyle = UILabel.Effect.None;
				playerNameList.Add(lblPlayerName);
			}
		}

		private void move(GameObject go)
		{
			HookControl.Instance.Stop();
			// Stops auto-hook, schedules moveTo on the default frame timer, and reopens the Sworn
			// menu with parameter 0.
			FrameTimerManager.getInstance("default").add(3,30,moveTo);
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("Sworn",0));
		}
		private void moveTo()
		{
			// The position list holds the scene id, x and y, in that order.
			List<object> pos = JsonUtil.getMiniObject(config,"position") as List<object>;
			WorldMapUtil.endPoint = new AutoRouteVO ();
			WorldMapUtil.endPoint.sceneId = Convert.ToInt32(pos[0]);
			WorldMapUtil.endPoint.action = RolePlayer.HOOK;
			WorldMapUtil.endPoint.thingId = 0; /// NPC，传程序号。
			WorldMapUtil.endPoint.absolute =  new Vector2(Convert.ToInt32(pos[1]),Convert.ToInt32(pos[2]));
			WorldMapUtil.moveTo (WorldMapUtil.endPoint);
			
			// The timer entry is removed when the player is not in the HOOK action after the move
			// call; otherwise it stays registered.
			if(GlobalVar.player.actionType != RolePlayer.HOOK)
				FrameTimerManager.getInstance("default").remove(moveTo);

		}

		internal void setData(ProtoBrotherTask task, List<string> nameList)
		{
			// Looks up the task in the mission config by its task_id.
			config = JsonUtil.getMiniObject(SwornUtil.getSwornMissionConfig(), task.task_id + "") as Dictionary<string, object>;
			// finished_player holds member slot indices, used directly to show that slot's nikes
			// sprite and turn its name green.
			for(int i=0;i<task.finished_player.Count;i++)
			{
				nikes[task.finished_player[i]].gameObject.SetActive(true);
				playerNameList[task.finished_player[i]].color = Color.green;
			}
			for(int i=0;i<nameList.Count;i++)
			{
				playerNameList[i].text = "[u]"+nameList[i]+"[/u]";
			}
			
			// The completed badge shows only when every member has finished.
			if(task.finished_player.Count == nameList.Count)
				missionComplete.gameObject.SetActive(true);

			// Green when finished_num is 0 and red otherwise; the text gets kill_num -
			// finished_num and kill_num, so kill_num 20 with finished_num 5 gives 15 and 20.
			string color = task.finished_num == 0 ? "[00ff00]" : "[ff0000]";
			int taskAmount = JsonUtil.getInt(config, "kill_num");
			lblMission.text = string.Format(LanUtil.getValue(110723),color,taskAmount - task.finished_num,taskAmount,JsonUtil.getString(config,"monster_name"));
		}
	}
}
