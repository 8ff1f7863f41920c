/*
 * Shows one shared pop-up text window that closes on the next press almost anywhere on screen.
 * getInstance creates the instance once and pushes new content and an optional deadline on every
 * call. setData does nothing until initUI has built the label, so the first content is applied by
 * initUI itself. setData sizes the window to the measured text; text measuring 560 or more is
 * hidden and shown instead in a scrolling label built in onComplete. A non-negative deadline
 * appends a countdown that TimeManager refreshes, and destroy unregisters the timers and restores
 * the HallPanel salary display that setData hid.
 */
using System;
using UnityEngine;
using Com.Game.Module;

public class IntroduceWindow : Window
{
	private ScrollContainer scroll;
	private UILabel descLabel;
	private UILabel descLabel2;
	
		
		private UIAtlasSimpleBg titleLabel;
		private int containHeight;
		public static IntroduceWindow instance;
		private string myContent;
		private UISprite transparentBg;
		private BoxCollider boxCollider;
		private UISprite myBg;
		/// <summary>
		/// This is the deadline tick for the countdown; -1 means there is no countdown.
		/// </summary>
		private long time=-1;
		public int lineWidth=378;


		 /// <summary>
		 /// Each call plays the click sound and reapplies the content. On the first call setData
		 /// returns early because descLabel does not exist yet, and initUI later applies the stored
		 /// myContent and time.
		 /// </summary>
		 public static IntroduceWindow getInstance(string con,long time=-1)
		{
 			if(instance==null)
			{
				GameObject go=new GameObject();
				instance= go.AddComponent<IntroduceWindow>();
				go.name="introduceWindow";
			}
			
			AssemblyCSharp.AudioUtil.playClickBtnSound();
			instance.myContent=con;
			instance.time=time;
			instance.setData(instance.myContent,instance.time);
			
			return instance;
		}
	

	
	protected override void OnLaterStart ()
	{
		base.OnLaterStart ();
		
		setLocation(-w/2, h/2,-500);
		// The parent must carry a BoxCollider, and that collider is disabled here.
		Collider temp = getParent().GetComponent<BoxCollider>();
      	temp.enabled = false;
	}
		
	protected override void OnStart ()
	{
		setSize(300, 50);
		btnClose.gameObject.SetActive(false);		
		this.er.gameObject.SetActive(false);
		
		this.setBGStyle("cellbg1");
		
		initUI();
		
		updateReaderQ(3410);
	}
		
        void onComplete(GameObject g)
        {
                // This is the scroll container's completion callback. It acts only when setData
                // hid descLabel for measuring 560 or more, and then shows the full text in a new
                // label inside the scroll content and enlarges the background.
                if (descLabel.gameObject.activeSelf)
                         return;
	  scroll.setBarLocation(new Vector3(383, -277, 0));
	  myBg.height=590;
	  myBg.transform.localPosition=new Vector3(0,-116,0);
      descLabel2 = UICreate.createLabel(scroll.content.gameObject,"label",0,0, 100, 30,20);
	  descLabel2.depth=NGUITools.CalculateNextDepth(content);
			descLabel2.pivot=UIWidget.Pivot.TopLeft;
			descLabel2.lineWidth=lineWidth;
			descLabel2.effectStyle=UILabel.Effect.None;
			descLabel2.color=Color.black;
			descLabel2.overflowMethod=UILabel.Overflow.ResizeHeight;
			descLabel2.transform.localPosition=Vector3.zero;
			descLabel2.spacingY=4;
			descLabel2.depth=2;
			descLabel2.text=myContent;			
        }

	protected void initUI()
	{
		scroll = UICreate.createScrollContainer(gameObject);
		scroll.setSize(425, 555);
		scroll.setLocation(19f, -183f, 0);
		
		scroll.dragable=true;
		scroll.showBar(true);
		
		scroll.setDepth(getParentDepth()+3);
		
		scroll.onComplete=onComplete;
		
		descLabel = UICreate.createLabel(content,"label",0,0, 100, 30,20);
		descLabel.depth=NGUITools.CalculateNextDepth(content);
		descLabel.name="descLabel";
		
		descLabel.text="";
		descLabel.pivot=UIWidget.Pivot.TopLeft;
		descLabel.lineWidth=270;
		descLabel.overflowMethod=UILabel.Overflow.ResizeHeight;
		descLabel.transform.localPosition=new Vector3(20,17,0);
		descLabel.SetDimensions(lineWidth,126);
		descLabel.spacingY=4;
		descLabel.depth=2;
		
		
				
		myBg=UICreate.createUISprite(content,"cellbg1",480,-320);
		myBg.name="myBg";
		myBg.type=UISprite.Type.Sliced;
		myBg.spriteName="cellbg1";
		myBg.pivot=UIWidget.Pivot.TopLeft;
		myBg.depth=1;
		myBg.SetDimensions(335,100);
		
		
		transparentBg=UICreate.createUISprite(content,"black_bg",480,-320);
		transparentBg.name="transparentBg";
		transparentBg.atlas=MyUISettings.atlas;
		transparentBg.type=UISprite.Type.Sliced;
		transparentBg.spriteName="black_bg"; 
		transparentBg.pivot=UIWidget.Pivot.TopLeft;
		transparentBg.color=new Color(0.01f,0.01f,0.01f,0.01f);
		transparentBg.depth=0;
		// This nearly invisible sprite is 500 larger than the screen each way. Together with the
		// screen-sized collider below, it lets a press almost anywhere land on content and close
		// the window through onPress.
		transparentBg.SetDimensions(Screen.width+500,Screen.height+500);
		
		
		
		UIPanel pan=content.AddComponent<UIPanel>();
		pan.depth=getParentDepth();
		pan.renderQueue=UIPanel.RenderQueue.StartAt;
		pan.startingRenderQueue=3500;
		
		boxCollider=NGUITools.AddWidgetCollider(content);
		boxCollider.center=Vector3.zero;
		boxCollider.size=new Vector3(Screen.width,Screen.height,0);
		UIEventListener uiLis=UIEventListener.Get(content);
		uiLis.onPress=onPress;
		
		setData(myContent,time);
	}
	
