/*
 * Covers the screen with a nearly transparent sprite and a screen-sized collider, blocking clicks
 * on the UI beneath. getInstance creates one instance under the anchor UI object; show activates
 * it and raises its panel depth; hide destroys the collider and the object and clears the static
 * field, so the next getInstance builds a fresh one. Start builds the panel, sprite and collider
 * and sets isInitFinish, which show checks before calling updateUI.
 */
using System;
using UnityEngine;

	public class NewBieNothingWindow: MonoBehaviour
	{
		private static NewBieNothingWindow instance;
		private BoxCollider panelCollider;		// 碰撞框
		public static bool isShow=false;
		
		private UIPanel txtContain; 
		private GameObject go;
		private UIEventListener listener;
		
		private bool isInitFinish;
		
		/// <summary>
		/// Almost black with alpha 0.1, so the screen stays visible behind it.
		/// </summary>
		public static Color bgColor=new Color(2f/255,2f/255,2f/255,0.1f);
		private int uiPanelDepth = 0;
		
		private UISprite transparentBg;
		
		public NewBieNothingWindow ()
		{
			
		}
		
		void Start ()
		{
			// 界面容器
			txtContain = gameObject.AddComponent<UIPanel>();
			txtContain.transform.localPosition = new Vector3(0, 0, 0);
			txtContain.transform.localScale = Vector3.one;
			txtContain.depth = uiPanelDepth;
			txtContain.renderQueue = UIPanel.RenderQueue.StartAt;
			// The panel's render queue starts at 4000, placing its drawing in a high queue range.
			txtContain.startingRenderQueue = 4000;
			txtContain.transform.localPosition = new Vector3(0, 0, 0);
			
			transparentBg= UICreate.createUISprite(gameObject, "black_bg", 480, -320, null, null);
			transparentBg.name = "transparentBg";
			transparentBg.atlas = MyUISettings.atlas;
			transparentBg.type = UISprite.Type.Sliced;
			transparentBg.spriteName = "black_bg";
			transparentBg.pivot=UIWidget.Pivot.TopLeft;
			transparentBg.color = bgColor;
			transparentBg.depth = 0;
			transparentBg.SetDimensions (Screen.width, Screen.height);
			// The pivot is top-left, so shifting by half the screen centres it: on 1280x720 this
			// is (-640, 360).
			transparentBg.transform.localPosition=new Vector3(-Screen.width / 2, Screen.height / 2, 0);
			transparentBg.gameObject.SetActive(true);
			
			
			panelCollider = NGUITools.AddWidgetCollider(gameObject);
			panelCollider.center = new Vector3(0, 0, 0);
			panelCollider.size = new Vector3(Screen.width, Screen.height, 0);
			panelCollider.enabled = true;
			
			isInitFinish = true;
			updateUI();
		}
		
		public static NewBieNothingWindow getInstance ()
		{
			if(instance == null)
			{
				GameObject g = new GameObject ();
				instance = g.AddComponent<NewBieNothingWindow>();
				g.name = "NewBieNothingWindow";
				g.transform.localPosition = new Vector3(0, 0, 0);
				g.transform.localScale = new Vector3(1,1,1);
				instance.go = g;
				
				// 设置uiRoot为parent
				instance.go.transform.localScale = Vector3.one;
				GameObject anchorUIGo = DataUtils.getAnchorUIGo;
				instance.go.layer = anchorUIGo.layer;
				instance.go.transform.parent = anchorUIGo.transform;
			}
			
			
			return instance;
		}
		
		public void show()
		{
			this.gameObject.SetActive(true);
			isShow = true;
			
			// Places the overlay 15 depth steps above the next popup depth.
			uiPanelDepth = PopupUtil.getNewDepth() + 15;
			if(txtContain != null)
			{
				txtContain.depth = uiPanelDepth;
			}
			
			// The collider only exists after Start, so updateUI is skipped before that.
			if(isInitFinish)
			{
				updateUI();
			}
		}
		
		private void updateUI()
		{
			panelCollider.enabled = true;
		}
		
		public void hide()
		{
			if(panelCollider != null)
			{
				panelCollider.enabled = false;
				Destroy(panelCollider);
			}
			
			isShow=false;
			GameObject.Destroy(this.gameObject);
			// Clearing the field lets the next getInstance build a new overlay.
			instance=null;
		}
	}
