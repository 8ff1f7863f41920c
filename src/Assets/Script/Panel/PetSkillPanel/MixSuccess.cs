/*
 * Shows a single-instance result window for one item chosen by the static id. OnStart builds the
 * board, labels, item image and button, then SetData fills them and starts loading an effect asset
 * that is attached to the image when loaded. Callers set id, then use instance and ShowWindow. The
 * button destroys the window, which resets id and clears the instance, so the next access creates
 * a fresh window.
 */
using AssemblyCSharp;
using UnityEngine;

public class MixSuccess : Window
{
	private static MixSuccess _instance;
	/// <summary>
	/// SetData reads this when the window starts, and destroy resets it to 0.
	/// </summary>
	public static int id = 0;

	private ToolImage thingImage;
	private GameObject myContent;
	private GameObject effectObj;
	private UILabel lblTitle;
	private UILabel lblThing;
	private Button btnGet;
	
	public static MixSuccess instance
	{
		get{
			if(_instance == null)
			{
				// Creates a new GameObject carrying this component on first access or after
				// destroy.
				_instance = new GameObject("MixSuccess").AddComponent<MixSuccess>();
			}
			return _instance;
		}
	}

	protected override void OnStart()
	{
		base.OnStart();
		setSize(300, 268);
		setBGStyle("cellbg1");

		myContent = UICreate.createGameObject(gameObject, 150 , -134, 0);
		myContent.gameObject.name = "myContent";
		UICreate.creategroupSprite(myContent, "defaultBoard3", 0, 0, 0, 0, 1, 2, 32, 25).SetDimensions(264, 220);
		lblTitle = UICreate.createLabel(myContent, "label", 0, 0, 100, 30, 20);
		lblTitle.pivot = UIWidget.Pivot.Center;
		lblTitle.transform.localPosition = new Vector3(0, 80);
		lblTitle.fontSize = 24;
		lblTitle.effectStyle = UILabel.Effect.None;
		lblTitle.color = Color.black;
		lblThing = UICreate.createLabel(myContent, "label", 0, 0, 100, 30, 20);
		lblThing.pivot = UIWidget.Pivot.Center;
		lblThing.transform.localPosition = new Vector3(0, -42);
		lblThing.effectStyle = UILabel.Effect.None;
		lblThing.color = Color.black;

		thingImage = UICreate.create<ToolImage>(myContent, 0, 0, 0);
		thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		thingImage.showBind = true;
		thingImage.showItemCount = false;
		thingImage.cellType = 12;
		thingImage.setPackImageDepth(5);
		thingImage.setLocation(0, 19, 0);

		btnGet = UICreate.createButton(myContent, "获得", 0, 0, 125, 54, 22);
		btnGet.gameObject.transform.localPosition = new Vector3(0, -103);
		btnGet.styleName = "ButtonSmall";
		btnGet.setSize(75, 35);
		btnGet.setDepth(1);
		btnGet.onClick = ClickGet;

		// This second assignment wins over the earlier one and leaves the button at y -76.
		btnGet.transform.localPosition = new Vector3(0, -76, 0);
		

		SetData();
	}
	public void SetData()
	{
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_getSb", "effects/pet"), loadCompelete, null, null, null, 2);

		ToolVO vo = new ToolVO();
		// The ToolVO created on the line above is replaced by the one MoreUtil.PackVo returns for
		// the current id.
		vo = MoreUtil.PackVo(id.ToString());
		thingImage.Value = vo;
		lblTitle.text = string.Format("合成了{0}", vo.name);
		lblThing.text = vo.name;
	}
	private void loadCompelete(LoadParam param)
	{
		// Guards the asynchronous callback. The effect is parented to the item image at unit
		// scale, zero rotation and zero position.
		if (this.transform == null) return;

		effectObj = GameObject.Instantiate(param.assetbundle.Load("GUI_getSb", typeof(GameObject))) as GameObject;
		effectObj.transform.parent = thingImage.gameObject.transform;
		effectObj.transform.localScale = Vector3.one;
		effectObj.transform.eulerAngles = Vector3.zero;
		effectObj.transform.localPosition = new Vector3(0, 0, 0);
	}
	public void ShowWindow()
	{
		show();
	}
	public override void destroy()
	{
		id = 0;
		_instance = null;
		base.destroy();
	}
	private void ClickGet(GameObject go)
	{
		destroy();
	}
}
