/*
 * Shows a popup for a newly obtained bag item, with its icon, name, short description, a
 * combat-power line for equipment, and a confirm button that uses the item. A caller gets a fresh
 * panel from getInstance, which parents it under the window UI object, gives it its own UIPanel
 * depth and records it in NewBieUtil.instanceList, then calls showWindow with the item id.
 * showWindow normally runs before Unity calls Start, so updateUI null-checks each widget and
 * initUI calls it again once the widgets exist. With the countdown on, the button label ticks down
 * once a second and the item is used at zero. The confirm button, the countdown and the close
 * button all end in dispose, which unregisters the panel and destroys its GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

	public class NewBieEquip: BasePanel
	{
		private UISlicedSprite bg;
		private UILabel titlelabel;
		private string titleStr;
		private string btnStr;
		private static NewBieEquip instance;

		private PackImage itemImage;
		private ToolVO toolVo;
		private Button btn;
		private VoidCallback overCallBack;
		private UILabel fightTxt;
		
		/// <summary>
		/// When true, updateUI starts a countdown of totalCounts seconds that clicks the button
		/// automatically.
		/// </summary>
		private bool isUseCount = true;
		private int totalCounts = 5;
		private int currentCount = 0;
		private Button btnClose;
		private bool _isShowCloseBtn = false;
		
		private UILabel desLabel;
		private UILabel nameLabel;
		
		private UIAtlasSimpleBg lightBg;
		
		/// <summary>
		/// Bag id given to showWindow; UpdateData reloads the item from it, and dispose removes it
		/// from NewBieUtil.newToolId.
		/// </summary>
		public string curId;
		
	    public NewBieEquip ()
		{
		}
		
		void Start ()
		{
			// initUI must run first, because OnLaterStart moves bg, btn and btnClose, which initUI
			// creates.
			initUI ();
			
			OnLaterStart ();
			setLocation(-45, 38,-200);
		}
		
		private void initUI ()
		{
			gameObject.name="NewBieEquip";
			gameObject.transform.localScale=Vector3.one;		
			 
			//创建背景图
			bg= NGUITools.AddWidget<UISlicedSprite>(this.gameObject);
			
			bg.depth = 0;
			bg.pivot=UIWidget.Pivot.TopLeft;
			bg.name="Background";
			bg.atlas=MyUISettings.atlas3;
			bg.spriteName="cellbg1";
			// Height starts at zero; OnLaterStart gives the background its visible 381 by 343
			// scale only for props or equipment.
			bg.transform.localScale= new Vector3(145,0,1);
	
			UISprite defaultBorderBg = UICreate.createUISprite(this.gameObject,"defaultBoard3",45,-163,null,null);
			defaultBorderBg.SetDimensions(340,195);
			defaultBorderBg.depth = bg.depth + 1;
			
			// 左上角
			UISprite cornerSprite = UICreate.createUISprite(defaultBorderBg.gameObject,"flowerDecorate1",0,0,null,null);
			cornerSprite.SetDimensions(32,25);
			// Centres the corner on the border's top-left corner: with the 340x195 border and a
			// 32x25 corner this is (-170+16, 97-12) = (-154, 85), and the -1 scale mirrors the
			// sprite to face inward.
			cornerSprite.transform.localPosition = new Vector2(-defaultBorderBg.width / 2 + cornerSprite.width / 2,defaultBorderBg.height / 2 - cornerSprite.height / 2);
			cornerSprite.transform.localScale = new Vector2(-1,-1);
			cornerSprite.depth = defaultBorderBg.depth;
			
			// 右上角
			cornerSprite = UICreate.createUISprite(defaultBorderBg.gameObject,"flowerDecorate1",0,0,null,null);
			cornerSprite.SetDimensions(32,25);
			// Uses the same sizes with both signs swapped, giving (154, -85), the corner diagonal
			// to the mirrored one, without mirroring.
			cornerSprite.transform.localPosition = new Vector2(defaultBorderBg.width / 2 - cornerSprite.width / 2,-defaultBorderBg.height / 2 + cornerSprite.height / 2);
			cornerSprite.depth = defaultBorderBg.depth;
			
			lightBg = UICreate.createUIAtlasSimpleBg(defaultBorderBg.gameObject, UrlManager.ModuleAtlasPath ("other","lightBg","uiatlas"),0,0,1,1,0);
			lightBg.depth = defaultBorderBg.depth;
			
			UISprite titleBg = UICreate.createUISprite(this.gameObject,"titleBg4",50,-40,null,null);
			titleBg.SetDimensions(274,50);
			titleBg.depth = bg.depth + 1;
			
			// The title is created empty; updateUI later replaces titleStr with a localized string
			// chosen by item type.
			titlelabel = UICreate.createLabel(gameObject, "", 50,-40, 100, 30,20);
			titlelabel.name = "Titlelabel";
			titlelabel.fontSize = 28;
			titlelabel.applyGradient = true;
			titlelabel.gradientBottom = new Color(0.5529412f, 0.6745098f, 0.8235294f);
			titlelabel.effectStyle = UILabel.Effect.Outline;
			titlelabel.text = titleStr;
			titlelabel.pivot=UIWidget.Pivot.Center;
			titlelabel.depth=2;

			titlelabel.transform.localPosition=new Vector2(50,-40);
			
			nameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30,20);
			nameLabel.depth=2;
			nameLabel.pivot=UIWidget.Pivot.Center;
			nameLabel.name="nameLabel";
			nameLabel.transform.localPosition=new Vector3(50,-210);
			
			desLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30,20);
			desLabel.depth=2;
			desLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			desLabel.SetDimensions(180, 40);
			desLabel.pivot=UIWidget.Pivot.Top;
			desLabel.name="desLabel";
			desLabel.transform.localPosition=new Vector3(25,-35);
			
			btn= UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);	
			btn.setText(MyAlert.OK_STR);
			btn.setLocation(50,-290,-10); 
			btn.setSize(120,50);
			btn.isClickSound = false;
			btn.setDepth(1);
			btn.onClick =  onBtnClick;
			
			// The icon sits on its own child GameObject with the panel's layer, so it is drawn
			// with the rest of the panel.
			GameObject imageGo = new GameObject ();
			itemImage = imageGo.AddComponent<PackImage>();
			itemImage.name="itemImage";
			imageGo.layer = gameObject.layer;
			imageGo.transform.parent = gameObject.transform;
			itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
			itemImage.setLocation(50,-150,0);
			itemImage.setPackImageDepth(3);
			itemImage.showWhatever = true;
			
			
			fightTxt = UICreate.createLabel(gameObject, "label",0, 0, 100, 30);
			fightTxt.depth=3;
			fightTxt.name="fightTxt";
			fightTxt.effectStyle=UILabel.Effect.Outline;
			fightTxt.pivot=UIWidget.Pivot.Center;
			fightTxt.alignment=NGUIText.Alignment.Center;
			fightTxt.effectColor = new Color(0,0,0,1);
			fightTxt.color = new Color(1,248/255f,0,1);
			// Replaces the depth of 3 set above, so the text is drawn above every widget created
			// so far.
			fightTxt.depth = NGUITools.CalculateNextDepth(gameObject);
			fightTxt.transform.localPosition=new Vector3(50,-240,0);
			fightTxt.text="";
			
			btnClose= UICreate.createButton(gameObject, "", 0, 0, 125, 54, 22);
			btnClose.gameObject.name = "closeButton";
			btnClose.setSize(50,50);
			btnClose.isClickSound = false;
			btnClose.styleName = "closeButton";
			btnClose.setDepth (2);
			btnClose.transform.localPosition=new Vector3(225,-12,0);
			// The close button goes through onClose, which skips using the item and never runs
			// overCallBack.
			UIEventListener listener= UIEventListener.Get(btnClose.gameObject);
			listener.onClick=onClose;
			// Fills the new widgets with whatever showWindow has already stored.
			updateUI();
		}
		private void onClose(GameObject gameobject)
		{
			// Stops the countdown first so count cannot fire later and call onBtnClick.
			CancelInvoke("count");
			dispose();
		}
		
		protected void OnLaterStart ()
		{
			// 装备或奖励
			if(toolVo is PropsVO || toolVo is EquipVO)
			{
				// Props and equipment get the enlarged background and a lower position; other
				// types only move the panel.
				transform.localPosition = new Vector3(0, -125, 0);
				bg.transform.localPosition = new Vector3(-145, 0, 0);
				bg.transform.localScale = new Vector3(381, 343, 1);
				btn.setLocation(50,-290,-10); 

				btnClose.transform.localPosition=new Vector3(225,-12,0);
			}
			else
			{
				gameObject.transform.localPosition = new Vector3 (0, -160, 0);
			}
			
		}
		
		
		public static bool IsNeedShow(string id)
		{
			ToolVO vo = PackListUtil.getInstance().getVoInBag(id);
			// Keeps only the last three digits of lvl, e.g. 2045 becomes 45, before comparing with
			// use_lvl.
			int userLv = PlayerData.getInstance().data.lvl % 1000;
			
			// Not shown when the id is not in the bag, or when it is equipment the player's level
			// cannot use yet.
			if(vo == null || ( vo is EquipVO && vo.use_lvl > userLv))
			{
				return false;
			}
			return true;
		}
		
		// 显示奖励
		public void showWindow (string title, string id, string btnS, VoidCallback overFunc = null, bool isShowCloseBtn = false,bool useCount=true, bool isSetThingCount = true)
		{
			titleStr = title;
			btnStr = btnS;
			curId = id;
			isUseCount = useCount;
			_isShowCloseBtn = isShowCloseBtn;
			overCallBack = overFunc;
			toolVo = PackListUtil.getInstance().getVoInBag(id);
			// An id missing from the bag closes the panel at once, so overCallBack never runs.
			if (toolVo == null)
			{
				dispose();
				return;
			}
			
			// Copies the stack count from the bag record at toolVo.index; isSetThingCount then
			// overrides it to 1, which is the count onBtnClick sends when using props.
			ToolVO ret = PackListUtil.getInstance().getData(toolVo.index);
			toolVo.counts = ret.counts;
			
			if (isSetThingCount)
				toolVo.counts = 1;
			
			updateUI();
		}
		
		private void updateUI()
		{			
			if (itemImage != null) {
				itemImage.Value = toolVo;
			}
			
			if (btn != null) 
			{
				
				btn.setText(btnStr);
				
				
				// Adds the guide marker to the button when this item is the current guide target.
				if(NewBieUtil.curGuideThingID == toolVo.id)
				{
					NewBieUtil.ShowGuiding(btn, NewBieUtil.GuideOver);
				}
			}
			if(desLabel!=null)
			{
				desLabel.text=toolVo.shortDes;
			}
			if(isUseCount && btn != null)
			{
				// Each call restarts the count at totalCounts and widens the button for the "(n)"
				// suffix.
				currentCount = totalCounts;
				btn.setSize(150,50);
				btn.setText(btnStr+"("+ currentCount+")");
				InvokeRepeating("count", 1, 1.0f);
			}
			
			if(fightTxt!=null)
			{
				// The title passed to showWindow is replaced here by one of two localized titles,
				// equipment or other, but only once fightTxt exists.
				if(toolVo is EquipVO)
				{
					// The force is cast to int, so 1234.9 shows as "+1234" after the localized
					// label, in bold.
					fightTxt.text =HtmlUtil.blod(LanUtil.getValue(102602)+"+"+(int)IntensifyUtil.GetForce(toolVo));
					titleStr = LanUtil.getValue(106000);
				}
				else
				{
					fightTxt.text = "";
					titleStr = LanUtil.getValue(106001);
				}
			}
			
			if(titlelabel!=null)
			{
				titlelabel.text = titleStr;
			}
			
			if(nameLabel!=null)
			{
				// Items that are neither props nor equipment keep the name label's previous text.
				if(toolVo is PropsVO)
					nameLabel.text=toolVo.name;
				else if(toolVo is EquipVO)
					nameLabel.text=ToolUtil.getEquipItemName(toolVo as EquipVO);
			}
			if(btnClose!=null)
			{
				btnClose.gameObject.SetActive(_isShowCloseBtn);
			}
		}
		
		/// <summary>
		/// Runs once a second from InvokeRepeating: with totalCounts 5 the label goes from "(5)" to
		/// "(4)" after one second and reaches "(0)" after five, when the button is clicked
		/// automatically.
		/// </summary>
		private void count()
		{
			currentCount --;
			btn.setText(btnStr+"("+ currentCount+")");
			
			
			
			if(currentCount <= 0)
			{
				currentCount = 0;
				onBtnClick(null);
			}
		}
		
		public void UpdateData()
		{
			// Reloads by curId and takes the count from the bag; unlike showWindow it does not
			// reset the count to 1.
			toolVo = PackListUtil.getInstance().getVoInBag(curId);
			ToolVO ret = PackListUtil.getInstance().getData(toolVo.index);
			toolVo.counts = ret.counts;
			updateUI();
		}
		
		/**
		 * 按钮点击,直接使用
		 */
		private void onBtnClick(GameObject gameObject)
		{
			// Cancelled first, since count can be the caller and the panel is disposed below.
			CancelInvoke("count");
			if (toolVo != null) {
				if (toolVo is PropsVO) {
					// Props are sent to the server only if the bag slot at toolVo.index still
					// holds the same id, using toolVo.counts.
					if (PackListUtil.getInstance().getData(toolVo.index) != null && 
					    PackListUtil.getInstance().getData(toolVo.index).id == toolVo.id )
					    PackUtil.getInstance().useThingSendServer(toolVo, toolVo.counts);
					} else {
					// Other types are looked up again by id before being handed to useThing.
					toolVo = PackListUtil.getInstance().getVoInBag(toolVo.id);
					PackUtil.getInstance().useThing(toolVo);
				}
			}
			if (overCallBack != null) {
				overCallBack();
				// Cleared after one call so the callback cannot run twice.
				overCallBack = null;
			}
			dispose();
		}
		
		
		public override void dispose ()
		{
			if (itemImage != null) {
				itemImage.Clean ();
				itemImage = null;
			}
			if (lightBg != null) {
				lightBg.Clean();
				lightBg = null;
			}
			// Clears this id from the new-item list and resets curDirectUseThingID before
			// destroying the panel.
			if (NewBieUtil.newToolId.Contains (curId))
				NewBieUtil.newToolId.Remove (curId);
			
			NewBieUtil.instanceList.Remove (this);
			
			NewBieUtil.curDirectUseThingID = "";
			
			// Unity's overloaded comparison makes this false once the component has been
			// destroyed, so Destroy is skipped then.
			if(this!=null)
			Destroy (this.gameObject);
		}
		
		public static void disposeAll(){
			// Walks backwards because each dispose removes its own entry from instanceList during
			// the loop.
			for(int i=NewBieUtil.instanceList.Count-1;i>=0;i--){
				NewBieUtil.instanceList[i].dispose();
			}
			NewBieUtil.instanceList.Clear();
		}
		
		/// <summary>
		/// Builds a new panel on every call; the static field only keeps the latest one.
		/// </summary>
		public static NewBieEquip getInstance ()
		{
			
			instance= NGUITools.AddChild<NewBieEquip>(DataUtils.getWindowUIGo);
			instance.name = "NewBieEquip";
			instance.transform.localScale=Vector3.one;
			instance.transform.localPosition=Vector3.zero;
			
			UIPanel panel = instance.gameObject.AddComponent<UIPanel>();
			panel.depth = PopupUtil.getNewDepth ();
			
			NewBieUtil.instanceList.Add (instance);
			return instance;
		}
	}
