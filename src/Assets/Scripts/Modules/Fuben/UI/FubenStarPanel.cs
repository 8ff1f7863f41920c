/*
 * Start loads the fuben atlas asynchronously, and initUI builds a filled bar sprite from it. Until
 * that finishes, bar is null and setValue does nothing. While isStop is set, setValue leaves
 * fillAmount unchanged, so stop freezes the bar at its last value.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 副本的星级条：剩余时间的比例决定能拿几颗星，副本暂停时停下
/// </summary>
public class FubenStarPanel : MonoBehaviour
{
	public static FubenStarPanel instance;
	public UIAtlas atlas;		//副本图集，副本信息面板的底图也用它
	public bool isStop;
	private UISprite bar;

	public FubenStarPanel()
	{
		instance = this;
	}

	void Start()
	{
		LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""),
			initUI, null, null, null, 2);
	}

	private void initUI(LoadParam param)
	{
		atlas = param.uiatlas;
		bar = UICreate.createUISprite(gameObject, "starBar", 0, 0, null, atlas);
		bar.type = UISprite.Type.Filled;
	}

	public void setValue(float value)
	{
		if (!isStop && bar != null)
			bar.fillAmount = value;
	}

	public void stop()
	{
		isStop = true;
	}

	public void start()
	{
		isStop = false;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
