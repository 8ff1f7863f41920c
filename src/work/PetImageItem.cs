/*
 * Renders one cell of a draggable pet list and turns a click on it into the shared pet selection.
 * createChildren builds the widgets and reads the pet slot limit config. setData may arrive first;
 * in that case the ProtoBaseBeastInfo is kept and replayed through the iswaiting flag once the
 * widgets exist. beast_sort decides the layout: 1 shows a locked slot with the level needed to
 * open it, 2 hides the cell's content, and any other value shows a pet with its icon, force,
 * fighting and guard badges, and a colored name. The selection lives in static fields of
 * MountAndPetDataCenter, so a click hides the highlight of the previously selected cell.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class PetImageItem:DragListCell
{
	public string thisItemFrom="PetPanelList";
	bool mIsDragging=false;
	bool iswaiting=false;	

	public Proto.ProtoBaseBeastInfo itemVO;

	public UIAtlasSimpleBg shadeSprite;
	private Transform mTrans;
	private Transform mParent;

	
	private UILabel petNameLabel;
	private UILabel demageLabel;
	private UILabel limitLabel;
	private UIAtlasSimpleBg headImage;
	private UIAtlasSimpleBg isFightBG;
	private UIAtlasSimpleBg isProtect;

	private Vector3 drapPosition;

	private bool _isLongPress;

	string[] nameColor=new string[6]{"[ffffff]","[00be00]","[008ee0]","[cc00ff]","[ffb400]","[ff0000]"};

	void Awake()
	{
		mTrans=transform;
	}

	/// <summary>
	/// Releases the loaded atlas images before the base cleanup. Only imageBG is set to null, so
	/// headImage stays set and the build block in createChildren would be skipped on a later call.
	/// </summary>
	public override void clean()
	{
		if(shadeSprite!=null)
		{
			shadeSprite.Clean();
		}

		if(headImage!=null)
		{
			headImage.Clean();
		}

		if(isFightBG!=null)
		{
			isFightBG.Clean();
		}

		if(imageBG!=null)
		{
			imageBG.Clean();
			imageBG=null;
		}
		
		if(isProtect!=null)
		{
			isProtect.Clean();
		}
		base.clean();
	}


	private UISprite itemBG;
	private UIAtlasSimpleBg imageBG;
	List<object> growUpData;
	Dictionary<string,object> petlimitData;

	protected override void createChildren ()
	{
		growUpData=JsonUtil.getMiniObject(MountEvolutionConfig.getGrowUpConfig(),"aptitude") as List<object>;
		petlimitData=JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(),"petNumberLimit") as Dictionary<string,object>;

		onClick=onAllClick;
		base.createChildren ();
		
		
		// headImage guards the whole build, so repeated createChildren calls keep a single set of
		// widgets; pending data is replayed at the end of this block.
		if(headImage==null)
		{
			shadeSprite=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("pet","PetItemBg_selected"),93,-10,240,104);
			shadeSprite.gameObject.SetActive(false);
			shadeSprite.setDepth(1);

			headImage=UICreate.createUIAtlasSimpleBg(gameObject,"",0,-10,70,70);
			headImage.setLocation(24,-9,-1);
			headImage.setDepth(3);

			isFightBG=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("pet","petFighting"),0,0,46,56);
			isFightBG.setLocation(175,15,0);
			isFightBG.gameObject.SetActive(false);
			isFightBG.setDepth(4);


			isProtect=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("pet","protect"),0,0,46,56);
			isProtect.setLocation(175,15,0);
			isProtect.gameObject.SetActive(false);
			isProtect.setDepth(4);

			petNameLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
			petNameLabel.effectStyle=UILabel.Effect.None;
			petNameLabel.depth=2;
			petNameLabel.name="petNameLabel";
			petNameLabel.transform.localPosition=new Vector3(70,0,0);
			petNameLabel.text="";

			demageLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
			demageLabel.effectStyle=UILabel.Effect.None;
			demageLabel.depth=2;
			demageLabel.name="demageLabel";
			demageLabel.transform.localPosition=new Vector3(70,-26,-1);
			demageLabel.color=new Color32(44,22,12,255);
			demageLabel.text="";

			limitLabel=UICreate.createLabel(gameObject,"label",0,0,100,30,20);
			limitLabel.effectStyle=UILabel.Effect.None;
			limitLabel.depth=2;
			limitLabel.name="limitLabel";
			limitLabel.transform.localPosition=new Vector3(70,-20,-1);
			limitLabel.text=LanUtil.getValue("105450");

			itemBG=UICreate.createUISprite(this.gameObject,"defaultBaseboard6",93,-10,null,null);
			itemBG.transform.localScale=new Vector3(1,1,1);
			itemBG.name="petItemBg";
			itemBG.SetDimensions(229,96);
			itemBG.depth=0;
			itemBG.transform.localPosition=new Vector3(93,-10,0);

			imageBG=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("pet","petHeadGrid"),35,-10,78,78);
			imageBG.name="petHeadGrid";
			imageBG.transform.localScale=new Vector3(1,1,1);
			imageBG.transform.localPosition=new Vector3(25,-10,0);
			imageBG.setDepth(2);

			// Resizes the cell's BoxCollider to the 229x96 background so the whole card takes
			// clicks; the GameObject must already carry a BoxCollider.
			BoxCollider collder=gameObject.GetComponent<BoxCollider>();
			collder.size=new Vector3(229,96,0);
			collder.center=new Vector3(90,-10,-1.3f);

			
			if(iswaiting)
			{
				iswaiting=false;
				setDataTrue(itemVO);
			}
		}
	}

	/// <summary>
	/// Cells with beast_sort below 10 cannot be selected, including the locked (1) and hidden (2)
	/// slots.
	/// </summary>
	public void onAllClick(GameObject go)
	{
		if(itemVO.beast_sort<10)
		{
			return;
		}

		
		
		// Hides the previous cell's highlight. It then records this pet's id, its model id from
		// the pet config under beast_sort, and this cell's shadeSprite as the new selection, and
		// then notifies listeners with "selectePet".
		if(MountAndPetDataCenter.lastSelectetPetImage!=null)
			MountAndPetDataCenter.lastSelectetPetImage.gameObject.SetActive(false);
		
		
		PetFuse.isPetImageItemClicked=true;
		
		MountAndPetDataCenter.currentSelectPet=itemVO.beast_id;


		int modelIndex=JsonUtil.getInt(MountEvolutionConfig.getPetConfig(),itemVO.beast_sort+".modelID");
		
		MountAndPetDataCenter.currentSelectPetModel=modelIndex;
		
		MountAndPetDataCenter.lastSelectetPetImage=shadeSprite;
		
		shadeSprite.gameObject.SetActive(true);
		
		AppFacade.getInstance().SendNotification ("selectePet");
	}

	protected override void setData (object v)
	{

		Proto.ProtoBaseBeastInfo vo=v as Proto.ProtoBaseBeastInfo;
		if(vo==null) return;
		itemVO=vo;
		setDataTrue(itemVO);
	}
	/// <summary>
	/// Defers when called before createChildren has built headImage; the stored itemVO is applied
	/// later.
	/// </summary>
	void setDataTrue(Proto.ProtoBaseBeastInfo vo)
	{
		if(headImage==null)
		{
			iswaiting=true;
			return;
		}
		
		headImage.gameObject.SetActive(true);
		
		// A BoxCollider found on the head image is destroyed each time data is set.
		BoxCollider beZongCollider=headImage.GetComponent<BoxCollider>();
		
		if(beZongCollider!=null)
		{
			beZongCollider.isTrigger=false;
			Destroy(beZongCollider);
		}
		
		switch(vo.beast_sort)
		{
		case 1:
		case 2:
			otherconditionSetData(vo.beast_sort,vo.beast_id);

			break;
		default:
			normalSetData(vo);
			break;
		}
	}

	/// <summary>
	/// For a locked slot, index is the slot number (beast_id), and the loop scans numberArr from
	/// the end. An equal entry shows that lvlArr level; the first smaller entry shows the next
	/// lvlArr level. With numberArr [3,5] and slot 4, i=1 gives 4&lt;5 and i=0 gives 4&gt;3, so
	/// lvlArr.1 is shown. If no entry matches, limitLabel keeps its earlier text.
	/// </summary>
	void otherconditionSetData(int type,long index)
	{
		demageLabel.text="";
		petNameLabel.text="";
		if(type==1)
		{
			List<object> datas=JsonUtil.getMiniObject(petlimitData,"lvlArr") as List<object>;
			int length=datas.Count;
			for(int i=length-1;i>=0;i--)
			{
				if(index==JsonUtil.getInt(petlimitData,"numberArr."+i))
				{	
					limitLabel.text="≥"+JsonUtil.getInt(petlimitData,"lvlArr."+i)+LanUtil.getValue("105451");

					break;
				}
				else if(index>JsonUtil.getInt(petlimitData,"numberArr."+i))
				{
					limitLabel.text="≥"+JsonUtil.getInt(petlimitData,"lvlArr."+(i+1))+LanUtil.getValue("105451");
					break;

				}

			}

			headImage.Url=UrlManager.ModuleAtlasPath("pet","petLimit");
			headImage.setSize(50,51);
		}
		else
		{
			isFightBG.gameObject.SetActive(false);
			isProtect.gameObject.SetActive (false);
			limitLabel.text="";

			headImage.gameObject.SetActive(false);
			shadeSprite.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Same lookup as in PetGrowUpItem: the highest aptitude index whose threshold the value
	/// reaches, or -1.
	/// </summary>
	int nameColorValue(int lvl)
	{
		for(int i=nameColor.Length-1;i>=0;i--)
		{
			if(lvl>=JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(),"aptitude."+i))
			return i;
		}

		return -1;
	}
	/// <summary>
	/// Shows a real pet: the icon from the pet config under beast_sort, its force, the fighting
	/// badge when action_state is 1 and the guard badge when guard is 1.
	/// </summary>
	void normalSetData(Proto.ProtoBaseBeastInfo vo)
	{
		limitLabel.text="";
		string head_icon=JsonUtil.getString(MountEvolutionConfig.getPetConfig(),vo.beast_sort+".headPortrait");
		headImage.Url=UrlManager.ModuleAtlasPath("petIcon",head_icon);
		
		headImage.setSize(64,64);
		demageLabel.text=LanUtil.getValue("105452")+vo.beast_force;
		
		isFightBG.gameObject.SetActive(vo.action_state==1);
		
		isProtect.gameObject.SetActive(vo.guard==1);
		
		petNameLabel.text=vo.beast_name;
		
		// The first normal cell filled while firstOpen is set sends a single "selectePet", so the
		// panel reacts without a click.
		if(MountAndPetDataCenter.firstOpen)
		{
			MountAndPetDataCenter.firstOpen=false;
			AppFacade.getInstance().SendNotification ("selectePet");
		}
		
		// Shows the highlight only when this cell holds the currently selected pet, so a cell
		// given new data does not keep an old highlight.
		if(MountAndPetDataCenter.currentSelectPet==vo.beast_id)
		{
			MountAndPetDataCenter.lastSelectetPetImage=shadeSprite;
			shadeSprite.gameObject.SetActive(true);
		}
		else
		{
			shadeSprite.gameObject.SetActive (false);
		}
		
		// Overwrites the plain name set above with one colored by the pet's ability through
		// nameColorValue.
		petNameLabel.text=nameColor[nameColorValue(vo.ability)]+vo.beast_name+"[-]";
	}
}
