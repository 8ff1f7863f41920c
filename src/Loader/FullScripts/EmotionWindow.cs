/*
 * Shows a table of eight attribute rows for a sworn level, with the current values on the left and
 * the next level's values on the right when a next level applies. getInstance creates the single
 * window object, and showWindow stores the level and then calls show. OnStart builds the layout
 * with initUI and then fills it with setData. setData reads level, so showWindow must store it
 * before OnStart runs. Values come from the sworn config list keyed by the level number, and
 * destroy cleans every atlas background the window added to cleanList.
 */
using UnityEngine;
using System.Collections; using System.Collections.Generic;
using AssemblyCSharp;


public class EmotionWindow : Window
{
	private static EmotionWindow instance;
	/// <summary>
	/// Atlas backgrounds owned by the window; destroy calls Clean on each one and then empties the
	/// list.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	/// <summary>
	/// Current-value labels in row order; setData indexes them in step with the config list.
	/// </summary>
	private List<UILabel> nowPropList = new List<UILabel>();
	private List<UILabel> nextPropList = new List<UILabel>();
	UILabel lblNext;
	private int maxLevel = 8;
	/// <summary>
	/// Sworn level stored by showWindow; with 0, setData returns at once, leaving the captions
	/// without values and the next column empty.
	/// </summary>
	int level;//爱恋
	protected override void OnStart()
	{
		initUI();
		setData();
	}
	private void initUI()
	{
		setSize(445, 472);
		setBGStyle("cellbg1");
		
		groupSprite mainBg = UICreate.creategroupSprite(content, "defaultBoard3", 224, -196, 404, 404);
		mainBg.SetDimensions(404, 404);
		//底
		UIAtlasSimpleBg paperBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("sworn","buff","uiatlas"),228,21);
		cleanList.Add(paperBg);
		UISprite bg = UICreate.createUISprite(content, "defaultBaseboard1", 224, -211);
		bg.SetDimensions(390, 354);
		bg.depth = 1;
		// Builds eight rows 45 units apart, with each row's label at y = -54 - 45 * i, so row 3
		// sits at -189.
		for(int i=0;i<8;i++)
		{
			UIAtlasSimpleBg arrow = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("sworn","arrow","uiatlas"),244,-49-45*i);
			arrow.depth = 2;
			cleanList.Add(arrow);
			// The row caption comes from text key 110714 + i, and setData later appends the value
			// to it; only the last row's caption starts further left, at x 53.
			UILabel lblNowProp = UICreate.createLabel(content, LanUtil.getValue(110714 + i), i == 7 ? 53 : 85, -54 - 45 * i, 100, 30, 20);
			lblNowProp.name = "lblNowProp" + i;
			lblNowProp.effectStyle = UILabel.Effect.None;
			lblNowProp.depth = 2;
			lblNowProp.effectStyle = UILabel.Effect.None;
			lblNowProp.color = Color.black;
			nowPropList.Add(lblNowProp);
			UILabel lblNextProp = UICreate.createLabel(content, "", 302,-54-45*i, 100, 30, 20);
			lblNextProp.name = "lblNextProp"+i;
			lblNextProp.effectStyle = UILabel.Effect.None;
			lblNextProp.depth = 2;
			lblNextProp.color = Color.green;
			nextPropList.Add(lblNextProp);
			// Divider lines go only between rows, so eight rows get seven lines.
			if(i < 7)
			{
				UISprite pen = UICreate.createUISprite(content, "cutoffRule2", 209, -73 - 45.6f * i);
				pen.depth = 2;
				pen.SetDimensions(350, 3);
			}
		}

		
		
		//顶文字三个
		UISprite titleBg = UICreate.createUISprite(content, "titleBg6", 228, -15);
		titleBg.SetDimensions(392, 33);
		titleBg.depth = 1;
		UILabel lblNow = UICreate.createLabel(content, LanUtil.getValue(110712), 114, -16, 100, 30, 20);
		lblNow.name = "lblNow";
		lblNow.effectStyle = UILabel.Effect.None;
		lblNow.depth = 2;
		lblNext = UICreate.createLabel(content, LanUtil.getValue(110713), 302, -16, 100, 30, 20);
		lblNext.name = "lblNext";
		lblNext.effectStyle = UILabel.Effect.None;
		lblNext.depth = 2;
		

		
		
	}

	private void setData()
	{
		if(level == 0)
			return;
		// The entry for this level is a list read by position, so it needs at least one entry per
		// row (eight).
		List<object> sawornList = JsonUtil.getMiniObject(SwornUtil.getSwornConfig(), "" + level) as List<object>;
		List<object> sawornNextList = null;
		// Below level 20 the next column reads level + 1, so level 5 also reads key "6"; otherwise
		// the arrows and the next header are hidden and the next column stays empty.
		if (level < 20)
			sawornNextList = JsonUtil.getMiniObject(SwornUtil.getSwornConfig(), "" + (level + 1)) as List<object>;
		else
		{
			for(int i=0;i<cleanList.Count;i++)
			{
				if(cleanList[i].name == "arrow")
				{
					cleanList[i].gameObject.SetActive(false);
				}
			}
			lblNext.gameObject.SetActive(false);
		}
		for (int i=0; i < nowPropList.Count; i++)
		{
			// Appends rather than replaces, so the value follows the caption set in initUI.
			nowPropList[i].text += sawornList[i];
			if(sawornNextList !=null)
				nextPropList[i].text = sawornNextList[i].ToString();
			// The last row is a percentage, so both of its values get a % suffix.
			if(i == 7)
			{
				nowPropList[i].text += "%";
				if(sawornNextList !=null)
					nextPropList[i].text += "%";
			}
		}
	}
	
	internal void setSwornPanel(Proto.Proto50101702 data)
	{
	}
	
	internal void setSwornMissionPanel(Proto.Proto50100807 msg)
	{
	}
	


    public override void destroy()
    {
        for (int i = 0; i < cleanList.Count; i++)
        {
            cleanList[i].Clean();
        }
        cleanList.Clear();
        base.destroy();

    }

    public void showWindow(int level)
    {
		this.level = level;
		show ();
	}

    /// <summary>
    /// Creates the window on a new GameObject on first use and returns that same instance
    /// afterwards.
    /// </summary>
    public static EmotionWindow getInstance()
    {

        if (instance == null)
        {
            GameObject win = new GameObject();

            instance = win.AddComponent<EmotionWindow>();
            win.name = "EmotionWindow";

        }
        return instance;

    }
}
