/*
 * Overlay panel that shows up to three fighters with their states, plus a defence-count line, all
 * read from static TowardsWelkinVO fields. The constructor stores the component in a static field
 * so other code can call UpdateInfo. Awake creates the label lists and labels, then shows the
 * panel if attackInfoList exists and hides it otherwise. Fighter and state labels are added to
 * their lists in column order, so entry i of attackInfoList is drawn in column i.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
public class TowardsWelkinInfoPanel : MonoBehaviour
{

	public static TowardsWelkinInfoPanel instance;

	private UISprite infoBg;

	private UISprite titleSprite;

	private UILabel fighterLabel1;
	private UILabel statueLabel1;

	private UILabel fighterLabel2;
	private UILabel statueLabel2;

	private UILabel fighterLabel3;
	private UILabel statueLabel3;

	private UILabel currentLabel;


	private List<UILabel> fighterList;
	private List<UILabel> statueList;

	public UILabel watchLabel;

	/// <summary>
	/// Comma-separated state names from the language table; index n holds the text for state n+1.
	/// </summary>
	string[] statue=LanUtil.getValue(107585).Split(',');
	public TowardsWelkinInfoPanel ()
	{
		// Set on construction, so the static reference exists before Awake builds the labels.
		instance=this;
	}

	// Use this for initialization
	void Awake ()
	{
		fighterList=new List<UILabel>();
		statueList=new List<UILabel>();
		InitUI ();
	}

	void InitUI ()
	{

		infoBg = UICreate.createUISprite(gameObject, "black_bg", 600, 155);
		infoBg.type=UISprite.Type.Sliced;
		infoBg.alpha=0.5f;
		infoBg.depth = 0;
		infoBg.SetDimensions(428, 100);
		infoBg.name = "infoBg";

		titleSprite=UICreate.createUISprite(gameObject,"attacker",475,180);
		titleSprite.depth=1;
		titleSprite.SetDimensions(155,50);
		titleSprite.name="titleSprite";



		fighterLabel1=UICreate.createLabel(gameObject,"",0,0,100,30,20);
		fighterLabel1.name="fighterLabel1";
		fighterLabel1.depth=2;
		fighterLabel1.color=Color.green;
		fighterLabel1.pivot=UIWidget.Pivot.Center;
		fighterList.Add(fighterLabel1);
		fighterLabel1.transform.localPosition=new Vector3(457,145,0);

		statueLabel1=UICreate.createLabel(gameObject,"",0,0,100,30,20);
		statueLabel1.name="statueLabel1";
		statueLabel1.depth=2;
		statueLabel1.pivot=UIWidget.Pivot.Center;
		statueList.Add(statueLabel1);
		statueLabel1.transform.localPosition=new Vector3(457,120,0);


		fighterLabel2=UICreate.createLabel(gameObject,"",0,0,100,30,20);
		fighterLabel2.name="fighterLabel2";
		fighterLabel2.depth=2;
		fighterLabel2.color=Color.green;
		fighterLabel2.pivot=UIWidget.Pivot.Center;
		fighterList.Add(fighterLabel2);
		fighterLabel2.transform.localPosition=new Vector3(605,145,0);

		statueLabel2=UICreate.createLabel(gameObject,"",0,0,100,30,20);
		statueLabel2.name="statueLabel2";
		statueLabel2.depth=2;
		statueLabel2.pivot=UIWidget.Pivot.Center;
		statueList.Add(statueLabel2);
		statueLabel2.transform.localPosition=new Vector3(605,120,0);

		fighterLabel3=UICreate.createLabel(gameObject,"",0,0,100,30,20);
		fighterLabel3.name="fighterLabel3";
		fighterLabel3.depth=2;
		fighterLabel3.color=Color.green;
		fighterLabel3.pivot=UIWidget.Pivot.Center;
		fighterList.Add(fighterLabel3);
		fighterLabel3.transform.localPosition=new Vector3(745,145,0);

		statueLabel3=UICreate.createLabel(gameObject,"",0,0,100,30,20);
		statueLabel3.name="statueLabel3";
		statueLabel3.depth=2;
		statueLabel3.pivot=UIWidget.Pivot.Center;
		statueList.Add(statueLabel3);
		statueLabel3.transform.localPosition=new Vector3(745,120,0);

		currentLabel=UICreate.createLabel(gameObject,"",0,0,100,30,20);
		currentLabel.name="currentLabel";
		currentLabel.depth=2;
		currentLabel.pivot=UIWidget.Pivot.Center;
		currentLabel.fontSize=22;
		currentLabel.color=Color.red;
		currentLabel.transform.localPosition=new Vector3(680,175,0);


		if(TowardsWelkinVO.attackInfoList!=null)
		{
			UpdateInfo();
		}
		else
		{
			SetVisible(false);
		}
	}

	public void SetVisible(bool b)
	{
		gameObject.SetActive(b);
	}

	public void UpdateInfo()
	{
		SetVisible(true);
		// attackInfoList must hold no more than three entries, because only three fighter and
		// state label pairs exist.
		int count=TowardsWelkinVO.attackInfoList.Count;
		for(int i=0;i<count;i++)
		{
			fighterList[i].text=TowardsWelkinVO.attackInfoList[i].name;
			// Only states 1 through 4 map to text. Any other value leaves the label's previous
			// text in place.
			if(TowardsWelkinVO.attackInfoList[i].state>0&&TowardsWelkinVO.attackInfoList[i].state<5)
				statueList[i].text=statue[TowardsWelkinVO.attackInfoList[i].state-1];

		}
		// Example: with defenceCount 2 the text is the config string stored under key "2",
		// followed by "（1V2）".
		currentLabel.text=JsonUtil.getString(TwConfig.getConfig(),TowardsWelkinVO.defenceCount.ToString())+"（1V"+TowardsWelkinVO.defenceCount+"）";
	}

}
