/*
 * Shows a reward window after drama "10012" ends. The static buff picks an index into BuffId, and
 * that same index selects the material id in needMaterial and the award list under
 * "100000043.sceneNeedAward.<index>" in the activity config. InitUI builds a full-screen backdrop
 * that closes the window and a claim button that sends Proto10401402 with the material id. Both
 * paths restore movement and reopen the npcTalk menu. Reward icons are filled from award entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;



public class KillPeopleTalk: MonoBehaviour {

		public static List<object> awardList;

		private List<ToolImage> toolList ;
		/// <summary>
		/// Read once when the class is first used; entry i belongs to BuffId[i].
		/// </summary>
		private static List<object> needMaterial = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("activity"),"100000043.sceneMaterial") as List<object>;
		
		private static int[] BuffId = new int[]{505000021,505000022,505000023,505000024};
		public static int buff =0;

		public static string material;

		/// <summary>
		/// 物品获得说话判断buff是否有效
		/// </summary>
		/// <returns></returns>
		public static bool HaveBuff(){
				// Returns false for the default buff of 0 or any id outside the four listed.
				for(int i = 0; i < BuffId.Length; i++)
						if(BuffId[i] == buff) return true;
				return false;
		}

		
		static KillPeopleTalk instance;
		public static KillPeopleTalk Instance{
				get{
						if(instance==null)
								instance = UICreate.create<KillPeopleTalk>(DataUtils.getMainUIGo,0,0,0);
						return instance;
				}
		}

		string GetMaterialId(){
				for(int i= 0 ;i < BuffId.Length; i++){
						if(BuffId[i] == buff) {
								return needMaterial[i].ToString();
						}
				}
				// With no matching buff, "0" is returned and becomes a proto sort of 0 after
				// Convert.ToInt32.
				return "0";
		}
		
		/// <summary>
		/// Falls back to index 0 when no buff matches. For example, buff 505000023 gives index 2,
		/// which reads "100000043.sceneNeedAward.2".
		/// </summary>
		int GetBuffIndex(){
				for(int i= 0 ;i < BuffId.Length; i++){
						if(BuffId[i] == buff) {
								return i;
						}
				}
				return 0;
		}
		
		
		Button btnGet;
		private GameObject boxObj;
		private int depth;

		GameObject myGameObject;
		private object dic;


		public void StartWindow(){
				DramaPopup.play("10012");
				DramaPopup.instance.onPlayEnd = InitUI;
				
		}

		void InitUI(GameObject go){
				// Depth stays 0 when no NpcTalkPopup exists. The layers then stack as the window
				// at +1, the backdrop at +2 and the button and icons at +3, so the button receives
				// clicks before the backdrop.
				if(NpcTalkPopup.instance!=null)
						depth = NpcTalkPopup.instance.transform.parent.gameObject.GetComponent<UIPanel>().depth;
				this.gameObject.AddComponent<UIPanel>().depth = depth+1;

				//增加1个BoxCollider
				myGameObject = UICreate.createGameObject(this.gameObject,0,0);
				myGameObject.gameObject.AddComponent<UIPanel>().depth = depth+2;
				myGameObject.gameObject.AddComponent<BoxCollider>().size = new Vector3(GlobalVar.fullScreenWidth,GlobalVar.fullScreenHeight);
				// Tapping anywhere outside the button closes the window without claiming.
				UIEventListener.Get(myGameObject.gameObject).onClick = (btn)=>{

						DramaControl.instance.canMove = true;
						AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("npcTalk", -1, 2));
						GameObject.Destroy(this.gameObject);

				};
				

				boxObj = UICreate.createGameObject(this.gameObject,0,0);
				boxObj.AddComponent<UIPanel>().depth = depth+3;
				btnGet = UICreate.createButton(boxObj,"领取奖励",409,-253,125,54,22);
				btnGet.onClick = delegate(GameObject obj){
						Proto.Proto10401402 proto = new Proto.Proto10401402();
						proto.sort = Convert.ToInt32(GetMaterialId());

						DramaControl.instance.canMove = true;
						AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("npcTalk", -1, 2));
						// The claim path sends the same menuOpen notification as the backdrop,
						// then sSendMaterial, and only then destroys the window.
						AppFacade.getInstance().SendNotification("sSendMaterial",proto);
						GameObject.Destroy(this.gameObject);
				};


				dic =  JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("activity"),"100000043.sceneNeedAward."+GetBuffIndex());
				awardList = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("activity"),"100000043.sceneNeedAward."+GetBuffIndex()) as List<object>;
				toolList=new List<ToolImage>();
				for (int i=0;i<awardList.Count ;i++){
						// Icons are spaced 100 units apart starting at x -124, one per award
						// entry.
						ToolImage tool = UICreate.create<ToolImage>(boxObj,-124 +i*100,-252);
						tool.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
						tool.showBind = true;
						tool.showItemCount = true;
						tool.cellType = 12;
						tool.setPackImageDepth(5);
						toolList.Add(tool);
				}
				// AddSprite runs half a second later and adds a fully transparent black_bg sprite
				// on the backdrop.
				Invoke("AddSprite",0.5f);
				SetData();
		}

		void AddSprite(){
				UISprite _black = UICreate.createUISprite(myGameObject,"black_bg",0,0);
				_black.color = new Color(1,1,1,0);
		}

		/// <summary>
		/// Each award entry is a list read as item id at position 0, count at 1 and bind flag at 2.
		/// Icon i uses entry i.
		/// </summary>
		void SetData()
		{
				ToolVO tvo;
				for (int i=0;i<toolList.Count;i++){
						tvo = new ToolVO();
						List<object> thisList = JsonUtil.getMiniObject(awardList,i.ToString()) as List<object>;
						tvo =  MoreUtil.getVoById(thisList[0].ToString());
						tvo.bind = Convert.ToInt32(thisList[2].ToString());
						tvo.counts = Convert.ToInt32(thisList[1].ToString());
						toolList[i].Value = tvo;
				}
		}

		/// <summary>
		/// Clearing the cached instance makes the next Instance access create a new window.
		/// </summary>
		void Destroy(){
				instance = null;
		}


}
