/*
 * Main screen root. On Awake it records itself as instance, creates anchor objects at the screen
 * corners and edges, builds the buff, head and fighting panels, and registers MainPanelMediator,
 * which drives them through notifications. The anchors are static so that other panels can attach
 * to them. OnDestroy removes the mediator and clears instance.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 主界面：屏幕四角的锚点，主界面的各个面板挂在锚点下
/// </summary>
public class MainPanel : MonoBehaviour
{
	public static MainPanel instance;
	public static GameObject topLeft;
	public static GameObject topRight;
	public static GameObject topMiddle;
	public static GameObject bottomLeft;
	public static GameObject bottomRight;		//右下的技能图标
	public static GameObject bottomMiddle;		//底部中间(经验条、底部图标栏)
	public static bool isShowIconState = true;	//主界面图标是否显示
	public BuffPanel buffPanel;					//左上的增益图标
	public NpcHeadPanel playerPanel;			//左上自己的头像
	public NpcHeadPanel npcPanel;				//选中目标的头像
	public FightingInfoPanel fightingInfoPanel;	//仙盟战双方的血条

	void Awake()
	{
		instance = this;
		isShowIconState = true;
		// Anchors sit half the screen size away from the centre: on a 1280 by 720 screen, topLeft
		// is at (-640, 360).
		float x = GlobalVar.fullScreenWidth / 2f;
		float y = GlobalVar.fullScreenHeight / 2f;
		topLeft = createAnchor("topLeft", -x, y);
		topRight = createAnchor("topRight", x, y);
		topMiddle = createAnchor("topMiddle", 0, y);
		bottomLeft = createAnchor("bottomLeft", -x, -y);
		bottomRight = createAnchor("bottomRight", x, -y);
		// bottomMiddle reuses an object from DataUtils instead of creating a new anchor; here it
		// is only moved to the bottom edge.
		bottomMiddle = DataUtils.getBottomMiddleGo;
		bottomMiddle.transform.localPosition = new Vector3(0, -y, 0);
		buffPanel = new BuffPanel(topLeft);
		buffPanel.setData(BuffProxy.buffList);
		playerPanel = new NpcHeadPanel(topLeft);
		npcPanel = new NpcHeadPanel(topLeft);
		npcPanel.setLocation(260, 0);
		npcPanel.setVisible(false);
		fightingInfoPanel = gameObject.AddComponent<FightingInfoPanel>();
		UICreate.create<PingTips>(bottomLeft, 10, 40, 0);
		UICreate.create<Joystick>(bottomLeft);
		AppFacade.getInstance().RegisterMediator(new MainPanelMediator(this));
	}

	void Start()
	{
		ExpProgress.getInstance().updateData();
		playerPanel.refreshData(PlayerData.getInstance().data);
	}

	/// <summary>
	/// 升级:右上图标、功能预告、头像的等级;升过的等级里开放的功能(模块配置的开放等级)告诉功能预告,有新手图标的飞出图标
	/// </summary>
	public void lvlUp(int oldLvl)
	{
		int lvl = PlayerData.getInstance().data.lvl;
		topRightP.lvlUp();
		playerPanel.refreshData(PlayerData.getInstance().data);
		FunctionNotice.Instance.LevelUp(lvl);
		foreach (KeyValuePair<string, object> module in MainWinUtil.GetModuleConfig())
		{
			int openLvl = JsonUtil.getInt(module.Value, "1");
			// Only modules whose open level lies in (oldLvl, lvl] are announced: going from level
			// 9 to 11 announces modules that open at 10 and 11, but not at 9.
			if (openLvl <= oldLvl || openLvl > lvl) continue;
			FunctionNotice.Instance.OpenFunction(module.Key);
			if (NewBieUtil.GetIconName(module.Key) == null) continue;
			// Each qualifying module that has a guide icon sets curGuideFun and shows the window.
			// When several modules open in one level-up, the last one set remains.
			NewBieUtil.curGuideFun = module.Key;
			NewBieOpenIconWindow.getInstance().show();
		}
	}

	// 右上的图标面板
	public TopRightPanel topRightP
	{
		get { return TopRightPanel.instance; }
	}

	// 打开窗口时主界面让开(右上、任务栏、技能图标、目标头像、延迟),窗口都关了再回来;GameLoader 建的部分建好了才有
	public void showEverything(bool isShow)
	{
		isShowIconState = isShow;
		// The right panel, task panel, skill panel and ping tips may not exist yet, so each is
		// null-checked. npcPanel is built in Awake and is used without a check.
		if (topRightP != null)
			topRightP.showEverything(isShow);
		if (TaskAndTeamPanel.instance != null)
			TaskAndTeamPanel.instance.showEverything(isShow);
		if (SkillIconPanel.getInstance() != null)
			SkillIconPanel.getInstance().showEverything(isShow);
		npcPanel.showEverything(isShow);
		if (PingTips.instance != null)
			PingTips.instance.showEverything(isShow);
	}

	private GameObject createAnchor(string name, float x, float y)
	{
		GameObject go = UICreate.createGameObject(gameObject, x, y, 0);
		go.name = name;
		return go;
	}

	void OnDestroy()
	{
		AppFacade.getInstance().RemoveMediator(MainPanelMediator.NAME);
		instance = null;
	}
}
