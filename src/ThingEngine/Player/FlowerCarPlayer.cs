/*
 * Adds two rider models to a vehicle body. After the base body is set up, it fetches a husband
 * model and a fixed wife model, and each completion handler parents its model to its own mount
 * point on the avatar. setAlpha dims or restores the colors of both riders along with the base
 * body.
 */
using System;

using UnityEngine;

namespace AssemblyCSharp
{
	public class FlowerCarPlayer:AnimalPlayer
	{



		GameObject husband;
		GameObject wife;

		public override void initBody()
		{
			base.initBody();
			// Both loads start at once and finish independently, so either rider may appear first
			// or not at all.
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(MarryUtil.getHubandSrc(),"roles"),loadHusBandComplete,null,null,null,2);
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("xianlv2","roles"),loadWifeComplete,null,null,null,2);


		}


		private void loadHusBandComplete (LoadParam param){
			// A load that completes after the avatar is gone, or on a body without the mount
			// point, is dropped and the field stays null.
			if (_avatar == null) {
				return;
			}
			
			Transform point = _avatar.transform.Find("root/root_rennwu/mount_Point001");
			if (point == null) {
				return;
			}
			
			husband = UnityEngine.Object.Instantiate(param.assetbundle.Load(MarryUtil.getHubandSrc(),typeof(GameObject))) as GameObject;
			husband.transform.parent = point;
			husband.transform.localPosition = new Vector3(0,0,-68f);
			husband.transform.localEulerAngles = new Vector3(90,0,0);
			husband.transform.localScale = Vector3.one;
			AnimatorControl anControl = new AnimatorControl(husband);
			// Plays action 1 on the rider through a new AnimatorControl that is not stored.
			anControl.SetAction(1,1,false);
		}
		private void loadWifeComplete (LoadParam param){
			if (_avatar == null) {
				return;
			}
			
			Transform point = _avatar.transform.Find("root/root_rennwu/mount_Point002");
			if (point == null) {
				return;
			}
			
			wife = UnityEngine.Object.Instantiate(param.assetbundle.Load("xianlv2",typeof(GameObject))) as GameObject;
			wife.transform.parent = point;
			wife.transform.localPosition = new Vector3(0,0,-68f);
			wife.transform.localEulerAngles = new Vector3(90,0,0);
			wife.transform.localScale = Vector3.one;
			AnimatorControl anControl = new AnimatorControl(wife);
			anControl.SetAction(1,1,false);
		}

		public override void setAlpha(bool isAlpha) {
		
	
			base.setAlpha(isAlpha);
			// Multiplying Color.white by 0.3 scales every channel, alpha included, to 0.3; 1
			// restores plain white.
			Color tmp = Color.white * (isAlpha ?0.3f : 1);
			// If either rider is still missing, neither one is tinted.
			if (husband == null || wife == null) {
			
				return;
			}
		
			int i = 0;
			// Only direct children of each rider are tinted, and reading renderer.material gives
			// each renderer its own material instance.
			for (; i < husband.transform.childCount; i++) {
			
				Transform g = husband.transform.GetChild(i);		
				if (g != null && g.renderer != null && g.renderer.material != null) {
			
					g.renderer.material.color = tmp;
				}
			}
			
			for (i = 0; i < wife.transform.childCount; i++) {
			
				Transform g = wife.transform.GetChild(i);		
				if (g != null && g.renderer != null && g.renderer.material != null) {
			
					g.renderer.material.color = tmp;
				}
			}
		}

		
	}
}
