using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

/**
 * 首次上线会出现的提示面板
 * */
public class FirstTipDialog : MonoBehaviour
{

	public static FirstTipDialog instance;
	static Dictionary<string, object> _config = null;
	/// <summary>
	/// Loaded on first access and then cached in the static field; the keys are tip indexes written
	/// as strings.
	/// </summary>
	private static Dictionary<string, object> config {
		get {
			if (_config == null)
				_config = ConfigManager.getInstance().getMiniJson("firstTips") as Dictionary<string, object>;
			return _config;
		}
	}
	/// <summary>
	/// Example: index 40003 is true only if the config has the key "40003".
	/// </summary>
	public static bool IsNeedTip(int index)
	{
		return config.ContainsKey(index.ToString());
	}

	public int index;

	private SimpleBg title;
	private SimpleBg illustration;
	
	public static void Show(int tipIndex)
	{
		// After Destroy the instance is null, so every call builds a fresh dialog for tipIndex.
		Destroy();
		if (instance == null)
		{
			instance = UICreate.create<FirstTipDialog>(DataUtils.getAnchorUIGo);
			instance.gameObject.transform.localPosition = new Vector3(0, 0, -500);
			// Start reads index, so it has to be set here before Start runs.
			instance.index = tipIndex;
		}
		// Passes 2 here; closing the dialog sends the same notification with 1.
		AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
	}

	public static void Destroy()
	{
		if (instance != null)
		{
			// The loaded images are unloaded before the game object goes away, and the static
			// instance is cleared so Show can build again.
			if (instance.title != null)
			{
				instance.title.Unload();
			}
			if (instance.illustration != null)
			{
				instance.illustration.Unload();
			}
			Destroy(instance.gameObject);
			instance = null;
		}
	}

