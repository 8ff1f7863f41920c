/*
 * Lazily created singleton wait overlay under the scene object named "Anchor". It has a centered
 * tip message, a small 40 percent black sprite and a 1500 by 1000 collider that blocks input while
 * it is up. showWindow activates it and sets the shared isShow flag.
 */
using UnityEngine;

/*
 * 加载的界面，实际上是一个以通用使用的界面，与业务没有直接关系
 */
public class LoadingWindow : MonoBehaviour
{
	public static Color bgColor = new Color(0f, 0f, 0f, 0.4f);
	
	private static LoadingWindow instance;
	/** 提示文字 */
	private UILabel tipsLabel;
	
	private UISprite loadBg;
	
	private BoxCollider panelCollider;
	
	public static bool isShow = false;
	
	private void Start ()
	{
		//加载界面的底板
		UIPanel txtContain = NGUITools.AddChild<UIPanel>(gameObject);
		txtContain.name = "txtContain";
		// The panel, backdrop and collider all use PopupUtil.lastGayZ() for z so they share one
		// depth.
		txtContain.transform.localPosition = new Vector3(0f, 0f, PopupUtil.lastGayZ());
		txtContain.transform.localScale = Vector3.one;
		
		tipsLabel = UICreate.createLabel(txtContain.gameObject, LanUtil.getValue(107536), 0, 0, 100, 30,20);
		tipsLabel.pivot = UIWidget.Pivot.Center;
        tipsLabel.effectStyle = UILabel.Effect.Outline;
        tipsLabel.effectDistance = FontConfig.stroke_1;
        tipsLabel.effectColor = new Color(21f/255, 21f/255, 21f/255);
		
		
		loadBg = UICreate.createUISprite(gameObject, "black_bg", 480, -320);
		loadBg.name = "loadBg";
		loadBg.depth = -1;
		loadBg.color = bgColor;
		loadBg.SetDimensions(50,50);
		loadBg.transform.localPosition = new Vector3(0f, 40f, PopupUtil.lastGayZ());
		
		panelCollider = NGUITools.AddWidgetCollider(gameObject);
		panelCollider.center = new Vector3(0f, 0, PopupUtil.lastGayZ());
		panelCollider.size = new Vector3(1500, 1000, 0);
	}

	/// <summary>
	/// Requires an object named "Anchor" on the first call. The new object copies its layer and is
	/// centered under it at unit scale.
	/// </summary>
	public static LoadingWindow getInstance()
	{
		if (instance == null)
		{
			//设置必要参数
			GameObject go = new GameObject();
			GameObject Anchor = GameObject.Find("Anchor");
			
			instance = go.AddComponent<LoadingWindow>();
			go.layer = Anchor.layer;
			
			go.name="LoadingPanel";
			go.transform.parent = Anchor.transform;
			go.transform.localPosition = new Vector3(0f, 0f, 0);
			go.transform.localScale = new Vector3(1,1,1);
		}
		return instance;
	}
	public void showWindow()
	{
		gameObject.SetActive(true);
		isShow = true;
	}

	public void hide()
	{
	}
}
