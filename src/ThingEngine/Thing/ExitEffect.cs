/*
 * Shows a portal effect at a map point and drives scene changes through it. Once the model loads,
 * a portal on the local player's own point plays the arrival sequence. playExit hides the player,
 * plays the departure part and, through frame timers, requests the scene change and later runs
 * playOver. playOver restores the player and skills and resumes any pending world-map move.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	/// <summary>
	/// 传送特效类
	/// 
	/// </summary>
	public class ExitEffect : ThingPlayer
	{
		public static bool showEffect = true;
		bool isPlay = false;
		public ExitEffect():base(){
        	// The per-frame script is unregistered, so this effect acts only through load and
        	// timer callbacks.
        	FrameTimerManager.getInstance().remove(frameScript);
		}

		public override void loadBodyComplete(LoadParam param)
		{
			// A load result that arrives when no load is pending is ignored.
			if(!isLoading)return;
			isLoading = false;
			GameObject bodyObj = UnityEngine.Object.Instantiate(param.assetbundle.Load(data.srcCid)) as GameObject;
			this._avatar = bodyObj;
			_avatar.SetActive(showEffect);
			bodyObj.transform.localScale = new Vector3(1,1,1);
			bodyObj.transform.eulerAngles = new Vector3(0,110,180);
			bodyObj.transform.position = new Vector3(data.px , 0, data.py);
			EffectUitl.resetShader(bodyObj.transform,false);
	
			// A portal exactly under the player marks arrival: the player stays hidden until
			// playInto and then playOver restore it.
			if(data.px == GlobalVar.player._currentPoint.x && data.py == GlobalVar.player._currentPoint.y){	
				GlobalVar.player.avatar.SetActive(false);
				FrameTimerManager.getInstance().add (60,1,playInto);
			}
			// A playExit requested before the model existed runs now.
			if(isPlay)
				playExit();
		}


		protected override void onEnterView() {
			if(showEffect)base.onEnterView();
		}

		public void playExit(){
			if (MainWinUtil.isNeedToLoadNewResources (this)) {
				return;
			}
			if(!showEffect)return;
			GlobalVar.player.stopWalking ();
			// In these instance types the scene changes at once, with no effect shown.
			if(FuBenUtil.isZhuXianFuBen () || FuBenUtil.isFactionSiegeFuben() || FuBenUtil.isTaiXuMiShi()){
				changeScene ();
				return;
			}


			// Without the model yet, the request is kept in isPlay for loadBodyComplete.
			if(_avatar == null){
				isPlay = true;
				return;
			}//传送特效尚未显示出来，没有播放动画
			isPlay = false;
			FightConfig.canUseSkill = false;

			GlobalVar.player.avatar.SetActive(false);

			GlobalVar.player.checkVisibile();

			_avatar.transform.FindChild("chuansongUP").gameObject.SetActive(true);

			// The scene change is requested at 60 and playOver at 100 on the frame timer, with
			// skills blocked until playOver.
			FrameTimerManager.getInstance().add (60,1,changeScene);
			FrameTimerManager.getInstance().add (100,1,playOver);
		}

		public void changeScene(){
			AppFacade.getInstance().SendNotification("sSceneChange",((ExitData)data).sceneId);
		}

		public void playInto(){
			if (_avatar != null)
				_avatar.transform.FindChild("chuansongDOWN").gameObject.SetActive(true);
			FrameTimerManager.getInstance().add (40,1,playOver);
		}
		private void playOver(){
			GlobalVar.player.avatar.gameObject.SetActive(true);
			GlobalVar.player.checkVisibile();
			if(GlobalVar.player.usData.mountsData!=null)	{
				// This one mount gets action 10 or 11, others 0 or 1; the second of each pair is
				// chosen when a world-map end point is pending.
				if(GlobalVar.player.usData.mountsData.srcCid=="600000102")				
					GlobalVar.player.animationControl.SetAction(WorldMapUtil.endPoint==null?10:11,5);			
				else
				 	GlobalVar.player.animationControl.SetAction(WorldMapUtil.endPoint==null?0:1,2);
			}
			if(WorldMapUtil.endPoint!=null){

				WorldMapUtil.moveTo (WorldMapUtil.endPoint,false);
			}
			RolePlayer.isExit = false;
			FightConfig.canUseSkill = true;
		}

		public override void dispose() {
			GameObject.Destroy(_avatar);
			base.dispose();
			// Removes a pending playOver and releases the loaded portal resource.
			FrameTimerManager.getInstance().remove (playOver);
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(data.srcCid,((ExitData)data).category));
		}
	}
}
