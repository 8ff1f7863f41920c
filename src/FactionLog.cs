/*
 * Shows a paged list of text-and-time entries in a scrolling DragList. init builds the header and
 * list once, requests page 1 through an AppFacade notification, and hides the faction menu.
 * setData receives each page reply as a Hashtable: page 1 replaces the list and later pages are
 * appended. When the list scrolls to its end it calls newDataCallBack, which either requests the
 * next page or, once every page is loaded, ends loading with a null add and shows an alert.
 * LogListItem renders one entry as a text label, a formatted time and a divider line.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class FactionLog:FactionBasePanel 
{
    /// <summary>
    /// Overwritten by each reply's pageNow. newDataCallBack increments it before requesting, so
    /// until the reply arrives it is one ahead of what is loaded.
    /// </summary>
    private int currentPage = 1;
    /// <summary>
    /// Stays zero until the first reply and is replaced by every reply after that.
    /// </summary>
    private int totalPages;
	private DragList dragList;

	private UISprite bg;
	
	private UIAtlasSimpleBg factionEvent;
	private UIAtlasSimpleBg factionTime;
	private UISprite titleBg;
	
	
	private UILabel thingTitle;
	private UILabel timeTitle;
	protected override void createChildren()
	{
		base.createChildren();
	}
	/// <summary>
	/// Runs only once per panel, because later calls return on isInitOver, so calling init again
	/// does not duplicate widgets.
	/// </summary>
	private void initUI()
	{
		if(isInitOver)return;
		isInitOver = true;
		
		titleBg = UICreate.createUISprite(this.gameObject, "titleBg6", 327f, -31f, null, null);
		titleBg.SetDimensions(670,36);
		
		// Placed one above the next free depth among existing children so the strip draws over
		// anything already on the panel.
		titleBg.depth = NGUITools.CalculateNextDepth(this.gameObject)+1;
		
		thingTitle = UICreate.createLabel(this.gameObject, LanUtil.getValue(110262), 120, -32, 100, 30);
		thingTitle.depth = 3;
		thingTitle.name = "thingTitle";
		thingTitle.effectColor  = new Color32(147,45,205,255);
		thingTitle.effectStyle = UILabel.Effect.Outline;
		
		LanUtil.ChangeToLabel(thingTitle,this.gameObject);
		
		
		timeTitle = UICreate.createLabel(this.gameObject, LanUtil.getValue(110495), 503, -32, 100, 30);
		timeTitle.depth = 3;
		timeTitle.name = "timeTitle";
		timeTitle.effectColor  = new Color32(147,45,205,255);
		timeTitle.effectStyle = UILabel.Effect.Outline;
		

		//List
		if (this.dragList == null)
		{
			dragList = new DragList(gameObject, new Vector4(195, -162, 698, 340), DragList.Horizontal, "dragList");
			dragList.setCell<LogListItem>(50, 550, 1, 1, 215,0);
			dragList.setLocation(146, -80, -1);
			dragList.setBarLocation(633, -234, -2);
			// Reaching the list end calls newDataCallBack; isNeedToLoadNextData turns that paging
			// behaviour on.
			dragList.autoRefreshNextPageCallBack = newDataCallBack;
			dragList.isNeedToLoadNextData = true;
			dragList.setAutoRefreshPos(174, -371);
			dragList.depth = FactionUtil.dragListDepth+2 ;
		}
	}
	/// <summary>
	/// Example: with totalPages 3 and currentPage 3, the increment gives 4, which fails the check,
	/// so addNewData(null) ends loading and the alert is shown instead of a request.
	/// </summary>
	private void newDataCallBack ()
	{
		currentPage++;
		if(currentPage <= totalPages)
		{
			AppFacade.getInstance().SendNotification("sFactionLog",currentPage) ;
		}else
		{
			dragList.addNewData(null);
			OperateAlert.getInstance().show(LanUtil.getValue("104842"));
		}
		
	}
	
	
	/// <summary>
	/// initUI must run first so dragList exists before the page-1 reply reaches setData.
	/// </summary>
	public override void init ()
	{
		initUI();
		AppFacade.getInstance().SendNotification("sFactionLog",1) ;
		AppFacade.getInstance().SendNotification("rHideFactionMenu");
	}
	/// <summary>
	/// The Hashtable must hold pageNow and totalPages as boxed ints and list as a
	/// List&lt;object&gt;; any other boxed type makes these casts throw.
	/// </summary>
	public  void setData (Hashtable result)
	{
		currentPage = (int)result["pageNow"];
		totalPages = (int)result["totalPages"];
		List<object> list = (List<object>)result["list"];
		
		
		
		// A page-1 reply replaces the list so each opening starts fresh; any later page is
		// appended to what is already shown.
		if(currentPage == 1)
		{
			dragList.setListData(list);
		}else
		{
			dragList.addNewData(list);
		}
	}
	public override void dispose ()
	{
	}
	public bool isCreated ()
	{
		return true;
	}
	public override String getTitle ()
	{
		return  LanUtil.getValue("100626");
	}
	public override String getEnglishTitle ()
	{
		return "FactionLog";
	}
	public override void clean()
	{
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		if(factionEvent!=null)
		{
			factionEvent.Clean();
			factionEvent=null;
		}
		if(factionTime!=null)
		{
			factionTime.Clean();
			factionTime=null;
		}
	   UIPool.retrunUISprite(bg);
	  
	}
	
}

namespace AssemblyCSharp
{
public class LogListItem:DragListCell
{
	private UILabel titleLabel;
	private  UILabel timeLabel;
	private UISprite titlebg;
		public LogListItem(){}
	/// <summary>
	/// Each widget is created only while its field is null, so repeated createChildren calls reuse
	/// the existing widgets.
	/// </summary>
	protected override void createChildren()
	{
		base.createChildren();
		
		if(titleLabel == null)
		{
			titleLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30);
			titleLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
			titleLabel.name = "titleLabel";
			titleLabel.gameObject.transform.localPosition = new Vector3(-79f,-6,0);
			titleLabel.text = "";
			titleLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
			titleLabel.effectStyle = UILabel.Effect.None;
			
		}
		if(timeLabel == null)
		{
			
			timeLabel = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30);
			timeLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
			timeLabel.name = "timeLabel";
			timeLabel.gameObject.transform.localPosition = new Vector3(352f,-6,0);
			timeLabel.text = "";
			timeLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
			timeLabel.effectStyle = UILabel.Effect.None;
		}
		if(titlebg == null)
		{
			
			titlebg=UICreate.createUISprite(this.gameObject,"cutoffRule",0f,0f,null,null);
			titlebg.gameObject.transform.localPosition=new Vector3(180f,-25f,0);
			titlebg.SetDimensions(607,2);
				
		}
	}
	/// <summary>
	/// Data that is not a Hashtable is ignored. "content" must be a string and "time" a boxed long,
	/// which is formatted by TimeTransform.
	/// </summary>
	protected override void setData(object v)
	{
		Hashtable data = v as Hashtable;
		if(data == null)return;
		titleLabel.text = (string)data["content"];
		timeLabel.text = TimeTransform.getInstance().transSeconds2((long)data["time"]);
	}
	/// <summary>
	/// Returns both labels to UIPool.
	/// </summary>
	public override void clean()
	{
		UIPool.retrunUILabel(titleLabel);
		UIPool.retrunUILabel(timeLabel);
	}
}
}
