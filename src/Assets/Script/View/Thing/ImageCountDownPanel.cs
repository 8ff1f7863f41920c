/*
 * Shows a NumberImage counter attached to a thing's title label. Set ID, call Init, then call
 * SetData with numbers, and call Clean to remove the counter.
 */
using UnityEngine;
using AssemblyCSharp;

public class ImageCountDownPanel {
		//采集物品gameobject
		public long ID = 0;
		private GameObject targetObj;
		private NumberImage image;

		public void Init(){
				ThingPlayer player = ThingUtil.getThingById(ID);
				// If the thing is not ready or has no title, Init returns early and image stays
				// null, so SetData does nothing and Init can be tried again.
				if(!player.isInitComplete) return;
				UILabel label = player.GetTitle();
				if(label == null) return ;
				Transform t = label.transform;
				// The holder is placed at (-10,63) relative to the title label.
				targetObj = UICreate.createGameObject(t.gameObject,-10,63);
				image = UICreate.create<NumberImage>(targetObj,0, 0, 0);
				image.numWidth = 20;
				image.prefix = "b";

		}

		public void SetData(int num){
				if(image != null)
						image.setNum(num,"");
		}

		public void Clean(){
				GameObject.Destroy(targetObj);
		}
}
