/*
 * Main mail window. It builds the action buttons, three tabs, a page-dot row and a clipped,
 * horizontally draggable panel. Inside that panel, each page holds up to four MailItemPrb rows.
 * addNewMessage, called by MailMediator, reconciles the shown rows with a new list. It reuses
 * existing rows, sends surplus rows back to MailItemPool through removeMore and creates pages and
 * rows as needed. A drag of 15 or more units moves index by one page, and setPage springs the
 * panel there. The mediator is registered in initUI and removed in destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

// 邮件。该窗口是邮件主界面
public class MailWindow : Window
{
	/// <summary>
	/// Set in the constructor and cleared in destroy, so it is non-null only while a window exists.
	/// </summary>
	public static MailWindow instance;
	public static MailItemPrb currentSelect;
	public MailWindow ()
	{
		instance = this;
		isModel = true;//窗口模式
		isDispose = true;//关闭窗口销毁
		
	}
	//每一个邮件单元，都会被添加到这个panel上
	public GameObject mailPanel;
	private GameObject MailPagePrb;
	private GameObject mailGrid; // it controls how ours pages should be
	private List<GameObject> pageShowList; // it's bunch of dots which indicate the index of/how many pages we have
	private List<GameObject> MailPageList;// it's a list of the page panels
	private List<GameObject> MailItemPrbList;//列表
	private TabbedPane tabbed;//三个tabbed
	private UILabel noMailTip;//没有邮件时出现的提示文字
	private UIPanel uip;//panel
	private UIDraggablePanel dp;//可拖拽的Panel
	private UILabel tipMailLal;//信件提醒文本
	//下面的是过度元素的临时存储
	private UISprite rightBg;
	private MailItemPrb mpg;
	private GameObject tempmailItemPanel;//临时存储mailitempanel
	private int tempHeight;//临时存储高度
	//上面的是过度元素的临时存储
	
	public int index = 0;//当前页面下标

	protected override void OnStart ()
	{
		this.MailItemPrbList = new List<GameObject> ();
		this.MailPageList = new List<GameObject> ();
		this.pageShowList = new List<GameObject> ();
		//窗口大小
		this.setSize (1038, 598);
		// The pool component is added only once, guarded by MailItemPool.isHaveCreate.
		if (!MailItemPool.isHaveCreate) {
						content.AddComponent<MailItemPool>();
				}
		this.initUI ();
	}
	//初始化界面控件
	protected void initUI ()
	{
		this.rightBg = UICreate.createUISprite(this.content,"defaultBaseboard9",566,-309);
		this.rightBg.SetDimensions (774, 406);
		this.rightBg.depth = 1;
		this.rightBg.name = "rightBg";
		
		// Every button shares onClickHandler, which switches on the GameObject name, so each name
		// set below must match a case there.
		Button btnExtrac = UICreate.createButton(this.content,"button",0,0,125,54,22);
		btnExtrac.setText(LanUtil.getValue(100040));
		btnExtrac.setLocation(106,-160,-10);
		btnExtrac.name = "allExtractBtn";
		btnExtrac.onClick = this.onClickHandler;
		btnExtrac.setDepth(1);
		// The write-mail button exists only when MainWinUtil.isOpenMail is true.
		if(MainWinUtil.isOpenMail){
			Button btnSend = UICreate.createButton(this.content,"button",0,0,125,54,22);
			btnSend.setText(LanUtil.getValue(100041));
			btnSend.setLocation(106,-255,-10);
			btnSend.name = "CreateMail";
			btnSend.onClick = this.onClickHandler;
			btnSend.setDepth(1);
		}
		
		Button btnDelRead = UICreate.createButton(this.content,"button",0,0,125,54,22);
		btnDelRead.setText(LanUtil.getValue(100042));
		btnDelRead.setLocation(106,-354,-10);
		btnDelRead.name = "deleteHaveReadMailBtn";
		btnDelRead.onClick = this.onClickHandler;	
		btnDelRead.setDepth(1);
		
		Button btnDelAll = UICreate.createButton(this.content,"button",0,0,125,54,22);
		btnDelAll.setText(LanUtil.getValue(100043));
		btnDelAll.setLocation(106,-454,-10);
		btnDelAll.name = "deleteAllMailBtn";
		btnDelAll.onClick = this.onClickHandler;
		btnDelAll.setDepth(1);
		
		//新邮件提示
		this.tipMailLal = UICreate.createLabel (this.content, "", 0, 0, 100, 30, 20);
		this.tipMailLal.transform.localPosition = new Vector3 (775, -34.6f, 0f);
		this.tipMailLal.pivot = UIWidget.Pivot.Right;
		
		//每页的面板
		this.mailPanel = new GameObject ();
		this.mailPanel.transform.parent = this.content.transform;
		this.dp = this.mailPanel.AddComponent<UIDraggablePanel> ();
		// Scale (1, 0, 0) limits dragging to the x axis.
		this.dp.scale = new Vector3 (1f, 0, 0);
		this.dp.dragEffect = UIDraggablePanel.DragEffect.Momentum;
		this.dp.onDragFinished += this.DragFinishedEvent;
		this.mailPanel.name = "mailPanel";
		// The panel stays hidden until addNewMessage has rows to show.
		this.mailPanel.SetActive (false);
		this.resetLocation (0);
		
		//每页的父容器
		this.mailGrid = new GameObject ();
		UIGrid grid = this.mailGrid.AddComponent<UIGrid> ();
		// cellWidth 740 matches the 740 step per page that setPage uses for the panel's x.
		grid.cellWidth = 740;
		grid.cellHeight = 360;
		this.mailGrid.name = "mailGrid";
		this.mailGrid.transform.parent = this.mailPanel.transform;
		this.mailGrid.transform.localPosition = new Vector3 (0, 0, 0);
		this.mailGrid.transform.localScale = Vector3.one;
		
		this.uip = this.mailPanel.GetComponent<UIPanel> ();
		
		//没有邮件时出现的提示文字
		this.noMailTip = UICreate.CreateTipLabel(this.content, LanUtil.getValue(100044), 572, -291);
		this.noMailTip.fontSize = 32;
		this.noMailTip.name = "noMailTip";
		this.noMailTip.gameObject.SetActive(false);
		
		AppFacade.getInstance ().RegisterMediator (new MailMediator (this));	
		if (this.tabbed == null) {
			this.tabbed = UICreate.createTabbedPane (this.gameObject);
			this.tabbed.setLocation (42, -110);
			this.tabbed.setSize (925, 418);
			this.tabbed.setBgVisible(true);
			this.tabbed.needDispose = false;
			this.tabbed.selectedIndex = 0;
			this.tabbed.tabGap = 20;
			this.tabbed.setDepth(0);
			this.tabbed.appendTab<AllMailPanel>();
			this.tabbed.appendTab<ReadMailPanel>();
			this.tabbed.appendTab<UnReadMailPanel>();
		}
		
		GameObject page = UICreate.createGameObject (this.content, 575, -491);
		this.pageGrid = page.AddComponent<UIGrid> ();
		page.name = "page";
		this.pageGrid.arrangement = UIGrid.Arrangement.Horizontal;
		this.pageGrid.pivot = UIWidget.Pivot.Center;
		this.pageGrid.cellWidth = 35;
		this.pageGrid.cellHeight = 35;
	
	}
	//初始化位置信息
	private void resetLocation (int index = 0)
	{		
		if (this.mailPanel == null)
			return;
		this.mailPanel.transform.localPosition = new Vector3 (470, -458f, 0);
		this.mailPanel.transform.localScale = Vector3.one;
		this.uip = this.mailPanel.GetComponent<UIPanel> ();
		this.uip.clipping = UIDrawCall.Clipping.SoftClip;
		// The clip region is one page wide (741x362), so only the current page's rows are visible.
		this.uip.baseClipRegion = new Vector4 (95, 156, 741, 362);
		this.uip.
				clipSoftness = new Vector2(0,0);
		this.uip.clipOffset = new Vector2(0,0);
		this.uip.depth = this.getParentDepth () + 1;
	}

	private UIGrid pageGrid;
	private void DragFinishedEvent () {
		if (this.mailPanel == null)
			return;
		// Drags shorter than 15 units in x do not change page. Sign is +1 for a rightward drag, so
		// index goes down; e.g. totalDelta.x = -40 gives index + 1, the next page.
		if (UICamera.currentTouch != null
			     && (UICamera.currentTouch.totalDelta.x >= 15 || UICamera.currentTouch.totalDelta.x <= -15)) {
				this.index -= (int)Mathf.Sign (UICamera.currentTouch.totalDelta.x);
				this.setPage (this.index);
		}
		// Every dot is refreshed so that only the one at index shows as selected.
		for (int i = 0; i < this.pageShowList.Count; i++) {
			MailPagePrb prb = this.pageShowList [i].GetComponent<MailPagePrb>();
			prb.setChoose(i == this.index);
		}
	}

	public void setPage(int pageIndex) {
		// Clamps this.index into 0 .. pageShowList.Count - 1 and springs the panel to x = 470 -
		// index * 740; e.g. index 2 gives -1010.
		if (this.uip.baseClipRegion.x <= 0 || this.index <= 0)
			this.index = 0;
		if (this.index > this.pageShowList.Count - 1)
			this.index = this.pageShowList.Count - 1;
		SpringPanel.Begin (this.uip.gameObject, new Vector3 (470 - this.index * 740, -458, 0), 10);
	}

	//处理所有按钮点击事件
	private void onClickHandler (GameObject go) {
		switch (go.name) {
			//写邮件
			case "CreateMail":
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam("writeMail",0,0,null));
				break;
			//删除已读邮件
			case "deleteHaveReadMailBtn":
				// If MailDataCenter.isReadHaveFJ returns true, a confirm alert runs the deletion
				// as its callback; otherwise the deletion is sent at once.
				if(MailDataCenter.isReadHaveFJ(1)){
					MyAlert.getInstance().showWindow(LanUtil.getValue(100045), deleteHaveRead, LanUtil.getValue(100046));
				} else {
					deleteHaveRead();
				}
				break;
			//删除全部邮件
			case "deleteAllMailBtn":
				if(MailDataCenter.isReadHaveFJ(2)){
					MyAlert.getInstance().showWindow(LanUtil.getValue(100045), deleteAllMail,LanUtil.getValue(100046));
				} else {
					deleteAllMail();
				}
				break;
			//一键提取全部邮件
			case "allExtractBtn":
				AppFacade.getInstance ().SendNotification ("sSubmitAllAttachment");
				break;
		}
	}
	
	//删除已读邮件
	private void deleteHaveRead () {
		deleteMailVO vo=new deleteMailVO();
		// del_type 2 is the value MailProxy.rDeleteMail maps to MailDataCenter.deleteReadMail.
		vo.del_type = 2;
		AppFacade.getInstance().SendNotification("sDeleteMail",vo);
	}

	//删除全部邮件
	private void deleteAllMail () {
		deleteMailVO vo=new deleteMailVO();
		vo.del_type = 1;
		AppFacade.getInstance().SendNotification("sDeleteMail",vo);
	}
	
	
	/// <summary>
	/// Pops rows from the end back into MailItemPool. When a popped row's index is a multiple of 4,
	/// it was the first on its page, so that page and its dot are destroyed too. E.g. 9 rows cut to
	/// 5: index 8 removes the third page, then 7, 6 and 5 leave two pages. A null list counts as 0
	/// and removes every row.
	/// </summary>
	private void removeMore (List<ProtoMailInfo> newList) {
		int newCount = newList == null ? 0 : newList.Count;
		if (newCount < this.MailItemPrbList.Count) {
			int morePage = 0;
			while (newCount < this.MailItemPrbList.Count) {
				morePage = this.MailItemPrbList.Count - 1;
				MailItemPool.PoolObject(this.MailItemPrbList[this.MailItemPrbList.Count-1]);
				if (morePage % 4 == 0) {//如果这页的, 是这页第一个，则移除整页
					GameObject.Destroy (this.pageShowList [this.pageShowList.Count - 1]);
					GameObject.Destroy (this.MailPageList [this.MailPageList.Count - 1]);
					this.pageShowList.RemoveAt (this.pageShowList.Count - 1);
					this.MailPageList.RemoveAt (this.MailPageList.Count - 1);
				}
				this.MailItemPrbList.Remove (this.MailItemPrbList [this.MailItemPrbList.Count - 1]);
				
			}
			if (this.index == this.pageShowList.Count - 1) {
				this.index = this.pageShowList.Count - 1;
			}
			// Re-clamps the page after pages may have been removed and refreshes the dots.
			this.setPage (this.index);
			this.DragFinishedEvent ();
		}
	}

	//添加邮件
	public void addNewMessage (List<ProtoMailInfo> newList,int mailNumber=0) {
		if (mailNumber != 0) {
			//添加邮件提醒标签
			tipMailLal.gameObject.SetActive(true);
			// The tip is shown only for a non-zero mailNumber, formatted into the LanUtil 100057
			// text.
			tipMailLal.text = string.Format (LanUtil.getValue(100057), mailNumber);
		} else {
			tipMailLal.gameObject.SetActive(false);
		}
		this.noMailTip.gameObject.SetActive (false);
		// An empty or null list shows the no-mail tip and removes every existing row and page.
		if (newList == null || newList.Count == 0) {
			this.noMailTip.gameObject.SetActive (true);
			this.removeMore (newList);
			return;
		}
		// Rows below origLength are reused by calling setData again; only indexes at or past it
		// get new rows.
		int origLength = this.MailItemPrbList.Count;
		this.removeMore (newList);
		int length = newList.Count;
		for (int i = 0; i < length; i++) {
			if (i < origLength) {
				this.mpg = this.MailItemPrbList[i].GetComponent<MailItemPrb>();
				this.mpg.setData(newList[i]);
				// After reuse, new rows continue on the last existing page. E.g. with 6 reused
				// rows, i = 6 and 7 go to slots 2 and 3 of page two, and i = 8 starts page three.
				this.tempmailItemPanel = this.MailPageList[this.MailPageList.Count-1];
			} else {
				//创建新的item子窗口
				if (i % 4 == 0) {
					//如果是新的一页，则创建新的panel
					this.tempmailItemPanel = new GameObject ();
					this.tempmailItemPanel.transform.parent=this.mailGrid.transform;
					this.tempmailItemPanel.transform.localScale = Vector3.one;
					// Each new page is offset by 750 times the number of existing pages.
					this.tempmailItemPanel.transform.localPosition = new Vector3 (this.MailPageList.Count * 750, 0);
					this.MailPageList.Add(this.tempmailItemPanel);					
					this.tempmailItemPanel.name="itemPanels"+this.MailPageList.Count;
					this.MailPagePrb = PrefabsUtil.getMailPagePrefab();
					this.MailPagePrb.transform.parent=this.pageGrid.transform;
					this.MailPagePrb.transform.localScale = Vector3.one;
					this.pageShowList.Add(this.MailPagePrb);														
					this.MailPagePrb.name="itemPage"+this.pageShowList.Count;
					GameObject mail = MailItemPool.getMailPrefabs();
					mail.name="mail"+this.MailItemPrbList.Count;
					// A pooled row may already carry UIDragPanelContents, so it is rebound to this
					// window's draggable panel either way.
					if(mail.GetComponent<UIDragPanelContents>()==null){
						UIDragPanelContents uidc=mail.AddComponent<UIDragPanelContents>();
						uidc.draggablePanel=dp;
					}else{
						mail.GetComponent<UIDragPanelContents>().draggablePanel=dp;
					}
					mail.transform.parent = this.tempmailItemPanel.transform;
					mail.transform.localPosition = new Vector3 (-196f, 338f, -1);
					mail.transform.localScale = Vector3.one;
					this.mpg = mail.GetComponent<MailItemPrb>();
					this.mpg.setData(newList[i]);
					this.MailItemPrbList.Add (mail);
				} else {
					this.tempHeight = i % 4;
					GameObject mail = MailItemPool.getMailPrefabs();
					mail.name="mail"+this.MailItemPrbList.Count;
					if(mail.GetComponent<UIDragPanelContents>()==null){
						UIDragPanelContents uidc=mail.AddComponent<UIDragPanelContents>();
						uidc.draggablePanel=dp;
					}else{
						mail.GetComponent<UIDragPanelContents>().draggablePanel=dp;
					}

					mail.transform.parent = this.tempmailItemPanel.transform;
					// Rows stack 90 units apart from 338: slots 0 to 3 sit at 338, 248, 158 and
					// 68.
					mail.transform.localPosition = new Vector3 (-196f, 338 - 90f * this.tempHeight, -1);
					this.mpg = mail.GetComponent<MailItemPrb>();
					this.mpg.setData(newList[i]);
					mail.transform.localScale = Vector3.one;
					this.MailItemPrbList.Add (mail);
				}
				
			}
		}
		//第一次使用的时候，排序
		mailPanel.SetActive (true);
		setPage (0);
		this.DragFinishedEvent ();
		this.mailPanel.SetActive (false);
		this.mailPanel.SetActive (true);
		// Asks the dot grid to lay out the dots added or removed in this call.
		this.pageGrid.repositionNow = true;
	}
	
	
	//邮件弹窗
	public void OpenReadMailPopUp (MailInfoVO mailvo) {
		// The detail is pushed only if a ReadMailPane instance already exists.
		if (ReadMailPane.instance != null)
			ReadMailPane.instance.setMailData (mailvo);
	}
	
	public override void show () {
		base.show ();
	}
	
	public override void destroy () {
		this.noMailTip.text = "";
		this.noMailTip = null;
		if (this.rightBg != null) {
			this.rightBg = null;
		}
		instance = null;
		// Removing the mediator here stops notifications from reaching a destroyed window.
		AppFacade.getInstance ().RemoveMediator (MailMediator.NAME);
		base.destroy ();
	}
}
