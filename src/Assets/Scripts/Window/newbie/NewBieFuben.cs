/*
 * Shows a small popup whose challenge button opens the "fuBenZhanYao" module through a "menuOpen"
 * notification, plus a close button. getInstance creates one shared component on a new GameObject
 * and returns it while the static field holds it. showWindow shows the popup and stores the title
 * and guide flag; Start then sets its size, builds the widgets and positions it. checkNewBie reads
 * isGuide during Start, so showWindow has to be called before Start for the guide marker to
 * appear. Both buttons end by destroying the popup.
 */
using UnityEngine;
using AssemblyCSharp;

    public class  NewBieFuben:Popup
	{
		private UISlicedSprite bg;
		private UILabel titlelabel;
		private string titleStr;
        private static NewBieFuben instance;
		protected Button btnClose;
		private SimpleBg fubenBtn;
		private Button btnChallenge;
		private	bool isGuide;
	    public NewBieFuben ()
		{

		}
    

		void Start ()
		{
			isModel = false;
			// w and h are set before initUI, which scales the background to 150 by 192.
			w = 150;
			h = 192;
            initUI ();			
			OnLaterStart ();
		}
       
        private void initUI ()
		{
			this.gameObject.name="NewBieFuben";
			this.gameObject.transform.localScale=Vector3.one;	
			
			 
			//创建背景图
			bg= NGUITools.AddWidget<UISlicedSprite>(this.gameObject);
			
			bg.depth = 0;
			bg.pivot=UIWidget.Pivot.TopLeft;
			bg.name="Background";
			bg.spriteName="cellbg1";
			// Takes the first of the three atlases that contains "cellbg1"; if none has it, the
			// background gets no atlas.
			if(MyUISettings.atlas.GetSprite("cellbg1") != null)
				bg.atlas=MyUISettings.atlas;
			else if(MyUISettings.atlas2.GetSprite("cellbg1") != null)
				bg.atlas=MyUISettings.atlas2;
			else if(MyUISettings.atlas3.GetSprite("cellbg1") != null)
				bg.atlas=MyUISettings.atlas3;
			bg.transform.localScale= new Vector3(w,h,1);
			
			titlelabel = UICreate.createLabel(gameObject, "",  25, 33, 100, 30,20);
			titlelabel.name = "Titlelabel";
			titlelabel.text = titleStr;
			titlelabel.pivot=UIWidget.Pivot.Center;
			titlelabel.depth=1;
			titlelabel.transform.localPosition=new Vector3(25,33,0);
			
			
			//设置按钮
			btnChallenge=UICreate.createButton(this.gameObject, "button", 0, 0, 125, 54, 22);	
			btnChallenge.setText(LanUtil.getValue(101221));
			btnChallenge.setLocation(24,-110,-10);  
			btnChallenge.setSize(125, 54);
			btnChallenge.isClickSound = false;
			btnChallenge.setDepth(1);
			btnChallenge.onClick =  onBtnClick;
            
			btnClose= UICreate.createButton(this.gameObject, "", 0, 0, 125, 54, 22);
			btnClose.gameObject.name = "closeButton";
			btnClose.setSize(48,48);
			btnClose.isClickSound = false;
			btnClose.styleName = "closeButton";
			btnClose.setDepth (1);
			btnClose.transform.localPosition=new Vector3(95,40,0);
			UIEventListener listener= UIEventListener.Get(btnClose.gameObject);
			listener.onClick=onClose;
			
			fubenBtn = UICreate.createSimpleBg(this.gameObject,UrlManager.GetImagesPath("newbie/zhanyaofengmo.png"),24,-35,64,70);
			fubenBtn.depth = 1;
			
			updateUI();
			
			checkNewBie();
		}
		
		private void checkNewBie()
		{
			// In guide mode the challenge button gets the guide marker; otherwise the parent's
			// UIPanel, if any, is set to depth 2.
			if(isGuide)
			{
				NewBieUtil.ShowGuiding(btnChallenge,null);
			}
			else if(this.transform.parent.GetComponent<UIPanel>()!=null)
			{
				this.transform.parent.GetComponent<UIPanel>().depth = 2;
			}
		}
		public virtual void onClose(GameObject gameobject)
		{
			destroy();
		}
		
		protected override void OnLaterStart ()
		{
			base.OnLaterStart ();
            // Replaces whatever position the base class set with (230, -50, -200).
            gameObject.transform.localPosition = new Vector3 (230, -50, -200);
		}	
		 public void showWindow (string title,bool isGuide = false)
		{
			show();
			this.isGuide = isGuide;
			titleStr = title;
			updateUI();
		}
		   private void updateUI()
		{			
			if(titlelabel!=null)
			{
				titlelabel.text = titleStr;
			}
		}			
		
        private void onBtnClick(GameObject gameObject)
		{	
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenZhanYao"));
            destroy();
        }

		public override void destroy ()
		{
			base.destroy();
        }
        
       
        public static NewBieFuben getInstance ()
		{
			if(instance == null)
			{
				GameObject g = new GameObject ();
				instance = g.AddComponent<NewBieFuben>();
				g.name = "NewBieFuben";
				g.transform.localScale = Vector3.one;
				g.transform.localPosition = new Vector3(0, 0, -200);
			}
			return instance;
		}
		
		/// <summary>
		/// Returns the stored instance without creating one, so it can be null.
		/// </summary>
		public static NewBieFuben Instance
		{
			get{return instance;}
		}
			
       	
 	}
