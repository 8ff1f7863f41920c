/*
 * Builds a fixed-size popup that lists each car's delivery rewards from the "cars" section of the
 * delivery config. OnStart sets the window frame, loads configData and then calls InitUI, which
 * needs configData to be already set. InitUI lays out one row per config entry, with rows stacked
 * 70 pixels apart. destroy releases the factionExpress atlas after the base window teardown.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class DeliveryAward : Window
{
	private UISprite titleBg;
	private UILabel titleLabel;

	private GameObject detailObj;
	private groupSprite awardBg;
	private UIAtlasSimpleBg flagIcon;
	private UILabel awardLabel;
	private UISprite cutoff;

	private UILabel tipsLabel;
	
	private static DeliveryAward instance;
	
	/// <summary>
	/// Indexed by the row number i, so it covers rows 0 to 2.
	/// </summary>
	private string[] colorArray = new string[]{"[16eb00]", "[00ccFF]", "[e1bd00]"};

	private Dictionary<string, object> configData;
	/// <summary>
	/// Replaced on every row of InitUI's loop, so after the loop it holds only the last car's
	/// awards.
	/// </summary>
	private List<object> awardList;

	protected override void OnStart()
	{
		base.OnStart();
		setBGStyle("cellbg1");
		setSize(478, 344);
		configData = JsonUtil.getMiniObject(DeliveryData.getConfig(), "cars") as Dictionary<string, object>;
		awardList = new List<object>();
		InitUI();
	}

	private void InitUI()
	{
		titleBg = UICreate.createUISprite(gameObject, "titleBg6", 239, -38);
		titleBg.SetDimensions(300, 38);
		titleBg.name = "titleBg";
		titleBg.depth = 1;

		titleLabel = UICreate.createNormalLabel(gameObject, LanUtil.getValue(107301), 165, -25, 200, 30, 20);
		titleLabel.fontSize = 32;
		titleLabel.effectStyle = UILabel.Effect.Outline;
		titleLabel.applyGradient = true;
		titleLabel.gradientTop = Color.white;
		titleLabel.gradientBottom = new Color32(165, 203, 255, 255);
		titleLabel.spacingX = 5;
		titleLabel.effectColor = Color.black;
		titleLabel.name = "title";
		titleLabel.depth = 2;
		
		detailObj = UICreate.createGameObject(content, 0, 0);
		detailObj.name = "detailObj";
		
		awardBg = UICreate.creategroupSprite(detailObj, "defaultBoard3", 239, -120, 443, 217, 1, 2, 32, 25);
		awardBg.name = "awardBg";
		awardBg.depth = 2;

		// Entries are read by the keys "0", "1" and so on up to Count-1, so the config must use
		// consecutive numeric string keys.
		int len = configData.Count;
		for(int i = 0; i < len; i++) 
		{
			// Each award entry is a list of lists: path "0.0" reads the first reward's id and
			// "0.1" the text shown after its name. The same holds for "1.0" and "1.1".
			awardList = JsonUtil.getMiniObject(configData, i + ".award") as List<object>;

			// A divider is drawn below every row except the last; with three cars, rows 0 and 1
			// get dividers at y -80 and -150.
			if(i != len - 1)
			{
				cutoff = UICreate.createUISprite(detailObj, "cutoffRule", 239, -80 - i * 70);
				cutoff.SetDimensions (390, 3);
				cutoff.depth = 3;
			}
			// The row index is passed as the sprite name in the atlas path, so each row needs an
			// atlas entry named by its index.
			flagIcon = UICreate.createUIAtlasSimpleBg(detailObj, UrlManager.ModuleAtlasPath("factionExpress", i.ToString(), "uiatlas"),
			                                          50, -45 - i * 70, 36, 52);
			flagIcon.depth = 3;
			string showStr = colorArray[i];
			int firstId = JsonUtil.getInt(awardList, "0.0");
			int secondId = JsonUtil.getInt(awardList, "1.0");

			// Ids below 100 index ToolUtil.Money directly; larger ids are looked up through
			// MoreUtil.getVoById and that vo's name is shown. For example, id 5 reads Money[5],
			// while id 2001 looks up the vo "2001".
			showStr += LanUtil.StringProfile(JsonUtil.getString(configData, i + ".name"), "：",
			                               (firstId < 100 ? ToolUtil.Money[firstId] : MoreUtil.getVoById(firstId.ToString()).name),
			                               JsonUtil.getString(awardList, "0.1"), "、",
			                               (secondId < 100 ? ToolUtil.Money[secondId] : MoreUtil.getVoById(secondId.ToString()).name),
			                               JsonUtil.getString(awardList, "1.1"), "\n");

			// Labels sit at y -55 - 70i, so row 1 is placed at -125.
			awardLabel = UICreate.createLabel(detailObj, showStr, 76, -55 - i * 70, 100, 30, 20);
			awardLabel.fontSize = 20;
			awardLabel.depth = 3;
			awardLabel.name = "awardLabel_" + i;
		}
		tipsLabel = UICreate.createBlackLabel(content, LanUtil.getValue(107302), 25, -256, 100, 30, 20);
		tipsLabel.spacingY = 5;
		tipsLabel.depth = 3;
		tipsLabel.name = "tipsLabel";
	}

	public override void destroy ()
	{
		base.destroy();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionExpress", "uiatlas"));
	}
}
