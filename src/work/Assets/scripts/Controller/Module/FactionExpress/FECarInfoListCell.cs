/*
 * Draws one row of the faction ranking drag list: a divider line plus rank, faction name and
 * resource labels. setData(object) stores the item and uses Unity's Invoke to schedule the
 * parameterless setData 0.1 seconds later. That method fills the labels and colours the row green
 * when the item's name equals the player's faction name, white otherwise.
 */
using UnityEngine;
using AssemblyCSharp;

class FECarInfoListCell: DragListCell
{
	UISprite boadSprite;
	UILabel rankLabel;
	UILabel nameLabel;
	UILabel pointLabel;
	FECarInfoListVO infovo;
	private object data;

	public FECarInfoListCell () : base ()
	{}

	protected override void createChildren() 		
	{
		base.createChildren();

		boadSprite=UICreate.createUISprite(gameObject,"cutoffRule", 175 , 0);
		boadSprite.GetComponent<UISprite > ().SetDimensions (540, 3);
		boadSprite.name = "boadSprite";
		rankLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		rankLabel.transform.localPosition = new Vector3 (-64, 19, 0);
		rankLabel.name="hangLabel";
		rankLabel.depth = 2;

		nameLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		nameLabel.name="nameLabel";
		nameLabel.depth = 2;
		nameLabel.transform.localPosition = new Vector3 (125, 19, 0);

		pointLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		pointLabel.depth = 2;
		pointLabel.name="pointLabel";
		pointLabel.transform.localPosition = new Vector3 (322, 19, 0);

	}

	protected override void setData(object v)
	{
		data = v;
		// Because of the 0.1 s delay, the labels keep their previous text until the deferred call
		// reads the stored data.
		Invoke ("setData",0.1f);
	}

	private void setData(){

		infovo= data as FECarInfoListVO;

		// Matches by faction name string, not by league_id.
		if(infovo.item_name == PlayerData.getInstance().data.factionVo.name ){
			rankLabel.color=pointLabel.color = nameLabel.color= Color.green;
		}else {
			rankLabel.color=pointLabel.color = nameLabel.color= Color.white;
		}
		// Concatenating with an empty string turns the int fields into label text.
		rankLabel.text=infovo.item_rank+"";
		nameLabel.text=infovo.item_name;
		pointLabel.text=infovo.item_resource+"";

	}

}
