/*
 * Plays a timed sequence of effects around the player after an item is used, then consumes that
 * item. Start loads three effect bundles, dims the screen, freezes movement and hides the main
 * panels. Once the clothing bundle arrives, generateEffect runs every half second to place seven
 * ball effects, and it also swaps out the equipped clothing. showEffect then plays the power
 * effect, and onOver restores movement and the panels, clears the filter and calls useThing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class WeaponEffectPanel  :MonoBehaviour{
	private UISprite bg;
	private UISprite mask;
	public ToolVO data;
	private GameObject container;
	private Object power;
	private Object ballAni;
    private Object cloth;
	private GameObject effect;
	/// <summary>
	/// Each entry is "x,y,z,rotX,rotY,rotZ". generateEffect uses entry count-1 for the ball spawned
	/// on tick count.
	/// </summary>
	private List<string> pointList=new List<string>(){
		"1329,2585,200,-1,8,-36",
        "3216,1119,200,-1,2,167",
        "952,1166,237,0,0,35",
        "1639,495,237,0,0,80",
        "1745,2702,200,-5,45,-51",
        "2389,2809,200,-1,4,-90",
        "2020,335,200,2,-11,100"
	};

	private int count=0;

    private EquipVO clothVO;
    private EquipVO weaponVO;
    private bool isChange = false;

	/// <summary>
	/// All three loads share one callback, which tells them apart by URL. A gender of 1 picks the
	/// "nan" clothing bundle, and any other value picks "nv".
	/// </summary>
	void Start () {
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("bodyPower","effects"),loadBodyComplete,null,null,null,2);
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("dragonBallAni","effects"),loadBodyComplete,null,null,null,2);
		if(PlayerData.getInstance().data.gender==1)LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nan_YF_HD","effects"),loadBodyComplete,null,null,null,2);
		else LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nv_YF_HD","effects"),loadBodyComplete,null,null,null,2);
		mask=UICreate.createUISprite(DataUtils.getThingGo,"black_bg");
		mask.gameObject.AddComponent<UIPanel>();
		mask.transform.localPosition=GlobalVar.player.avatar.transform.localPosition;
		mask.SetDimensions(2000,2000);
		mask.alpha=0.5f;
		container=UICreate.createGameObject(DataUtils.getThingGo);
		DramaControl.getInstance().canMove=false;


        AppFacade.getInstance().SendNotification("hideAllMainPanel", HideMainPanelType.TYPE_ALL);
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("LoginGiftWindow"));
		// Starts a new filter list holding only the player's roleId. onOver sets it back to null.
		ThingUtil.filterList=new ArrayList();
		ThingUtil.filterList.Add(GlobalVar.player.data.roleId);
	}



	/// <summary>
	/// IndexOf &gt; 0 only matches a name found after the first character, and each bundle path has
	/// one in that position. Only the clothing branch instantiates anything and starts the timer.
	/// It is also the only branch that releases its bundle here.
	/// </summary>
	private void loadBodyComplete(LoadParam param){
		if(param.url.IndexOf("bodyPower")>0){
			power=param.assetbundle.Load("bodyPower",typeof(GameObject));
		}else if(param.url.IndexOf("dragonBallAni")>0){
			ballAni=param.assetbundle.Load("dragonBallAni",typeof(GameObject));
		}else{
			if(param.url.IndexOf("nan_YF_HD")>0){
				cloth=param.assetbundle.Load("nan_YF_HD",typeof(GameObject));
			}
			if(param.url.IndexOf("nv_YF_HD")>0){
                cloth = param.assetbundle.Load("nv_YF_HD", typeof(GameObject));
			}
			if(param.url.IndexOf("YF")>0){
                effect = GameObject.Instantiate(cloth) as GameObject;
				effect.transform.parent=container.transform;
				effect.transform.localScale=Vector3.one;
                effect.transform.Rotate(new Vector3(0, 0, 180));
				effect.transform.localPosition=GlobalVar.player.avatar.transform.localPosition;
                EffectUitl.resetShader(effect.transform, false);
                // The first tick comes 6s after the clothing loads, then one every 0.5s. Ticks 1–7
                // fall at 6.0s–9.0s, and tick 8 at 9.5s ends the sequence.
                InvokeRepeating("generateEffect", 6.0f, 0.5f);
			}
			LoadManager.getInstance().removeResource(param.url);
		}
	}

	/// <summary>
	/// Tick 1 removes the clothing effect, pushes the container to z 500 and swaps the clothing
	/// before it places the first ball. Every tick from 1 to 7 spawns a ball, and tick 8 stops the
	/// timer and schedules the power effect 3s later.
	/// </summary>
	private void generateEffect(){
		count++;
		if(count==1){
            Destroy(effect);
			container.transform.localPosition=new Vector3(0,0,500);
            changeCloth();
		}
		if(count>7){
			CancelInvoke();
			Invoke("showEffect",3);
		}else{
			// A ball's position is its list offset plus this avatar-relative base. For tick 1 the
			// x value is 1329 + avatar.x − 2104.
			Vector3 pos=GlobalVar.player.avatar.transform.localPosition-new Vector3(2104,1703,200);
			string[] arr=(pointList[count-1] as string).Split(',');

			effect=GameObject.Instantiate(ballAni) as GameObject;
			effect.transform.parent=container.transform;
			
			effect.transform.localScale=Vector3.one;
			effect.transform.eulerAngles=Vector3.zero;
			effect.transform.Rotate(new Vector3(int.Parse(arr[3]),int.Parse(arr[4]),int.Parse(arr[5])));
			effect.transform.localPosition=new Vector3(int.Parse(arr[0]),int.Parse(arr[1]),int.Parse(arr[2]))+pos;
			EffectUitl.resetShader(effect.transform,false);
		}
	}

	

	/// <summary>
	/// Faces and places the power effect like the avatar. onOver follows 1.5s later, about 14s
	/// after the clothing loaded.
	/// </summary>
	private void showEffect(){
		effect=GameObject.Instantiate(power) as GameObject;
		effect.transform.parent=container.transform;
		
		effect.transform.localScale=Vector3.one;
		effect.transform.eulerAngles=Vector3.zero;
		effect.transform.rotation=GlobalVar.player.avatar.transform.rotation;
		effect.transform.localPosition=GlobalVar.player.avatar.transform.localPosition;
		EffectUitl.resetShader(effect.transform,false);
		Invoke("onOver",1.5f);
	}

	private void onOver(){
		DramaControl.getInstance().canMove=true;
        AppFacade.getInstance().SendNotification("hideAllMainPanel", HideMainPanelType.TYPE_SHOW);
		ThingUtil.filterList=null;
		Destroy(mask);
		Destroy(container);
		// The item is consumed only here, after the whole sequence has finished.
		PackUtil.getInstance().useThing(data);
	}

    /// <summary>
    /// The first call records the item equipped in the used item's part into NewBieUtil.equipOffId.
    /// It then stashes the equipped clothing, removes it and rebuilds the body. A later call puts
    /// the stashed clothing back, or removes the slot if nothing was stashed.
    /// </summary>
    private void changeCloth()
    {
        if (!isChange)
        {
            int clothPart = ToolUtil.getEquipsPart(data.id);
            if (PlayerData.getInstance().data.equipList.ContainsKey(clothPart))
            {
                NewBieUtil.equipOffId = PlayerData.getInstance().data.equipList[clothPart].id;
            }
            if (PlayerData.getInstance().data.equipList.ContainsKey(ToolUtil.PART_CLOTH))
            {
                clothVO = PlayerData.getInstance().data.equipList[ToolUtil.PART_CLOTH];
                PlayerData.getInstance().data.equipList.Remove(ToolUtil.PART_CLOTH);
                GlobalVar.player.changeBody();
            }
            isChange = true;
        }
        else
        {
            if (clothVO == null) PlayerData.getInstance().data.equipList.Remove(ToolUtil.PART_CLOTH);
            else PlayerData.getInstance().data.equipList[ToolUtil.PART_CLOTH] = clothVO;
        }
    }

}