	private void Start()
	{
		object topData;
		// A missing config entry shows an alert naming the index and removes the dialog without
		// building any UI.
		if (!config.TryGetValue(index.ToString(), out topData))
		{
			OperateAlert.getInstance().show("firstTip no index:" + index);
			Destroy();
			return;
		}
		this.gameObject.name = "FristTipDialog";
		UIPanel panel = this.gameObject.AddComponent<UIPanel>();
		// The panel is placed 100 above the next popup depth, and its render queue is pinned so it
		// draws over other panels.
		panel.depth = PopupUtil.getNewDepth() + 100;
		panel.renderQueue = UIPanel.RenderQueue.StartAt;
		panel.startingRenderQueue = 3485;//主界面信任等级之上
		//按钮上一层   界面PopupUi panel.startingRenderQueue = 3415
		BoxCollider collider = this.gameObject.AddComponent<BoxCollider>();
		// A screen-sized collider covers the dialog so clicks land on it instead of on whatever is
		// behind.
		collider.size = new Vector3(Screen.width, Screen.height, 1);

		UISprite bg = UICreate.createUISprite(this.gameObject, "cellbg1", 0, 0);
		bg.SetDimensions(600, 400);
		bg.depth = 0;

		UISprite tipsBgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard7", 0, -20);
		tipsBgSprite.SetDimensions(560, 310);
		tipsBgSprite.depth = 1;
		UISprite tipsBgSpriteBG = UICreate.createUISprite(this.gameObject, "defaultBaseboard3", 0, 3);
		tipsBgSpriteBG.SetDimensions(545, 240);
		tipsBgSpriteBG.depth = 1;
		//四角的花
		UISprite img = UICreate.createUISprite(tipsBgSprite.gameObject, "flowerDecorate0", 0, 0);
		img.SetDimensions(84, 46);
		img.transform.localScale = new Vector2(-1, -1);
		img.transform.localEulerAngles = new Vector3(0, 0, 140);
		img.depth = tipsBgSprite.depth;
		img.transform.localPosition = new Vector2(tipsBgSprite.width / 2 - img.width / 2 + 6, tipsBgSprite.height / 2 - img.height / 2 + 6);

		img = UICreate.createUISprite(tipsBgSprite.gameObject, "flowerDecorate0", 0, 0);
		img.SetDimensions(84, 46);
		img.transform.localScale = new Vector2(-1, 1);
		img.transform.localEulerAngles = new Vector3(0, 0, -140);
		img.depth = tipsBgSprite.depth;
		img.transform.localPosition = new Vector2(tipsBgSprite.width / 2 - img.width / 2 + 6, -tipsBgSprite.height / 2 + img.height / 2 - 6);

		img = UICreate.createUISprite(tipsBgSprite.gameObject, "flowerDecorate0", 0, 0);
		img.SetDimensions(84, 46);
		img.transform.localEulerAngles = new Vector3(0, 0, 140);
		img.depth = tipsBgSprite.depth;
		img.transform.localPosition = new Vector2(-tipsBgSprite.width / 2 + img.width / 2 - 6, -tipsBgSprite.height / 2 + img.height / 2 - 6);


		// Two small flowerDecorate1 pieces sit flush inside the bottom-right corner and, mirrored,
		// the top-left corner.
		img = UICreate.createUISprite(tipsBgSprite.gameObject, "flowerDecorate1", 0, 0);
		img.SetDimensions(32, 25);
		img.depth = tipsBgSprite.depth;
		img.transform.localPosition = new Vector2(tipsBgSprite.width / 2 - img.width / 2, -tipsBgSprite.height / 2 + img.height / 2);

		img = UICreate.createUISprite(tipsBgSprite.gameObject, "flowerDecorate1", 0, 0);
		img.SetDimensions(32, 25);
		img.transform.localScale = new Vector2(-1, -1);
		img.depth = tipsBgSprite.depth;
		img.transform.localPosition = new Vector2(-tipsBgSprite.width / 2 + img.width / 2, tipsBgSprite.height / 2 - img.height / 2);

		//标题
		UIAtlasSimpleBg labelBg = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "title_bg"), 0, 160);
		labelBg.depth = 1;
		labelBg.type = UISprite.Type.Sliced;
		labelBg.SetDimensions(595, 50);
		// The title image comes from firstTips/<index>.png and sits on the title bar at y 160.
		// Only index 40003 gets an explicit 148x44 size.
		title = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("firstTips/" + index + ".png"), 0, 160);
		title.gameObject.name = index.ToString();
		title.depth = 2;
		if (index == 40003) title.setSize(148, 44);

		Button iKnowBt = UICreate.createButton(gameObject, LanUtil.getValue(11), 0, -145, 104, 50, 24);
		iKnowBt.onClick = OnIKnowClick;
		iKnowBt.setDepth(2);

		// Top-left pivot at (-250, 115) with ResizeHeight keeps the text 500 wide and lets it grow
		// downward.
		UILabel contentLable = UICreate.createLabel(gameObject, JsonUtil.getString(topData, "content"), 0, 0, 100, 30, 20);
		contentLable.depth = 2;
		contentLable.effectStyle = UILabel.Effect.None;
		contentLable.SetDimensions(500, 500);
		contentLable.overflowMethod = UILabel.Overflow.ResizeHeight;
		contentLable.spacingY = 3;
		contentLable.pivot = UIWidget.Pivot.TopLeft;
		contentLable.transform.localPosition = new Vector3(-250, 115);
		int fontSize = JsonUtil.getInt(topData, "fontSize");
		// A fontSize of 0, which includes a missing value, falls back to 20.
		contentLable.fontSize = fontSize == 0 ? 20 : fontSize;

		// When "illustration" is 1, a 220x220 image is placed on the left at x -146. The text then
		// moves right to x -30 and narrows to 300 so the two don't overlap.
		if (JsonUtil.getInt(topData, "illustration") == 1)
		{
			illustration = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("firstTips/" + index + "_illustration.png"), -146, 0, 220, 220);
			illustration.gameObject.name = "illustration";
			illustration.depth = 2;
			contentLable.transform.localPosition = new Vector3(-30, 105);
			contentLable.SetDimensions(300, 500);
		}
	}

	private void OnIKnowClick(GameObject go)
	{
		Destroy();
		// The main panels come back only when the faction fighting window is not open.
		if (FactionFightingWindow.instance == null)
			AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
	}
}