	private void onPress(GameObject go,bool isPress)
	{
		if(isPress)
		{
		destroy();
		}
	}
	
	protected void setData(string con,long time)
	{
		myContent=con;
		
		if(descLabel==null)
			return;
		descLabel.text=myContent;
		descLabel.effectStyle = UILabel.Effect.None;
		descLabel.color=Color.black;
		Vector2 size = descLabel.printedSize;
		// The height is the label's bounds height times its local Y scale. The window becomes 425
		// wide and 50 taller than the text: a height of 200 gives setSize(425, 250). The height is
		// measured on myContent alone, before any countdown suffix is added.
		float height= (NGUIMath.CalculateRelativeWidgetBounds(descLabel.transform).size.y)*descLabel.transform.localScale.y;
		
		
		setSize(425,(int)height+50);		
		setLocation(-w/2,h/2,-10);
		
		descLabel.gameObject.SetActive(height<560?true:false);
		
		if (time >= 0)
		{
			descLabel.alignment = NGUIText.Alignment.Center;
			descLabel.pivot=UIWidget.Pivot.Center;
									
			descLabel.text = myContent + TimeTransform.getInstance().transSeconds6((int)(time-AssemblyCSharp.GlobalVar.cur_tick));
			// Removing before adding keeps onTimeCount registered only once when setData runs
			// again.
			AssemblyCSharp.TimeManager.remove(onTimeCount);
			AssemblyCSharp.TimeManager.add(onTimeCount);
		}
		else
		{
			descLabel.text = myContent;
		}
		myBg.SetDimensions(w,h);
		myBg.transform.localPosition=new Vector3(0,50,0);
		transparentBg.transform.localPosition=new Vector3(-Screen.width/2+w/2,Screen.height/2-h/2,0);
		
		boxCollider.center=new Vector3(w/2,-h/2,0);
		
		boxCollider.size=new Vector3(Screen.width,Screen.height,0);
		if(HallPanel.instance!=null)
			HallPanel.instance.ShowSalary(false);
	}
	
	private int tempTime=0;
	private void onTimeCount()
	{
		tempTime = (int)(time-AssemblyCSharp.GlobalVar.cur_tick);
		// Once the deadline passes, the count is clamped to 0 and the ticker is unregistered, so
		// the last text shows zero.
		if (tempTime < 0)
		{
			tempTime = 0;
			CancelInvoke("onTimeCount");	
			AssemblyCSharp.TimeManager.remove(onTimeCount);
		}
		descLabel.text =myContent+ TimeTransform.getInstance().transSeconds6(tempTime);
	}
	
	bool isClick=false;
	private RaycastHit hit;
	private void onFrame()
	{		
		
		// isClick limits this to the first held press. Any raycast hit within 100 units closes the
		// window, whichever collider it is, and destroy resets isClick.
		if(Input.GetMouseButton(0) && !isClick)
		{
			isClick=true;
        	Ray ray = UICamera.mainCamera.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray,out hit,100)) 
			{
				if(hit.collider!=null && (hit.transform.parent!=null && hit.transform.parent.name=="IntroduceWindow" || hit.collider.name=="IntroduceWindow"))
				{
					destroy();
							
				}
				else
				{
					destroy();
				}
			}
		}
	}
	
	public override void destroy ()
	{
		// Does nothing when isShow is false; otherwise it removes both timers and shows the salary
		// again before the base destroy.
		if(!isShow)
			return;	
			
		isClick=false;
		AssemblyCSharp.TimeManager.remove(onTimeCount);
		FrameTimerManager.getInstance("default").remove(onFrame);
		if(HallPanel.instance!=null)
			HallPanel.instance.ShowSalary(true);
		base.destroy ();
	}
	
	
	
}
