/*
 * Tab panel that lists incoming requests. Start builds the frame, the column headers and a
 * scrolling list of RequestListCell rows. init sends a notification asking for the list, and
 * setData loads the teamers of a Proto50101505 into it.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;

//邀请列表
public class RequestPanel : MonoBehaviour,ITabbed
{
	private DragList lblRecord;//记录

	void Start()
	{
		transform.localScale = Vector3.one;
		InitUI ();
	}

	void InitUI()
	{
		UISprite img=UICreate.createUISprite (gameObject, "defaultBaseboard1",318,-187,null,null);
		img.SetDimensions (635, 273);
		UISprite titleBg= UICreate.createUISprite (gameObject, "titleBg6",321,-29,null,null);
		titleBg.SetDimensions (650, 33);

		UISprite drange=UICreate.createUISprite (img.gameObject, "flowerDragon", 0, 0);
		drange.SetDimensions (213, 251);
		// The negative x scale mirrors the decoration horizontally.
		drange.transform.localScale = new Vector2 (-1, 1);
		drange.depth = img.depth + 1;
		// Places the decoration in img's bottom-left corner using integer halves. For x this gives
		// -317+106 = -211, and for y -136+125 = -11.
		drange.transform.localPosition = new Vector2 (img.width / 2*-1 + drange.width / 2, 
			img.height / 2*-1 + drange.height / 2);

		UICreate.createNormalLabel (this.gameObject, "玩家名", 63,-21,100,30,20);

		UICreate.createNormalLabel (this.gameObject, "等级",214,-21,100,30,20);
		UICreate.createNormalLabel (this.gameObject, "战斗力", 342,-21,100,30,20);
		UICreate.createNormalLabel (this.gameObject, "操作",516,-21,100,30,20);
		lblRecord = new DragList (gameObject, new Vector4 (0, -120, 630, 272), DragList.Horizontal, "dragList");
		lblRecord.setCell<RequestListCell> (46, 610,1,1);
		lblRecord.setLocation(314,-72);
		lblRecord.depth = PopupUtil.z + 1;
	}

	public void setData(Proto50101505 data)
	{
		// Each teamer is passed as a plain object and becomes the data of one RequestListCell row.
		List<object> list=new List<object> ();  
		for (int i = 0; i < data.teamer_list.Count; i++)
		{
			list.Add (data.teamer_list[i]);
		}
		lblRecord.setListData(list);
	}
	
	public void init ()
	{
		AppFacade.getInstance ().SendNotification ("sPeakRequestList");
	}
	
	public void dispose ()
	{

	}
	
	public bool isCreated ()
	{
		return true;
	}
	
	public string getTitle ()
	{
		return "申请列表";
	}

	public string getEnglishTitle ()
	{
		return "";
	}
}
