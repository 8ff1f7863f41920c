/*
 * A DragList cell showing a HunterPanelItemVO's name and num. Clicking it auto-routes the player
 * to the item's position in the current scene, unless the x coordinate is -1.
 */
using UnityEngine;
using AssemblyCSharp;

public class HunterPanelItem : DragListCell {
	private UILabel lblName;
	private UILabel lblNum;
	private HunterPanelItemVO vo;

	protected override void createChildren(){
        onClick = Click;
		base.createChildren();

		lblName = UICreate.createLabel(this.gameObject,"",-92,0,100,30,20);
		lblName.gameObject.name = "lblName";
		lblNum = UICreate.createLabel(this.gameObject,"",38,0,100,30,20);
		lblNum.gameObject.name = "lblNum";
	}

	void Click(GameObject go){
				// An x of -1 marks an entry with no location to move to.
				if(vo.pos.x== -1 ) return;
                GlobalVar.player.moveToObject(vo.pos, RolePlayer.SCENE);
                // The route target uses the player's current sceneId, so the move stays inside the
                // current scene.
                WorldMapUtil.endPoint = new AutoRouteVO() { action = RolePlayer.SCENE, sceneId = PlayerData.getInstance().data.sceneId, absolute = new Vector2(vo.pos.x, vo.pos.y) };
                WorldMapUtil.moveTo(WorldMapUtil.endPoint, false);
		}

	protected override void setData(object data){
		base.setData(data);
		// Data passed to the cell is expected to be a HunterPanelItemVO.
		vo = data as HunterPanelItemVO;
		lblName.text = vo.name;
		lblNum.text = vo.num;
		
	}
}
