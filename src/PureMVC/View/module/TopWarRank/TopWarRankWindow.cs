/*
 * Popup window that lists peak-war rankings in a paged DragList. OnStart registers a
 * TopWarMediator for the window, builds the UI and sends "sGetTopWarRank" with 1 to get a fresh
 * first page; the list's next-page callback sends it again with 0. setDatas takes a Hashtable
 * holding "myRank" and "list" and stores the player's rank in the static myRankIndex used for row
 * highlighting. It then replaces or appends rows according to the static isAddNewData, which the
 * proxy set when the request went out. destroy disposes the list, resets both statics and
 * unregisters the mediator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;
public class TopWarRankWindow : Window
{
	/// <summary>
	/// Static so that TopWarProxy can set it when a request is sent. A value of 1 makes the next
	/// reply append rows; any other value makes it replace the list.
	/// </summary>
	public static int isAddNewData=0;
	/// <summary>
	/// The local player's rank; TopWarRankCell compares each row's rank against it.
	/// </summary>
	public static int myRankIndex = 0;
    private TopWarMediator mediator;
    private UISprite titleBg;
    private UILabel title;
    private groupSprite bgSprite;
    private groupSprite contetnBg;
    private UILabel contentTitle;
    private DragList dragList;
    private UILabel myRank;

    protected override void OnStart()
    {
        base.OnStart();
        mediator = new TopWarMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        setSize(792, 572);
        setBGStyle("cellbg1");

        InitUI();
        AppFacade.getInstance().SendNotification("sGetTopWarRank",1);
    }

    void InitUI()
    {
        
        titleBg = UICreate.createUISprite(content, "titleBg4", 396, 16);
        titleBg.SetDimensions(333, 40);
        titleBg.depth = 0;
        titleBg.name = "titleBg";

        title = UICreate.createLabel(content, LanUtil.getValue(107258), 287, 15, 100, 30, 20);
        title.name = "title";
        title.fontSize = 26;
        title.spacingX = 12;
        title.depth = 2;
        title.effectStyle = UILabel.Effect.Outline;

        bgSprite = UICreate.creategroupSprite(content, "defaultBoard3", 396, -240, 1, 1, 1, 2, 32, 25);
        bgSprite.SetDimensions(756, 460);
        bgSprite.depth = 0;
        bgSprite.name = "bgSprite";

        // The titleBg field is reused here, so afterwards it points at this second sprite.
        titleBg = UICreate.createUISprite(content, "titleBg6", 396, -35);
        titleBg.SetDimensions(755, 35);
        titleBg.depth = 1;
        titleBg.name = "contentTitleBg";

        contentTitle = UICreate.createLabel(content, LanUtil.getValue(107259), 75, -36, 100, 30, 20);
        contentTitle.name = "contentTitle";
        contentTitle.fontSize = 22;
        contentTitle.depth = 2;
        contentTitle.effectStyle = UILabel.Effect.Outline;
		LanUtil.ChangeToLabel(contentTitle,content);

        contetnBg = UICreate.creategroupSprite(content, "defaultBaseboard1", 396, -260, 1, 1, 0, 2, 84, 46);
        contetnBg.SetDimensions(731, 398);
        contetnBg.depth = 1;
        contetnBg.name = "contetnBg";

		dragList = new DragList(content, new Vector4(179, -184, 730, 390), DragList.Horizontal, "dragList");
        dragList.setCell<TopWarRankCell>(40, 725, 1, 1, 170);
        dragList.setLocation(215, -78, -1);
        dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();
		dragList.isNeedToLoadNextData=true;
		// Paging is wired here: newDataCallBack is handed to the list as its next-page callback
		// and asks for a non-fresh page.
		dragList.autoRefreshNextPageCallBack=newDataCallBack;

        //底部  我的排名
        myRank = UICreate.createLabel(content, string.Format(LanUtil.getValue(107260),10), 30, -493, 100, 30, 20);
        myRank.name = "myRank";
        myRank.fontSize = 22;
        myRank.depth = 2;
        myRank.effectStyle = UILabel.Effect.None;
    }

	private void newDataCallBack(){
		AppFacade.getInstance().SendNotification("sGetTopWarRank",0);
	}

    public void setDatas(object obj)
    {

        Hashtable p = obj as Hashtable;
        // The cast needs "myRank" to hold a boxed int.
        myRankIndex = (int)p["myRank"];
        myRank.text = string.Format(LanUtil.getValue(107260), p["myRank"].ToString());
		List<object> list = p["list"] as List<object>;
		// When the list is missing the rows are left unchanged, although the rank label has
		// already been updated.
		if(list==null)return;
		// Example: the opening request sent 1, so the proxy set isAddNewData to 0 and the whole
		// list is replaced. A scroll request sent 0, which makes it 1, so the rows are appended;
		// an empty page shows an alert instead.
		if(isAddNewData!=1)
		{
			dragList.setListData(list);
		}
		else
		{
			if (list.Count > 0) {
				AddNewDatas(list);
			} else {
				OperateAlert.getInstance().show(LanUtil.getValue(7));
			}
		}
    }
	

	
	public void AddNewDatas(List<object> arr){
		if(arr != null && arr.Count>0)
		{
			dragList.addNewData(arr);
		}
	}
   
	public override void destroy ()
	{
		base.destroy ();
		// The statics outlive the window. Without this reset the next opening would start in
		// append mode and highlight a stale rank.
		isAddNewData = 0;
		if(dragList !=null)
		{
			dragList.dispose();
			dragList=null;
		}
		myRankIndex=0;
		// The mediator is removed by its name, matching the registration made in OnStart.
		AppFacade.getInstance().RemoveMediator (mediator.MediatorName);
	}

}
