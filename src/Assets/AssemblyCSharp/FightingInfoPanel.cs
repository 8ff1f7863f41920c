/*
 * Draws a two-sided fight HUD: side A on the left and side B on the right, mirrored with a
 * negative x scale. Each side has a head image, name, level, HP and MP bars and an HP percentage,
 * and a shared countdown sits in the middle. Start builds the widget tree under the main panel and
 * fills it only when fight data exists and the player is in the area. setData reads
 * FactionFightingUtil.fightingData, sets the labels and starts the countdown. updateData rescales
 * the bars from current HP and MP. The countdown ticks once a second through InvokeRepeating, and
 * dispose cleans the widgets, releases the module atlas and destroys the tree.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class FightingInfoPanel : MonoBehaviour
	{
		/// <summary>
		/// Root created in Start. Before Start, setLocation and setVisible only store fightingY and
		/// _show for Start to apply.
		/// </summary>
		private GameObject content;
		public int WIDTH=960;
		public bool _show=false;
		private UIAtlasSimpleBg bg;
		private UIAtlasSimpleBg bg2;

		private UIAtlasSimpleBg topFlowerBg;
		private UIAtlasSimpleBg topFlowerBg2;

		private UIAtlasSimpleBg titleBg;
		private UIAtlasSimpleBg[] topBgs;
		private UIAtlasSimpleBg[] topBgs2;
		private UIAtlasSimpleBg headImage;
		private UILabel nameLabel;
		private UILabel lvLabel;
		private UILabel lvLabel2;
		private UIAtlasSimpleBg mpBar;
		private UIAtlasSimpleBg hpBar;
		private UILabel persent1;
		private UILabel persent2;
		private UIAtlasSimpleBg headImage2;
		private UILabel nameLabel2;
		private UIAtlasSimpleBg mpBar2;
		private UIAtlasSimpleBg hpBar2;
		private FactionFightingVO data;
		public int fightingX=0;
		public int fightingY=0;
		private NumberImage countdown;
		private GameObject myContent;
		/// <summary>
		/// Seconds still to show; countDown decrements it and stopCountDown reloads it.
		/// </summary>
		private int time;

		void Start ()
		{
			GameObject mainGo = DataUtils.getMainPanelGo; 
			content = new GameObject ();
			content.name = "FightingInfoPanel";
			content.layer = mainGo.layer;
			content.transform.parent = mainGo.transform;
			// Scales the layout to screen width: a width of 1136 gives 1, and 1704 gives 1.5. Only
			// fightingY is used here; x stays 0.
			float ratio = ((float)GlobalVar.fullScreenWidth / (float)1136f);
			content.transform.localScale = new Vector3(ratio,ratio, 1);
			content.transform.localPosition=new Vector3(0,fightingY,0);
			content.gameObject.SetActive(_show);

			myContent = UICreate.createGameObject (content, 0, 0, 0);
			// The -480 offset puts layout x 480, where titleBg sits, on the content origin, so the
			// two sides straddle the centre.
			myContent.transform.localPosition = new Vector3 (-480, 0, 0);
			myContent.transform.localScale = new Vector3 (1, 1, 1);
			myContent.transform.localEulerAngles = new Vector3 (0, 0, 0);

			
			if (bg == null) 
			{
				bg = UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "proBg", "uiatlas"), 123, -42, 415, 78);
				bg.setLocation (123, -42, 0.2f);
				bg.setDepth (0);
				bg.SetDimensions (415, 78);
			}
			if (bg2 == null) 
			{
				bg2 = UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "proBg", "uiatlas"), 397, -255, 415, 78);
				// The coordinates passed to the create call are replaced here. The -1 x scale
				// mirrors side A's background at x 836.
				bg2.setLocation (836, -42, 0.2f);
				bg2.setDepth (0);
				bg2.SetLocScale (-1,1,1);
				bg2.SetDimensions (415, 78);
			}

			if (titleBg == null) 
			{
				titleBg = UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "middle", "uiatlas"), 397, -255, 1, 1);
				titleBg.setLocation (480, -44, 0.2f);
				titleBg.setDepth (0);
			}


			if (persent1 == null)
			{
				persent1=UICreate.createLabel (myContent, "label", 0, 0, 100, 30, 20);
				persent1.depth=5;
				persent1.name="persent1";
				persent1.pivot=	UIWidget.Pivot.Right	;
				persent1.transform.localPosition=new Vector3(185, -19,0);		
				persent1.text="100%";
				persent1.effectStyle=UILabel.Effect.None;
			}

			if (persent2 == null)
			{
				persent2=UICreate.createLabel (myContent, "label", 0, 0, 100, 30, 20);
				persent2.depth=5;
				persent2.name="persent2";
				persent2.pivot=	UIWidget.Pivot.Right	;
				persent2.transform.localPosition=new Vector3(825, -19,0);		
				persent2.text="100%";
				persent2.effectStyle=UILabel.Effect.None;
			}
			
			if (topBgs == null) 
			{
				// Seven markers 42 apart along the top of side A's bar, at x = 21, 63, …, 273.
				topBgs=new UIAtlasSimpleBg[7];
				for (int i=0;i<topBgs.Length;i++)
				{
					topBgs[i]=UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "proBgTop", "uiatlas"),21+i*42 , -19, 14, 21);      
					topBgs[i].setDepth (2);
				}
			}
			if (topBgs2 == null) 
			{
				topBgs2=new UIAtlasSimpleBg[7];
				for (int i=0;i<topBgs.Length;i++)
				{
					// Mirrored markers for side B, running from x 938 down to 686.
					topBgs2[i]=UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "proBgTop", "uiatlas"),938-i*42 , -19, 14, 21);   
					topBgs2[i].SetLocScale(-1,1,1);   
					topBgs2[i].setDepth (2);
				}
			}
			if (headImage == null)
			{
				// Created with no URL; setData later picks the sprite from the career value.
				headImage = UICreate.createUIAtlasSimpleBg(myContent,"",-46, -42, 70, 70);
				headImage.setLocation(-46, -42, 0);
				headImage.name="P1HeadImage";
				headImage.setDepth (1);
			}

			if (nameLabel == null)
			{
				nameLabel=UICreate.createLabel (myContent, "label", 0, 0, 100, 30, 20);
				nameLabel.depth=1;
				nameLabel.name="P1nameLabel";
				nameLabel.pivot=	UIWidget.Pivot.Left	;
				nameLabel.transform.localPosition=new Vector3(4, -65,0);		
				nameLabel.text="";
				nameLabel.effectStyle=UILabel.Effect.None;
			}

			if (lvLabel == null)
			{
				lvLabel=UICreate.createLabel (myContent, "label", 0,0,100,30,20);
				lvLabel.depth=1;
				lvLabel.name="lvLabel1";
				lvLabel.pivot=	UIWidget.Pivot.Left	;
				lvLabel.transform.localPosition=new Vector3(140, -65,0);	
				lvLabel.text="";
				lvLabel.effectStyle=UILabel.Effect.None;
			}
			
			if (mpBar == null)
			{
				mpBar=UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "mp", "uiatlas"), 134, -44, 276, 12);      
				mpBar.name="P1hpBar";
				mpBar.setSize(276,12);
				mpBar.setLocation(134,-44,0);
				// The left pivot anchors the bar at its outer end, so shrinking the x scale pulls
				// in the inner end. With scale -1, side B's bar at 825 extends left to 549,
				// mirroring side A's 134 to 410 about x 480.
				mpBar.pivot=UIWidget.Pivot.Left;
				mpBar.setDepth (1);
			}
			
			if (hpBar == null)
			{
				hpBar=UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "hp", "uiatlas"), 157, -21, 322, 21);
				hpBar.name="P1mpBar";
				hpBar.setSize(322,21);
				hpBar.setLocation(157,-21,0);
				hpBar.pivot=UIWidget.Pivot.Left;
				hpBar.setDepth (1);
			}
			if (countdown == null) {
				countdown=UICreate.create<NumberImage>(myContent,471,-40,0);
				countdown.prefix="c";
				countdown.setNum(0,"");
				countdown.numWidth=40;
				countdown.gameObject.transform.localPosition=new Vector3(460,-40);
			}

			if (topFlowerBg == null) 
			{
				topFlowerBg = UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "proBgFlower", "uiatlas"), -69, -60, 33, 43);
				topFlowerBg.setLocation (-69, -60, 0);
				topFlowerBg.setDepth (2);
				topFlowerBg.SetDimensions (33, 43);
			}


			if (headImage2 == null)
			{
				headImage2 = UICreate.createUIAtlasSimpleBg(myContent,"", 1004, -42, 70, 70);
				headImage2.setLocation(1004, -42, 0);
				headImage2.name="P2HeadImage";
				headImage2.SetLocScale(-1,1,1);
				headImage2.setDepth (1);
			}
			
			if (nameLabel2 == null)
			{
				nameLabel2=UICreate.createLabel (myContent, "label", 0, 0, 100, 30, 20);
				nameLabel2.depth=1;
				nameLabel2.name="P2nameLabel";
				nameLabel2.pivot=	UIWidget.Pivot.Right	;
				nameLabel2.transform.localPosition=new Vector3(821, -65,0);		
				nameLabel2.text="";
				nameLabel2.effectStyle=UILabel.Effect.None;
			}
			
			if (lvLabel2 == null)
			{
				lvLabel2=UICreate.createLabel (myContent, "label", 0,0,100,30,20);
				lvLabel2.depth=1;
				lvLabel2.name="lvLabel2";
				lvLabel2.pivot=	UIWidget.Pivot.Right	;
				lvLabel2.transform.localPosition=new Vector3(957, -65,0);	
				lvLabel2.text="";
				lvLabel2.effectStyle=UILabel.Effect.None;
			}
			
			if (mpBar2 == null)
			{
				mpBar2=UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "mp", "uiatlas"), 825, -44, 276, 12);    
				mpBar2.name="P2hpBar";
				mpBar2.setSize(276,12);
				mpBar2.setLocation(825,-44,0);
				mpBar2.SetLocScale(-1,1,1);
				mpBar2.pivot=UIWidget.Pivot.Left;
				mpBar2.setDepth (1);
			}
			
			if (hpBar2 == null)
			{
				hpBar2=UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "hp", "uiatlas"), 802, -21, 322, 21);
				hpBar2.name="P2mpBar";
				hpBar2.setSize(322,21);
				hpBar2.setLocation(802,-21,0);
				hpBar2.SetLocScale(-1,1,1);
				hpBar2.pivot=UIWidget.Pivot.Left;
				hpBar2.setDepth (1);
			}
			
			if (topFlowerBg2 == null) 
			{
				topFlowerBg2 = UICreate.createUIAtlasSimpleBg (myContent, UrlManager.ModuleAtlasPath ("factionfighting", "proBgFlower", "uiatlas"), 1027, -60, 33, 43);
				topFlowerBg2.setLocation (1027, -60, 0);
				topFlowerBg2.setDepth (2);   
				topFlowerBg2.SetLocScale(-1,1,1); 
				topFlowerBg2.SetDimensions (33, 43);   
			}
	
			
			// Otherwise the panel stays empty until setData is called from elsewhere.
			if (FactionFightingUtil.fightingData != null && FuBenUtil.isInArea) {
				setData();
			}
		}
		/// <summary>
		/// A sec of zero or less only stores time; the display and any running timer are left as
		/// they are. The IsInvoking check stops a second repeating timer from stacking.
		/// </summary>
		public void setCountDown(int sec){
			time=sec;
			if(time>0)setText(time);
			if (time > 0&&!IsInvoking("countDown")){               
				InvokeRepeating("countDown",1f,1f);
			}
		}
		/// <summary>
		/// Example: setCountDown(3) shows 3, then the ticks show 2, 1 and 0. The next tick finds
		/// time at 0 and calls stopCountDown before setText shows the result.
		/// </summary>
		private void countDown(){
			if(time>0){
				time--;
			}else{
				stopCountDown();
			}
			setText(time);
		}
		private void stopCountDown(){
			// CancelInvoke with no arguments must run before setCountDown below, otherwise
			// IsInvoking would still be true and the restarted count would not be scheduled.
			CancelInvoke();         
			// Only state 2 chains into a new count: it advances to state 3 and counts down
			// totalTime. In any other state the display rests at 0.
			if (data.currState==2) {
				data.currState+=1;
				setCountDown(data.totalTime);
			}
		}
		public void setText(int num){
			if (countdown!=null) countdown.setNum(num,"");
		}
		public void setData()
		{
			data = FactionFightingUtil.fightingData;
			if (data == null)
			{
				return;
			}

			
			// In area 0 the timer runs only once AreaUtil.isBeginGame is set; until then 99 is
			// shown with no timer.
			if (FuBenUtil.isArea(0))
			{
				if(AreaUtil.isBeginGame){
					setCountDown(data.leftTime);
				}else{
					setText(99);
				}
			}
			else
			{
				setCountDown(data.leftTime);
			}
			// The countdown is already set above, but the labels do not exist until Start has
			// built them.
			if (nameLabel == null)
			{
				return;
			}

			nameLabel.text = data.aName;
			nameLabel2.text = data.bName;
			// Resets the bars to full, 1 for A and -1 for B, before updateData rescales them.
			mpBar.SetLocScale(1,1,1);
			mpBar2.SetLocScale(-1,1,1);
			hpBar.SetLocScale(1,1,1);
			hpBar2.SetLocScale(-1,1,1);
			
			lvLabel.text = ChangeLevel(data.aLv);
			lvLabel2.text = ChangeLevel(data.bLv);

			headImage.Url = UrlManager.ModuleAtlasPath ("factionfighting", string.Format("head_{0}", data.aCarrer), "uiatlas");
			headImage2.Url = UrlManager.ModuleAtlasPath ("factionfighting", string.Format("head_{0}", data.bCarrer), "uiatlas");
		}

		public string ChangeLevel(int lvl)
		{
			// Example: 2035 gives zhuan 2 and ji 35, which go into the localized format as {0} and
			// {1}. A value of 35 gives "LV:35".
			int zhuan=(int)(lvl/1000);
			int ji=lvl%1000;
			if(zhuan==0){
				return string.Format("LV:{0}",ji.ToString());
			}else{
				return string.Format(LanUtil.getValue(110300),zhuan,ji);
			}
		}
		

		public void updateData()
		{
			data = FactionFightingUtil.fightingData;

			// A max HP of zero or below is treated as 1 so the bar division cannot divide by zero.
			// Example: aHp 300 of aMaxHp 1200 gives a scale of 0.25; side B's scale is negated to
			// keep it mirrored.
			int aMaxHp=data.aMaxHp<=0?1:data.aMaxHp;
			int bMaxHp=data.bMaxHp<=0?1:data.bMaxHp;
			if (hpBar == null || hpBar2 == null )
			{
				return;
			}

			
			hpBar.SetLocScale((float)data.aHp / (float)aMaxHp, 1, 1);
			hpBar2.SetLocScale((float)data.bHp / (float)bMaxHp*-1, 1, 1);
			
			if (mpBar == null || mpBar2 == null)
			{
				return;
			}

			mpBar.SetLocScale((float)data.aMp / (float)data.aMaxMp, 1, 1);
			mpBar2.SetLocScale((float)data.bMp / (float)data.bMaxMp*-1, 1, 1);
			
			persent1.text=ShowPersent(data.aHp,data.aMaxHp);
			persent2.text=ShowPersent(data.bHp,data.bMaxHp);
		}
		public string ShowPersent (float hp,float maxHp)
		{

			// Example: hp 5 of 1000 gives 0, clamped up to 1 and shown as "1%". Only an hp of
			// exactly 0 shows "0%", and values above max clamp to 100.
			int hpNum = (int)((float)hp / (float)maxHp * 100);
			hpNum = hpNum<1?1:hpNum;
			hpNum = hpNum>100?100:hpNum;
			return (hp==0?"0":hpNum.ToString())+"%";
		}
		
		public void setLocation (int x, int y, int z=0)
		{
			// The values are stored even when content is missing, but Start later reads only
			// fightingY.
			if (content != null) content.gameObject.transform.localPosition = new Vector3(x, y, z);
			fightingX = x;
			fightingY = y;
		}
		
		public void setVisible (bool isVisible)
		{

			if(content != null)
			{
				content.gameObject.SetActive (isVisible);

			}
			this._show=isVisible;
			// Any call, including one that shows the panel, stops the countdown and shows 0, so
			// the timer must be restarted through setData or setCountDown.
			CancelInvoke("countDown");
			setText(0);
		}
		public void dispose()
		{
			// The head images are only dropped here; like the labels and the countdown, they go
			// when content is destroyed below.
			if (headImage != null) 
			{
				headImage = null;
			}
			if (headImage2 != null) 
			{
				headImage2 = null;
			}
			if (bg != null) {
				bg.Clean ();
				bg = null;
			}
			if (bg2 != null) {
				bg2.Clean ();
				bg2 = null;
			}
			if(titleBg!= null) {
				titleBg.Clean();
				titleBg = null;
			}
			if(mpBar!= null) {
				mpBar.Clean();
				mpBar = null;
			}
			if(hpBar!= null) {
				hpBar.Clean();
				hpBar = null;
			}
			if(mpBar2!= null) {
				mpBar2.Clean();
				mpBar2 = null;
			}
			if(hpBar2!= null) {
				hpBar2.Clean();
				hpBar2 = null;
			}
			if (topFlowerBg != null) 
			{
				topFlowerBg.Clean();
				topFlowerBg = null;
			}  
			if (topFlowerBg2 != null) 
			{
				topFlowerBg2.Clean();
				topFlowerBg2 = null;
			}
			if (topBgs != null) 
			{
				for(int i=0;i<topBgs.Length;i++)
				{
					topBgs[i].Clean();
					topBgs[i]=null;
				}
			}
			if (topBgs2 != null) 
			{
				for(int i=0;i<topBgs2.Length;i++)
				{
					topBgs2[i].Clean();
					topBgs2[i]=null;
				}
			}
			// Releases the loaded atlas resource for the module.
			LoadManager.getInstance().removeResource (UrlManager.ModelPath("factionfighting", "uiatlas"));

			// Destroying content also destroys every child widget built in Start.
			GameObject.Destroy(content);
		}
		

	}
}
