/*
 * Lists teams from other servers in a paged drag list under six outlined column headings. When the
 * list reaches its refresh position, refreshCallBack marks the next reply as a page to append and
 * requests more data. setData then either replaces or extends the list and clears that mark.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class OtherTeamPanel:MonoBehaviour
{
	private DragList lstTeam;
	private Button btnEntry;

	private void Start()
	{
		initUI ();
	}

	private void initUI()
	{
		
		UILabel lblTitle = UICreate.createLabel(gameObject, "战队名", -460, 257,130,30,25);
		lblTitle.effectStyle = UILabel.Effect.Outline;
		lblTitle.effectColor = new Color32(58,49,61,255);
		
		lblTitle = UICreate.createLabel(gameObject, "战队队长", -288, 257,130,30,25);
		lblTitle.effectStyle = UILabel.Effect.Outline;
		lblTitle.effectColor = new Color32(58,49,61,255);
		
		lblTitle = UICreate.createLabel(gameObject, "平均战力", -97, 257,130,30,25);
		lblTitle.effectStyle = UILabel.Effect.Outline;
		lblTitle.effectColor = new Color32(58,49,61,255);
		
		lblTitle = UICreate.createLabel(gameObject, "服务器", 78, 257,130,30,25);
		lblTitle.effectStyle = UILabel.Effect.Outline;
		lblTitle.effectColor = new Color32(58,49,61,255);
		
		lblTitle = UICreate.createLabel(gameObject, "战队人数", 225, 257,130,30,25);
		lblTitle.effectStyle = UILabel.Effect.Outline;
		lblTitle.effectColor = new Color32(58,49,61,255);
		
		lblTitle = UICreate.createLabel(gameObject, "操作", 413, 257,130,30,25);
		lblTitle.effectStyle = UILabel.Effect.Outline;
		lblTitle.effectColor = new Color32(58,49,61,255);
		
		lstTeam = new DragList(gameObject,new Vector4(0,-196,1040,430),DragList.Horizontal,"dragList");
		lstTeam.setCell<OtherTeamListCell>(43,1023,1,1);
		lstTeam.setLocation(0,208);
		lstTeam.isNeedToLoadNextData = true;
		lstTeam.autoRefreshNextPageCallBack = refreshCallBack;
		lstTeam.setAutoRefreshPos(323,-435);
		lstTeam.depth = PopupUtil.z- 1;
		
		UISprite sp = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("peakVS","otherBg","uiatlas"),2,258,1058,34);
	}
	
	/// <summary>
	/// True only between a page request and the reply it triggers, telling setData to append
	/// instead of replace.
	/// </summary>
	bool isAdd = false;
	private void refreshCallBack ()
	{
		isAdd = true;
		AppFacade.getInstance().SendNotification("sPeakDivisionInfo",1);
	}

	public void setData(Proto50101509 body)
	{
		List<object> list = new List<object>();
		for(int i = 0 ; i < body.team_list.Count;i++)
			list.Add (body.team_list[i]);
		
		// The contents are replaced, with the clip range reset, when the list is still empty or
		// the reply was not asked for by paging; otherwise the rows are appended. For example,
		// after one page is shown and a scroll triggers refreshCallBack, the next reply adds rows
		// below the existing ones.
		if(lstTeam.list.items.Count==0 || !isAdd)
		{
			lstTeam.updateClipRange(new Vector4(0,-196,1040,430));
			lstTeam.setListData(list);
		}
		else
			lstTeam.addNewData(list);
		
		isAdd = false;
	}
	
	
	
	private void onEntry(GameObject g)
	{
		AppFacade.getInstance().SendNotification("sPeakEnroll");
	}
}
