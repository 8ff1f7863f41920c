/*
 * Shows a paged list of factions, with a create button, an apply-to-all button and a checkbox that
 * narrows the list to factions whose isApply is not 2. Requests go out as "sFactionList"
 * notifications carrying the page index and a flag, 0 for every faction and 1 for the narrowed
 * set. setData receives a Hashtable whose "list" holds FactionVo entries, and it filters that list
 * while the checkbox is ticked. Toggling the checkbox re-filters the shared cache
 * FactionUtil.oldFactionListAllData locally, and asks the server only when that filter finds
 * nothing. OnStart builds the controls, OnLaterStart registers FactionListMediaor and makes the
 * first request, and destroy clears the static flag, the shared cache and the mediator.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FactionListWindow : FactionListBase
	{
		private Button createBtn;
		private Button applyBtn;
		private CheckBox checkBox;
		
		private UISprite titleBg;
		private UISprite bg;
		
		private UILabel rankLabel;
		private UILabel nameLabel;
		private UILabel levelLabel;
		private UILabel leaderLabel;
		private UILabel countLabel;
		private UILabel fightLabel;
		private UILabel operateLabel;

		/// <summary>
		/// OnStart sets this to true and destroy sets it back to false, so other code can tell
		/// whether a list window exists; being static, it is shared by every instance.
		/// </summary>
		public static bool is_open=false;
		
		public FactionListWindow ()
		{

		}

		/// <summary>
		/// Returns the apply button, or null before OnStart has created it.
		/// </summary>
		public Button appB {
			get {
				if (this.applyBtn != null) {
										return this.applyBtn;
								}
								return null;
			}
		}

		public Button createB {
			get {
				if (this.createBtn != null) {
										return this.createBtn;
								}
								return null;
			}
		}

		/// <summary>
		/// Requests the current page of all factions with the payload [page index, 0]. It reads
		/// checkBox, so it must run after OnStart, which is where OnLaterStart calls it.
		/// </summary>
		public override void reqData ()
		{
			int page=currentPageIndex;
			int isLevel=checkBox.Selected?1:0;

			List<int> list = new List<int>();
			list.Add(page);
			list.Add(0);
			
			AppFacade.getInstance().SendNotification("sFactionList",list);
		}

		/// <summary>
		/// Sends the same request as reqData but with flag 1 in the second slot; it is used when
		/// the local "can apply" filter finds nothing.
		/// </summary>
		private void reqCanInData ()
		{
			int page=currentPageIndex;

			List<int> list = new List<int>();
			list.Add(page);
			list.Add(1);
			
			AppFacade.getInstance().SendNotification("sFactionList",list);
		}
		
		protected override void OnStart ()
		{
			base.OnStart ();
			is_open=true;
			this.gameObject.name = "factionListWindow";
			this.dragList.clipRange=new Vector4(335, -143, 886, 342);
			this.dragList.setCell<FactionListItem>(56,785,1,1,340f,0);
			this.dragList.setBarLocation(891, -280,0);
			
			bg=UICreate.createUISprite(imageContain.gameObject,"defaultBoard1",500,-296);
			bg.SetDimensions(920, 406);
			
			titleBg=UICreate.createUISprite(bg.gameObject,"titleBg6",0,170);
			titleBg.SetDimensions(920, 40);
			
			// Each control is created only while its field is still null, so running OnStart again
			// does not duplicate buttons, the checkbox or the header labels.
			if(this.createBtn==null)
			{
				this.createBtn=UICreate.createButton(base.gameObject,"button",0,0,125,54,22);
				this.createBtn.setText(LanUtil.getValue("100600"));
				this.createBtn.setLocation(550,-536,0);
				this.createBtn.gameObject.name="createBtn";			
				this.createBtn.setSize(125,54);
				this.createBtn.onClick=onCreateBtnClick;
				this.createBtn.effectStyle(UILabel.Effect.None,new Color(96/255f,36/255f,0/255f,255/255f));
			}
			if(this.applyBtn==null)
			{
				this.applyBtn=UICreate.createButton(base.gameObject,"button",0,0,125,54,22);
				this.applyBtn.setText(LanUtil.getValue("100601"));
				this.applyBtn.setLocation(710,-536,-10);
				this.applyBtn.gameObject.name="applyBtn";			
				this.applyBtn.setSize(125,54);
				this.applyBtn.onClick=onApplyBtnClick;
				this.applyBtn.effectStyle(UILabel.Effect.None,new Color(96/255f,36/255f,0/255f,255/255f));
			}
			if(this.checkBox==null)
			{
				//能申请
				checkBox=UICreate.createCheckBox(base.gameObject,"checkbox",0,0);
				checkBox.setLocation(63,-535,0);
				checkBox.setText(LanUtil.getValue("100602"));
				checkBox.onStateChange=onCheckBoxStateChange;
				checkBox.setLabelColor(new Color(90/255f,70/255f,70/255f,255/255f));
			}
			if(this.rankLabel==null)
			{
				rankLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
				// Each header label takes the next free depth among widgets already under this
				// window, so later labels draw above earlier ones.
				this.rankLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
				this.rankLabel.gameObject.name = "rankLabel";
				rankLabel.transform.localPosition=new Vector3(163,-128,0);
				rankLabel.text=LanUtil.getValue("100683");
				rankLabel.effectColor=new Color32(147, 45, 205, 255);
				rankLabel.effectStyle=UILabel.Effect.Outline;
			}
			if(this.nameLabel==null)
			{
				nameLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
				this.nameLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
				this.nameLabel.gameObject.name = "nameLabel";
				nameLabel.transform.localPosition=new Vector3(232,-128,0);
				nameLabel.text=LanUtil.getValue(100714);
				nameLabel.effectColor=new Color32(147, 45, 205, 255);
				nameLabel.effectStyle=UILabel.Effect.Outline;
			}
			if(this.levelLabel==null)
			{
				levelLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
				this.levelLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
				this.levelLabel.gameObject.name = "levelLabel";
				levelLabel.transform.localPosition=new Vector3(353,-128,0);
				levelLabel.text=LanUtil.getValue(100719);
				levelLabel.effectColor=new Color32(147, 45, 205, 255);
				levelLabel.effectStyle=UILabel.Effect.Outline;
			}
			if(this.leaderLabel==null)
			{
				leaderLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
				this.leaderLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
				this.leaderLabel.gameObject.name = "leaderLabel";
				leaderLabel.transform.localPosition=new Vector3(425,-128,0);
				leaderLabel.text=LanUtil.getValue(100724);
				leaderLabel.effectColor=new Color32(147, 45, 205, 255);
				leaderLabel.effectStyle=UILabel.Effect.Outline;
			}
			if(this.countLabel==null)
			{
				countLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
				this.countLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
				this.countLabel.gameObject.name = "countLabel";
				countLabel.transform.localPosition=new Vector3(552,-128,0);
				countLabel.text=LanUtil.getValue(100725);
				countLabel.effectColor=new Color32(147, 45, 205, 255);
				countLabel.effectStyle=UILabel.Effect.Outline;
			}
			if(this.fightLabel==null)
			{
				fightLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
				this.fightLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
				this.fightLabel.gameObject.name = "fightLabel";
				fightLabel.transform.localPosition=new Vector3(655,-128,0);
				fightLabel.text=LanUtil.getValue(100726);
				fightLabel.effectColor=new Color32(147, 45, 205, 255);
				fightLabel.effectStyle=UILabel.Effect.Outline;
			}
			if(this.operateLabel==null)
			{
				operateLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
				this.operateLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
				this.operateLabel.gameObject.name = "operateLabel";
				operateLabel.transform.localPosition=new Vector3(792,-128,0);
				operateLabel.text=LanUtil.getValue(100723);
				operateLabel.effectColor=new Color32(147, 45, 205, 255);
				operateLabel.effectStyle=UILabel.Effect.Outline;
			}
		}
		
		
		protected override void OnLaterStart()
		{
			base.OnLaterStart ();
			// The mediator is registered before the first request goes out; destroy removes it
			// again by the name "FactionListMediaor".
			AppFacade.getInstance().RegisterMediator(new FactionListMediaor(this));
			reqData();
			
			// During the newbie guide, a callback is stored first that restarts the task panel
			// with a delay of 2 and ends the guide; GuideCloseWindow is called only after that.
			if(NewBieUtil.IsGuiding())
			{
				NewBieUtil.callBack = (VoidCallback)(()=>{
					TaskPanel.instance.startDelay(2);
					NewBieUtil.GuideOver();
				});
				NewBieUtil.GuideCloseWindow();
			}
		}

		public override void setData (Hashtable result)
		{
			if(dragList!=null)
			{
				// While the checkbox is ticked, result["list"] is replaced in the caller's
				// Hashtable before the base class reads it. For example, entries with isApply 0, 2
				// and 1 keep the first and the third.
				if(checkBox.Selected)
				{
					List<object> list=result["list"] as List<object>;
					FactionVo vo=null;
					List<object> caList=new List<object>();
					
					for(int i=0;i<list.Count;i++)
					{
						vo=list[i] as FactionVo;
						
						if(vo.isApply!=2)
						{
							caList.Add(vo);
						}
					}
					
					result["list"]=caList;
					
				}				
			}
			
			base.setData (result);
          }
		
		private void onCheckBoxStateChange (bool isCheck)
		{
			// Unticked shows every cached faction; ticked shows only the cached ones whose isApply
			// is not 2.
			if(!isCheck)							
			{
				setDragListData(getAllData());
			}
			else
			{
				List<object> list=getCanApply(true);
				
				// An empty filtered cache triggers a server request with flag 1, and the empty
				// list is still shown meanwhile.
				if(list.Count==0)
				{
					reqCanInData();
				}
				
				setDragListData(list);			
			}
		}

		/// <summary>
		/// Keeps one faction per rank, the first met in data, and hands the result to dragList. For
		/// example, ranks 3, 1, 3 give two rows, and the first rank-3 entry wins. The output
		/// follows the Dictionary's enumeration order; it is not sorted by rank.
		/// </summary>
		private void setDragListData (List<object> data)
		{
			FactionVo vo=null;
			Dictionary<int ,FactionVo> dict=new Dictionary<int, FactionVo>();
			
			for(int i=0;i<data.Count;i++)
			{
				vo=data[i] as FactionVo;
				
				if(!dict.ContainsKey(vo.rank))
				{
					dict.Add(vo.rank,vo);
				}
			}
			
			List<object> list=new List<object>();
			
			foreach(KeyValuePair<int, FactionVo> d in dict)
            {
				list.Add(d.Value);
            }
			
			dragList.setListData(list);
		}

		void onCreateBtnClick (GameObject btn)
		{
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("factionCreate", 0, 1, null));
		}

		/// <summary>
		/// Marks every visible row whose canApply() is true as applied and collects the index of
		/// its FactionVo. One "sJoinInFaction" notification carries all the indices, and nothing is
		/// sent when no row qualifies.
		/// </summary>
		void onApplyBtnClick (GameObject btn)
		{ 
			List<object> sendList=new List<object>();
			List<ListCell> listCell=dragList.list.cellList;
			int len=listCell.Count;
			FactionListItem item=null;
			
			
			for(int i=0;i<len;i++)
			{
				// Every cell is used as a FactionListItem without a null check, so the list must
				// hold only that cell type.
				item=listCell[i] as FactionListItem;
				
				if(item.canApply())
				{
					sendList.Add((item.data as FactionVo).index);
				    item.apply();
				}
				
			}
				
			if(sendList.Count>0)
			{
				AppFacade.getInstance().SendNotification("sJoinInFaction",sendList);
			}
			
		}
		
		//取消所有申请状态
		public void unapply()
		{
			// Calls unApply on each row that holds data, skipping empty rows and cells that are
			// not FactionListItem.
			int len=dragList.list.cellList.Count;
			List<ListCell> listCell=dragList.list.cellList;
			FactionListItem item=null;
			
			for(int i=0;i<len;i++)
			{
				item=listCell[i] as FactionListItem;
				
				if(item!=null && item.data!=null)
				{
					item.unApply();
				}
			}
		}		
		
		/// <summary>
		/// Filters FactionUtil.oldFactionListAllData to non-null entries whose isApply is not 2.
		/// isVo chooses between returning the FactionVo objects and returning only their index
		/// values.
		/// </summary>
		private List<object> getCanApply (bool isVo)
		{
			List<object> list=new List<object>();
			int len=FactionUtil.oldFactionListAllData.Count;
			List<object> all=FactionUtil.oldFactionListAllData as List<object>;
			FactionVo vo=null;
			
			for(int i=0;i<len;i++)
			{
				vo=all[i] as FactionVo;
				
				if(vo!=null && vo.isApply!=2)
				{
					if(isVo)
					{
						list.Add(vo);
					}
					else
					{
					    list.Add(vo.index);
					}
				}
			}
			
			return list;
		}
		
		/// <summary>
		/// Copies the shared cache into a new list, so changing the returned list leaves the cache
		/// untouched; any entry that is not a FactionVo comes through as null.
		/// </summary>
		private List<object> getAllData ()
		{
			List<object> list=new List<object>();
			int len=FactionUtil.oldFactionListAllData.Count;
			List<object> all=FactionUtil.oldFactionListAllData as List<object>;
			FactionVo vo=null;
			
			for(int i=0;i<len;i++)
			{
				vo=all[i] as FactionVo;				
				list.Add(vo);
			}
			
			return list;
		}
		
		public override void destroy ()
		{
			is_open=false;
			
			// Empties the shared cache that getCanApply and getAllData read, then disposes
			// dragList and nulls it before the base destroy runs.
			FactionUtil.oldFactionListAllData.Clear();

			if(this.dragList!=null)
			{
				this.dragList.dispose();
				this.dragList=null;
			}
			
			AppFacade.getInstance().RemoveMediator("FactionListMediaor");
			base.destroy ();
		}
	}
}
