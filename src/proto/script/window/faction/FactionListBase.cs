/*
 * Base window for paged faction lists. Subclasses override reqData, and refreshCallBack, which is
 * wired to the DragList's next-page callback, advances currentPageIndex and calls reqData until
 * totalPage is passed. setData expects a Hashtable with the keys pageNow, totalPages and list;
 * page 1 replaces the rows and later pages append them. hide and callShow switch the GameObject
 * off and on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Proto;

namespace AssemblyCSharp
{
	public class FactionListBase : Window
	{
		public DragList dragList;
		
		public int totalPage;
		public int currentPageIndex = 1;//当前页码
		
		
		
		public void hide ()
		{
			this.gameObject.SetActive(false);
		}
		
		protected override void OnLaterStart ()
		{
			base.OnLaterStart();
			// For a 1038 by 598 window this places it at (-519, 345).
			setLocation(-w/2,h/2+46,-10);

		}
		
		public void callShow(){
			this.show();
			this.gameObject.SetActive(true);
		}
		
		protected override void OnStart ()
		{
			setSize(1038,598);
			
			// The list is built only once, so a later OnStart reuses the existing list.
			if(dragList == null)
			{
				dragList = new DragList(this.gameObject,new Vector4(335,-143,750,342),DragList.Horizontal,"dragList");
				dragList.setLocation(171,-176,0);
				dragList.setBarLocation(779,-275,0);
				
				dragList.isNeedToLoadNextData = true;
				dragList.autoRefreshNextPageCallBack = refreshCallBack;
				dragList.setAutoRefreshPos(323,-435);
				dragList.depth = getParentDepth() + 1;
			}
			
			
			
			
		}
		
		public void refreshCallBack(){
			currentPageIndex ++;
			if (currentPageIndex <= totalPage) {
							reqData ();
			} else {
				//已经最后一页
				OperateAlert.getInstance ().show (LanUtil.getValue (7));
			}
		}
		
		
		public virtual void setData(Hashtable result){
			if(dragList != null){
				
				// These unboxing casts throw if either key is missing or holds something other
				// than an int.
				currentPageIndex = (int)result["pageNow"];
				totalPage = (int)result["totalPages"];
				if(currentPageIndex == 1){
					dragList.setListData(result["list"]as List<System.Object>);
				}else{
					dragList.addNewData(result["list"]as List<System.Object>);
				}
				
				dragList.refresh();
				
				
				
			}
		}
		
		/// <summary>
		/// Fills the list with 20 placeholder rows without calling reqData.
		/// </summary>
		public void test(){
			
			
			List<System.Object> list = new List<System.Object>();
			for(int i = 0;i < 20;i++){
				FactionVo vo = new FactionVo();
				vo.indexShow = i + 1;
				vo.index = i + 1;
				vo.name = "name";
				vo.lvl = 50;
				vo.leaderName = "leaderName";
				vo.count = 50;
				vo.fighting = 230000;
				list.Add(vo);
			}
			dragList.setListData(list);
			
		}
		
		
		
		
		
		public override void destroy ()
		{
			base.destroy ();

			// After the base teardown, the siege window's player is set active again if that
			// window exists.
			if(FactionSiegeActionWindow.Instance!=null)
				FactionSiegeActionWindow.Instance.SetPlayerActive(true); 
		}
		public void dispose ()
		{
			destroy ();
		}
		
		
		public virtual void reqData(){
			
		}
	}
}
