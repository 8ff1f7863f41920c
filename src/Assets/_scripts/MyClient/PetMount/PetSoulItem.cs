/*
 * Builds and runs one soul-forging card in the pet panel. OnStart creates a background panel,
 * eight star sprites, progress and property labels and a forge button. The button sends a
 * "sUpdatePetSoul" notification, after a gold confirmation when one is needed. Results come back
 * through setSoul, which updates the labels and the pool height. When the level changes, setSoul
 * starts a chain of asset loads and timed Invokes that plays the level-up, flies a star to its
 * slot and shows a sparkle. petUtils.isPlayingSoulEffect stays set while effects run, and dispose
 * releases everything when the card is left.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class PetSoulItem:BasePanel
{
		private UIAtlasSimpleBg soulSprite;//列表框
		private UIAtlasSimpleBg backstarts;//灵魂石背景
		private UISprite coverBg;
		private UILabel propertyLab;//属性
		private UILabel scheduleLab;//进度
		private Button forgeBtn;//按钮
		/// <summary>
		/// setSoul reads this with keys of the form "&lt;lvl&gt;.nextSoulValue.&lt;0|1|2&gt;" to
		/// get the value needed for the next level.
		/// </summary>
		private Dictionary<string,object> dataObj;//炼魂配置表
		/// <summary>
		/// Holds the eight star sprites, with index i placed at x = 19*i inside content.
		/// </summary>
		private List<UISprite> listStar;//星星列表
		/// <summary>
		/// A value of -1 means setSoul has not run yet. The first setSoul then draws the stars
		/// directly instead of animating them.
		/// </summary>
		public int currentLvl=-1;
		private int thisType;
		private GameObject content;
		public GameObject updateEffectGo;//升级时的特效
		public GameObject poolEffectGo;//水池特效
		public GameObject ringEffectGo;//圆环特效
		private GameObject bggameObject;//底板
		private GameObject flyEffectGo;//星星飞到灵魂石
		private GameObject starEffectGo;//灵魂石闪烁
		/// <summary>
		/// OnStart fills this list. Indices 0-4 are the flight effects for each tier of eight
		/// levels, and 5-9 are the matching sparkle effects, so a tier is picked with lvl/8 and its
		/// sparkle with lvl/8+5.
		/// </summary>
		private List<String> starFlyEffectName=new List<String>();
		/// <summary>
		/// setTitle sets this, and OnStart uses it as the atlas name for the left title. Calling
		/// setBtnLabel after OnStart does not change a title that already exists.
		/// </summary>
		private string strTitle="";
		private string startUrl="bluepoint";
		private string effectName="GUI_lianHun_lvlup";
		/// <summary>
		/// Holds the value from the previous setSoul call. It is -1 until the first call, so that
		/// first call never counts as a change.
		/// </summary>
		public new int oldValue=-1; 
		private UIAtlasSimpleBg titleLeft;
		private UIAtlasSimpleBg titleRight;
		/// <summary>
		/// setSoul sets this according to the type, and dispose uses it to release the click-effect
		/// bundle that was loaded.
		/// </summary>
		private string clickEffectName="";
		private GameObject buttonEffectGo;
		private GameObject clickEffectGo;
		/// <summary>
		/// When this is empty, OnStart uses the default localized text for the button.
		/// </summary>
		private string btnLabelStr="";

		public PetSoulItem ()
		{
		}

		//升级特效
		public void destroyEffectGo()
		{
				if(updateEffectGo!=null)
				{
						GameObject.Destroy(updateEffectGo);
						updateEffectGo=null;
				}
		}
		//底部按钮点击特效
		public void destroyClickEffectGo()
		{
				if(clickEffectGo!=null)
				{
						GameObject.Destroy(clickEffectGo);
						clickEffectGo=null;
				}
		}
		//星星飞到灵魂石的特效
		public void destroyFlyEffectGo()
		{
				// The invoked steps read flyEffectGo and starEffectGo, so they are cancelled
				// before those objects are destroyed.
				CancelInvoke("delayFlyToStar");
				CancelInvoke("delayShowStar");
				CancelInvoke("delayHideStar");
				if(flyEffectGo!=null)
				{
						// Stops any MoveTo tween before its object is destroyed.
						iTween.Stop(flyEffectGo);
						GameObject.Destroy(flyEffectGo);
						flyEffectGo=null;

				}
				if(starEffectGo!=null)
				{
						GameObject.Destroy(starEffectGo);
						starEffectGo=null;
				}
		}
		//水池特效
		public void destroyPoolEffectGo()
		{
				if(poolEffectGo!=null)
				{
						GameObject.Destroy(poolEffectGo);
						poolEffectGo=null;
				}
		}
		//旋转的圆环特效
		public void destroyRingEffectGo()
		{
				if(ringEffectGo!=null)
				{
						GameObject.Destroy(ringEffectGo);
						ringEffectGo=null;	
				}
		}
		public void destroyBggameObject()
		{
				if(bggameObject!=null)
				{
						GameObject.Destroy(bggameObject);
						bggameObject=null;
				}
		}
		//炼魂后返回的时候释放
		public void dispose()
		{
				// Cancels every pending timed step first, so none of them runs against objects
				// destroyed below.
				CancelInvoke("delayFlyToStar");
				CancelInvoke("delayShowStar");
				CancelInvoke("delayHideStar");
				CancelInvoke("delaySetEnable");
				if(soulSprite!=null)
				{
						soulSprite.Clean();
						soulSprite=null;
				}
				if(backstarts!=null)
				{
						backstarts.Clean();
						backstarts=null;
				}
				if(titleLeft!=null)
				{
						titleLeft.Clean();
						titleLeft=null;
				}
				if(titleRight!=null)
				{
						titleRight.Clean();
						titleRight=null;
				}

				coverBg=null;
				destroyEffectGo();
				destroyPoolEffectGo();
				destroyBggameObject();
				destroyClickEffectGo();
				destroyFlyEffectGo();
				// Releases each effect bundle by the same URL used to load it. clickEffectName is
				// the one from the most recent setSoul type.
				LoadManager.getInstance().removeResource(UrlManager.ModelPath(clickEffectName,"effects/petMount"));
				LoadManager.getInstance().removeResource(UrlManager.ModelPath(effectName,"effects/petMount"));
				// Releases every star flight and sparkle bundle, then clears the list. OnStart
				// refills the list if the card starts again.
				LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_buttonHLight_Small","effects/petMount"));
				for(int i=0;i<starFlyEffectName.Count;i++)
				{
						LoadManager.getInstance().removeResource(UrlManager.ModelPath(starFlyEffectName[i],"effects/petMount"));
				}
				starFlyEffectName.Clear();
		}

		private void setTitle(string v)
		{
				// Maps three localized names to atlas names. Any other string is kept unchanged
				// and used directly as the atlas name.
				strTitle=v;
				if(strTitle==LanUtil.getValue(105402))
				{
						strTitle="skyS";
				}
				if(strTitle==LanUtil.getValue(105403))
				{
						strTitle="landS";
				}
				if(strTitle==LanUtil.getValue(105404))
				{
						strTitle="lifeS";
				}
		}

		protected override void OnStart()
		{
		#region addData
				// Starts with the effect flag cleared, so a new card is never blocked by effects
				// left over from an earlier one.
				petUtils.isPlayingSoulEffect=false;
				starFlyEffectName.Clear();
				starFlyEffectName.Add("GUI_greenPointMotion");
				starFlyEffectName.Add("GUI_bluePointMotion");
				starFlyEffectName.Add("GUI_purplePointMotion");
				starFlyEffectName.Add("GUI_orangePointMotion");
				starFlyEffectName.Add("GUI_redPointMotion");
				starFlyEffectName.Add("GUI_chongWu_jingLian_green");
				starFlyEffectName.Add("GUI_chongWu_jingLian_blue");
				starFlyEffectName.Add("GUI_chongWu_jingLian_purple");
				starFlyEffectName.Add("GUI_chongWu_jingLian_yellow");
				starFlyEffectName.Add("GUI_chongWu_jingLian_red");

				if(bggameObject==null)
				{
						// The background layers sit under their own child panel, one depth above
						// CutePetWindow, with a render queue starting at 3101.
						bggameObject=UICreate.createGameObject(gameObject,0,0,0);
						bggameObject.name="bggameObject";
						UIPanel panel=bggameObject.AddComponent<UIPanel>();
						panel.depth=CutePetWindow.depth+1;
						panel.renderQueue=UIPanel.RenderQueue.StartAt;
						panel.startingRenderQueue=3101;
				}
			if(backstarts==null)
				{
					// Uses startUrl, which setBtnLabel may have changed before start.
					backstarts=UICreate.createUIAtlasSimpleBg(bggameObject,UrlManager.ModuleAtlasPath("pet",startUrl,"uiatlas"),0,0,162,166);
						backstarts.setDepth(2);
				}
				if(soulSprite==null)
				{
						soulSprite=UICreate.createUIAtlasSimpleBg(bggameObject,UrlManager.ModuleAtlasPath("pet","poolBg","uiatlas"),5,0,222,352);
						soulSprite.setDepth(1);
				}
		
			if(titleLeft==null)
				{
						titleLeft=UICreate.createUIAtlasSimpleBg(bggameObject,UrlManager.ModuleAtlasPath("pet",strTitle,"uiatlas"),-15,150,1,1);
						titleLeft.depth=2;
				}
				if(titleRight==null)
				{
						titleRight=UICreate.createUIAtlasSimpleBg(bggameObject,UrlManager.ModuleAtlasPath("pet","soulWord","uiatlas"),15,150,1,1);
						titleRight.depth=2;
				}
			 // content holds the star row. The fly and sparkle effects are later parented here
			 // too, so they share the stars' local coordinates.
			 content=UICreate.createGameObject(gameObject,0,0,0);
				content.transform.localPosition=new Vector3(-75,135,0);

				listStar=new List<UISprite>();
				dataObj=MountEvolutionConfig.getSoulConfig();



				// "0/100" is shown only until the first setSoul call.
				scheduleLab=UICreate.createLabel(gameObject,"0/100",0,0,100,30,20);
				scheduleLab.pivot=UIWidget.Pivot.Center;
				scheduleLab.depth=2;
				scheduleLab.transform.localPosition=new Vector3(0,-50,0);

				propertyLab=UICreate.createLabel(gameObject,"",0,0,100,30,20);
				propertyLab.pivot=UIWidget.Pivot.Top;
				propertyLab.transform.localPosition=new Vector3(0,110,0);
				
				
			// Creates eight stars 19 units apart, starting at content's origin. All of them start
			// as petSoulStar0 until setStarIcon runs.
			for(int i=0;i<8;i++)
				{
					
						UISlicedSprite sprite=NGUITools.AddWidget<UISlicedSprite>(content);
						sprite.depth=1;
						sprite.pivot=UIWidget.Pivot.TopLeft;
						sprite.name="Tempfeather"+i;
						sprite.atlas=MyUISettings.atlas;
						sprite.spriteName="petSoulStar0";
						sprite.transform.localScale=new Vector3(18,17,-0.01f);
						sprite.transform.localPosition=new Vector3(19*i,0,-0.01f);
						listStar.Add(sprite);
				}
				
				forgeBtn=UICreate.createButton(gameObject,"button",0,0,125,54,22);
			
				forgeBtn.setText(btnLabelStr==""?LanUtil.getValue("105413"):btnLabelStr);
				forgeBtn.setLocation(0,-135,-10);
				forgeBtn.setSize(104,52);
				forgeBtn.name="forgeBtn";
				forgeBtn.onClick=sendForgeHandler;
				forgeBtn.setDepth(1);
				// Continuous clicking is enabled here. sendForgeHandler stops it when the gold
				// confirmation dialog appears.
				forgeBtn.isCanContinueClick=true;
				transform.localScale=Vector3.one;

		#endregion
				checkNewBie();
		}

		//新手引导第一步的回调
		private	void	checkNewBie()
		{
				// The guide step applies only to the card whose object is named "tianSoul", and
				// only while a guide is in progress.
				if(gameObject.name=="tianSoul" && NewBieUtil.IsGuiding())
				{
						NewBieUtil.callBack=delegate{
								TaskPanel.instance.startDelay(2);
								NewBieUtil.GuideOver();
								
						};
						
						NewBieUtil.ShowGuiding(forgeBtn,NewBieUtil.GuideCloseWindow,1,0.01f);
				}
				
		}

		//停止所有点击特效
		private void stopAudioEffectHandler()
		{
				CancelInvoke("delayFlyToStar");
				CancelInvoke("delayShowStar");
				CancelInvoke("delayHideStar");
				CancelInvoke("delaySetEnable");
				AudioManager.stop("pet_forge");
				AudioManager.stop("pet_soulup");
				AudioManager.stop("pet_forge_star");
				// During a level-up, the new star icons are drawn only when the animation reaches
				// delayShowStar. Interrupting it therefore has to draw them here for the current
				// level.
				if(currentLvl!=-1)
				{
					setStarIcon(currentLvl);
				}
				destroyEffectGo();
				destroyClickEffectGo();
				destroyFlyEffectGo();

		}

		//点击按钮提升魂力
		private void	sendForgeHandler(GameObject go)
		{
				// isFalse stays false only in the branch that shows the gold dialog. In that
				// branch the button's continuous clicking is stopped while the dialog waits.
				bool  isFalse=false;
				if(MountAndPetDataCenter.currentSelectPet==0)
				{
						OperateAlert.getInstance().show(LanUtil.getValue("105414"));
				}
				else
				{
						stopAudioEffectHandler();
						// If the auto-buy option is selected, the confirmation is skipped and the
						// request is sent at once.
						if(PetForgeSoul.getInstance().buySomething.Selected)
						{
								yesHandler();
								isFalse=true;
						}
						else
						{
							if(PetForgeSoul.getInstance().needMoney!=null
							   &&PetForgeSoul.getInstance().needMoney.need_gold>0)
							{
								MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("105495"),PetForgeSoul.getInstance().needMoney.need_gold),yesHandler,LanUtil.getValue("105494"),null);
							}
							else
							{
								// An auto-buy flag of 0 is sent when no gold is needed. yesHandler
								// sends 1.
								MountAndPetDataCenter.petForgeSoulAutoBuy=0;
								AppFacade.getInstance().SendNotification("sUpdatePetSoul",thisType);
								isFalse=true;
							}
						}
						
						if(!isFalse)
								forgeBtn.StopContinueClick();
				}
				
		}

		private	void yesHandler()
		{
				// Marks effects as playing before the request, and sends the auto-buy flag
				// together with the card's type.
				petUtils.isPlayingSoulEffect=true;
				MountAndPetDataCenter.petForgeSoulAutoBuy=1;
				AppFacade.getInstance().SendNotification("sUpdatePetSoul",thisType);
		}

		public	void	setSoul(int lvl,int value,int type)
		{
				// Despite its name, islevelUp is true for any change in value since the previous
				// call. Whether the level changed is checked separately against currentLvl.
				bool islevelUp=false;
				if(oldValue != -1)
				{
						islevelUp=oldValue!=value?true:false;
				}
				oldValue=value;
				thisType=type;
				string nextValue="";
				// Types 1 and 2, and any other value, choose config column 0, 1 or 2, a label
				// prefix and a click-effect colour.
				switch(type)
				{
				case 1:
					propertyLab.text=LanUtil.getValue("105419")+value;
					nextValue=JsonUtil.getString(dataObj,(lvl+".nextSoulValue.0"));
					clickEffectName="GUI_lianHun_blue";
						break;
				case 2:
					propertyLab.text=LanUtil.getValue("105420")+value;
					nextValue=JsonUtil.getString(dataObj,(lvl+".nextSoulValue.1"));
					clickEffectName="GUI_lianHun_purple";
						break;
				default:
					propertyLab.text=LanUtil.getValue("105421")+value;
					nextValue=JsonUtil.getString(dataObj,(lvl+".nextSoulValue.2"));
					clickEffectName="GUI_lianHun_red";
						break;
				}
		scheduleLab.text=value+"/"+nextValue;
				// No effect plays on the first call or when the value is unchanged. A changed
				// level runs the level-up chain, and a changed value on the same level replays the
				// click effect.
				if(currentLvl!=-1 && islevelUp)
				{
						if(currentLvl != lvl)
						{

								if(clickEffectGo!=null)
								{
										clickEffectGo.SetActive(false);
								}
								AudioUtil.playPetSoulUp();
								petUtils.isPlayingSoulEffect=true;
							// lvl is passed as customParam, so the later loads in the chain pick
							// the colour tier for the new level.
							LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effectName,"effects/petMount"),loadEffectComplete,lvl,null,null,2);
								// This is a fallback that clears the effect flag after 10 s.
								// delayHideStar cancels it when the chain ends normally.
								Invoke("delaySetEnable",10);
						 }
						else
						{
									// The first change on a level loads the click effect. Later
									// changes restart it by deactivating and reactivating it.
									if(clickEffectGo==null)//第一点击初始化
									{
										LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(clickEffectName,"effects/petMount"),loadClickEffectComplete,null,null,null,2);
										
										
								}
								else
								{
										clickEffectGo.SetActive(false);
										clickEffectGo.SetActive(true);
										AudioManager.play("pet_forge",false);
								}
								Invoke("delaySetEnable",1);
								
						}
				}
				// Converts progress into the pool's height. For example, value 50 with nextValue
				// "100" gives 50/100*100-110 = -60, so the pool runs from -110 when empty to -10
				// when full. nextValue must parse as an integer.
				float per=(float)value/Convert.ToInt32(nextValue)*100-110;
				if(poolEffectGo!=null)
				{
						poolEffectGo.transform.localPosition=new Vector3(poolEffectGo.transform.localPosition.x,per,0);
				}
				// Stars are drawn directly only on the first call. After that, delayShowStar or
				// stopAudioEffectHandler redraws them.
				if(currentLvl==-1)
				{
					setStarIcon(lvl);

				}
				currentLvl=lvl;
		}
		
	 //底部按钮特效加载完成后
	 private	void	loadButtonEffectComplete(LoadParam param)
		{
				// Skips the button glow if the button has not been created.
				if(forgeBtn==null)
						return;
				buttonEffectGo=UnityEngine.Object.Instantiate(param.assetbundle.Load(("GUI_buttonHLight_Small"))) as GameObject;
				buttonEffectGo.transform.parent=forgeBtn.transform;
				
				buttonEffectGo.transform.localScale=new Vector3(1,1.2f,1);
				buttonEffectGo.transform.eulerAngles=new Vector3(45,180,180);
				buttonEffectGo.transform.localPosition=new Vector3(0,2,0);
				// Only the child named "plane 1" gets its shader replaced, and a MeshRenderer is
				// added first if it has none.
				Transform childs=buttonEffectGo.transform.Find("plane 1");
				if(childs!=null)
				{
						GameObject go=childs.gameObject;
						MeshRenderer render=go.GetComponent<MeshRenderer>();
						if(render==null)
						{
								render=go.AddComponent<MeshRenderer>();
						}
						render.renderer.material.shader=Shader.Find("Custom/Particles/Alpha Blended_4k");	
				}
	}


		private void setStarIcon(int lvl)
		{
		// lvl%8 stars show the next tier and the rest show the current tier. For example, lvl 10
		// gives two petSoulStar2 stars and six petSoulStar1 stars, and lvl 8 gives eight
		// petSoulStar1 stars.
		string temStr="petSoulStar";
				for(int i=0;i<8;i++)
				{
						if(i<lvl%8)
						{
							listStar[i].spriteName=temStr+(lvl/8+1).ToString();
								
						}
						else
						{
								listStar[i].spriteName=temStr+(lvl/8).ToString();
						}
				}
		}

		private void delaySetEnable()
		{
				// Clearing this flag marks the soul effects as finished.
				petUtils.isPlayingSoulEffect=false;
		}
		//灵魂池特效
		public void loadSoulPoolEffect(string effectName,string effectName2,string bgName)
		{
				// Starts three independent loads for the pool, the button glow and the ring. Each
				// callback places its own object when its bundle arrives.
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effectName,"effects/petMount"),poolEffectComplete,effectName,null,null,2);
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_buttonHLight_Small","effects/petMount"),loadButtonEffectComplete,null,null,null,2);
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath((effectName2),"effects/petMount"),ringEffectComplete,effectName2,null,null,2);
		}
		//灵魂池特效加载完成
		private void	poolEffectComplete(LoadParam param)
		{
				// customParam carries the asset name to load from the bundle.
				string temUrl=param.customParam as string;
				poolEffectGo=UnityEngine.Object.Instantiate(param.assetbundle.Load(temUrl)) as GameObject;
				poolEffectGo.transform.parent=transform;
				poolEffectGo.transform.localScale=new Vector3(1,1,1);
				poolEffectGo.transform.eulerAngles=new Vector3(0,0,0);
				// A starting y of -110 matches an empty pool in the height formula in setSoul.
				poolEffectGo.transform.localPosition=new Vector3(0,-110,0);
				EffectUitl.resetShader(poolEffectGo.transform,false);
				LoadManager.getInstance().removeResource(param.url);
		}
		//圆环旋转特效加载完成
		private void ringEffectComplete(LoadParam param)
		{
				string temUrl=param.customParam as string;
				ringEffectGo=UnityEngine.Object.Instantiate(param.assetbundle.Load(temUrl)) as GameObject;
				ringEffectGo.transform.parent=transform;
				ringEffectGo.transform.localScale=new Vector3(1,1,1);
				ringEffectGo.transform.eulerAngles=new Vector3(0,0,0);
				ringEffectGo.transform.localPosition=new Vector3(0,0,0);
				EffectUitl.resetShader(ringEffectGo.transform,false);
				LoadManager.getInstance().removeResource(param.url);
		}



		//底部按钮点击特效加载完成
		private void loadClickEffectComplete(LoadParam param)
		{
				// Destroys any earlier instance first, so repeated loads do not leave duplicates.
				destroyClickEffectGo();
				clickEffectGo=UnityEngine.Object.Instantiate(param.assetbundle.Load(clickEffectName)) as GameObject;
				clickEffectGo.name="clickEffectGo";
				clickEffectGo.transform.parent=transform;
				clickEffectGo.transform.localScale=Vector3.one;
				clickEffectGo.transform.eulerAngles=Vector3.zero;
				clickEffectGo.transform.localPosition=Vector3.zero;
				LoadManager.getInstance().removeResource(param.url);
				EffectUitl.resetShader(clickEffectGo.transform,false);
				AudioManager.play("pet_forge",false);
		}
		//中间升级效果特效加载完成
		private void	loadEffectComplete(LoadParam param)
		{
				destroyEffectGo();
				updateEffectGo=UnityEngine.Object.Instantiate(param.assetbundle.Load(effectName)) as GameObject;
				updateEffectGo.name="updateEffectGo";
				updateEffectGo.transform.parent=transform;
				updateEffectGo.transform.localScale=Vector3.one;
				updateEffectGo.transform.eulerAngles=Vector3.zero;
				updateEffectGo.transform.localPosition=Vector3.zero;
				LoadManager.getInstance().removeResource(param.url);
				EffectUitl.resetShader(updateEffectGo.transform,false);
				//根据当前升级所属的级段来决定星星的颜色
				int lvl=(int)param.customParam;
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(starFlyEffectName[lvl/8],"effects/petMount"),loadFlyEffectComplete,lvl,null,null,2);
			
		}
		//星星飞行特效加载完成
	 private	void loadFlyEffectComplete(LoadParam param)
		{
				// soulSprite is null after dispose, so a load that finishes after the card was
				// released does nothing.
				if(soulSprite==null)
				return;
				int lvl=(int)param.customParam;
				destroyFlyEffectGo();
				flyEffectGo=UnityEngine.Object.Instantiate(param.assetbundle.Load(starFlyEffectName[lvl/8]))as GameObject;
				flyEffectGo.name="flyEffectGo";
				flyEffectGo.SetActive(false);
				flyEffectGo.transform.parent=content.transform;
				flyEffectGo.transform.localScale=new Vector3(1,1,1);
				flyEffectGo.transform.eulerAngles=new Vector3(0,0,0);
				flyEffectGo.transform.localPosition=new Vector3(80,-140,0);

				LoadManager.getInstance().removeResource(param.url);
				EffectUitl.resetShader(flyEffectGo.transform,false);
				// Loads the sparkle for the same tier, at index lvl/8+5, and passes lvl on again.
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(starFlyEffectName[lvl/8+5],"effects/petMount"),loadStarEffectComplete,lvl,null,null,2);
				
				
		}
		//星星闪烁特效加载完成
	 private	void loadStarEffectComplete(LoadParam param)
		{
				if(soulSprite==null)
				return;
				int lvl=(int)param.customParam;
				if(starEffectGo!=null)
				{
						GameObject.Destroy(starEffectGo);
						starEffectGo=null;
				}
				starEffectGo=UnityEngine.Object.Instantiate(param.assetbundle.Load(starFlyEffectName[lvl/8+5],typeof(GameObject))) as GameObject;
				starEffectGo.name="starEffectGo";
				starEffectGo.SetActive(false);
				starEffectGo.transform.parent=content.transform;
				starEffectGo.transform.localScale=new Vector3(1,1,1);
				starEffectGo.transform.eulerAngles=new Vector3(0,0,0);
				// Finds the last lit star for currentLvl rather than for the loaded lvl. For
				// example, currentLvl 10 gives 10%8 = 2 and index 1, and currentLvl 16 gives 0,
				// which becomes 8 and index 7.
				int temLvl=currentLvl%8;
				if(temLvl==0)
				{
						temLvl=8;
				}
				temLvl-=1;
				starEffectGo.transform.localPosition=listStar[temLvl].transform.localPosition+new Vector3(7f,-10f,0f);
				EffectUitl.resetShader(starEffectGo.transform,false);
				LoadManager.getInstance().removeResource(param.url);
				// The flight starts 1.8 s after the sparkle is ready, while the level-up effect
				// plays.
				Invoke("delayFlyToStar",0.6f*3);

		}
		//flyEffect到星星的移动
	 private	void delayFlyToStar()
	   {
			// Hides the level-up effect and shows the flying star, which moves in local space onto
			// the last lit star.
			updateEffectGo.SetActive(false);
			flyEffectGo.SetActive(true);
			Hashtable hash=new Hashtable();
			hash.Add("time",2f);
			hash.Add("islocal",true);

				   int temLvl=currentLvl%8;
				   if(temLvl==0)
				   {
						temLvl=8;
				   }
				   temLvl-=1;
				   
					hash.Add("position",listStar[temLvl].transform.localPosition+new Vector3(8,-12,0));
					iTween.MoveTo(flyEffectGo,hash);
					// The 2 s delay matches the tween time, so the sparkle appears as the flight
					// arrives.
					Invoke("delayShowStar",2f);
	   }
		//动画结束展示星星闪烁
		private void	delayShowStar()
		{
				iTween.Stop(flyEffectGo);
				flyEffectGo.SetActive(false);
				starEffectGo.SetActive(true);
				AudioManager.play("pet_forge_star",false);
				Invoke("delayHideStar",1.5f);
				// The new star icons are drawn only now, at the moment the flight lands.
				setStarIcon(currentLvl);
				
		}
		private	void delayHideStar()
		{
				// Cancels the 10 s fallback set in setSoul, then clears the flag at once.
				CancelInvoke("delaySetEnable");
				starEffectGo.SetActive(false);
				delaySetEnable();

		}
		//切换数据
		public	void	resetData()
		{
				// Hides the level-up and click effects without destroying them, so a later setSoul
				// can reuse the click effect.
				if(updateEffectGo!=null)
				{
						updateEffectGo.SetActive(false);
				}
				if(clickEffectGo!=null)
				{
						clickEffectGo.SetActive(false);
				}
		}
		#region  外部方法
		//设置灵魂石的标题和按钮文字
		public void setBtnLabel(string labelStr)
		{
				// The button text always comes from key 110248. labelStr only chooses the title
				// and the star colour.
				btnLabelStr=LanUtil.getValue(110248);
				if(forgeBtn!=null)
				{
						forgeBtn.setText(btnLabelStr);
		
				}
				setTitle(labelStr);
				// Three labels choose a star background colour. Any other label keeps the previous
				// startUrl.
				if(labelStr==LanUtil.getValue(110249))
						startUrl="bluepoint";
				if(labelStr==LanUtil.getValue(110250))
						startUrl="purplepoint";
				if(labelStr==LanUtil.getValue(110251))
						startUrl="redpoint";
				// If the background already exists, it switches to the new atlas at once.
				// Otherwise OnStart picks up startUrl later.
				if(backstarts!=null)
						backstarts.Url=UrlManager.ModuleAtlasPath("pet",startUrl,"uiatlas");
		}
		#endregion
}
