/*
 * Shows one effect with a count label that follows a count and a type, and can fly that effect
 * away on absorb. Refresh records the old count and starts SetEffect, which picks an effect asset
 * from the new count, updates the label and asks the load manager for the asset.
 * loadEffectComplete then retires the previous effect and container and instantiates the new one.
 * absorb moves the current container toward a fixed point and zeroes the count, and iTween calls
 * effectDestroy when that move ends.
 */
using UnityEngine;
using System.Collections;
using System;
using AssemblyCSharp;

public class Cloud : MonoBehaviour {

	public int cloudCount=0;
	int lastcc=-1;

	public int type=0;
	bool isabsorb=false;
	bool lateMove=false;
	
	private string effectUrl;
	
	static int count = 0;
	
	private UILabel lblCloudCount;
	
	private GameObject effectContain;
	 
	private GameObject effect;
	
	private Vector3 origionPosition;
	
	void Start(){
		Init();
	} 
	
	private void Init(){
		// Names run from cloud00 to cloud08 because the shared counter wraps to 0 after 9
		// instances, and SetEffect reads these two digits back.
		name = "cloud" + (count++).ToString("D2");
		if(count==9)count = 0;
		lblCloudCount = UICreate.createLabel(gameObject,cloudCount.ToString(),0,0,100,30,20);
		lblCloudCount.pivot = UIWidget.Pivot.Center;
		lblCloudCount.font = MyUISettings.font;
		lblCloudCount.transform.localPosition = new Vector3(0,-20);
		
		lblCloudCount.applyGradient = true;
		lblCloudCount.gradientBottom = new Color32(0xdd, 0xa9, 0x00, 0xff);

		lblCloudCount.effectStyle = UILabel.Effect.Outline;
		lblCloudCount.effectColor = Color.black;
		lblCloudCount.name = "lblCloudCount";
		lblCloudCount.gameObject.SetActive(false);
		
		origionPosition = lblCloudCount.transform.localPosition;
		
		
	}
	
	public void absorb(){
		
		lateMove = true;
		
		isabsorb = true;
		
		lblCloudCount.text = cloudCount.ToString();
		lastcc=cloudCount;
		
		cloudCount = 0;
		
		if(effectContain!=null && effect!=null){
			effectContain.transform.parent = transform.parent.transform;
			effect.transform.parent = effectContain.transform;
			iTween.MoveTo(effectContain.gameObject,iTween.Hash("position",new Vector3(-31,-317-type*33),"speed",600,"islocal",true,"easeType",iTween.EaseType.easeInQuad,"onComplete","effectDestroy","oncompletetarget",this.gameObject));
			temp[0] = effectContain;
			temp[1] = effect;
		}
		
		type = 0;
		lblCloudCount.gameObject.SetActive(false);
	}

	GameObject[] temp = new GameObject[2];

	public void effectDestroy(){
		Destroy(temp[0],0.5f);
		Destroy(temp[1],0.5f);
	}


	public void Refresh(int _cloudCount=0, int _type = 0){
		lateMove = false;
		lastcc = cloudCount; 
		cloudCount = _cloudCount;
		type = _type;
		StartCoroutine(SetEffect());
	}
	
	private IEnumerator SetEffect(){
		// Zero after zero just removes the effect, while a drop to zero loads the _boom variant
		// after a 0.4 s wait and hides the label.
		if(cloudCount==0&&lastcc==0){
			Destroy(effect);
			yield break;
		}else if(cloudCount==0 && lastcc!=0){
			effectUrl = "_boom";
			yield return new WaitForSeconds(0.4f);
			lblCloudCount.gameObject.SetActive(false);
		}else if(cloudCount <= 21){
			// There is one asset per band of five, so 7 gives Ceiling(1.4) = 2 and the suffix
			// "02". Counts above 21 set no new suffix and keep the previous one.
			int num = (int)Math.Ceiling(cloudCount/5.0);
			effectUrl = num.ToString("D2");
			if( (int)Math.Ceiling(lastcc/5.0)!=num ){
				StartCoroutine( tweenLblCount( num-1 ) );
			}
			lblCloudCount.gameObject.SetActive(true);
			
		}
		
		if( type == 0 )effectUrl = "GUI_lingQi"+effectUrl;
		else if( type == 1 )effectUrl = "GUI_xianQi"+effectUrl;
		if(effect!=null){
			// Before loading, each cloud waits as many frames as its name index, so cloud03 starts
			// three frames after cloud00.
			for(int i=0;i<int.Parse(name.Substring(5));i++){
				yield return 0;
			}
		}
		
		lblCloudCount.text = cloudCount.ToString();
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(this.type==0?effectUrl:effectUrl, "effects/trainingEffect"), loadEffectComplete, this.type==0?effectUrl:effectUrl);
	}
	
	private IEnumerator tweenLblCount(int index){
		// The label drops 4 units per band and then drifts 0.2 per frame for 20 frames, so index 1
		// ends 12 below the origin.
		lblCloudCount.transform.localPosition = new Vector3(origionPosition.x,origionPosition.y -4*index - 4);
		for(int i=0;i<20;i++){
			yield return 0;
			lblCloudCount.transform.localPosition = new Vector3(origionPosition.x,lblCloudCount.transform.localPosition.y - 0.2f);
		}
	}
	
	private void loadEffectComplete(LoadParam param){
		// With isabsorb set, the old effect lingers 1.2 s to match the container's delay, and
		// otherwise it lingers 0.3 s. A plain drop to zero removes it at once.
		if (cloudCount == 0 && lastcc != 0 && !isabsorb)
		{
			Destroy(effect);
		}
		else
		{
			if (isabsorb)
				Destroy(effect, 1.2f);
			else
				Destroy(effect, 0.3f);
		}
		isabsorb = false;
		Destroy(effectContain,1.2f);
		
		effectContain = UICreate.createGameObject(gameObject,0,0,0);
		effectContain.name = "effectContain"+cloudCount.ToString();
		effectContain.transform.parent = transform;
		effectContain.transform.localPosition = Vector3.zero;
		effect = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
		
		effect.name = "effect";
		effect.transform.parent = transform;
		effect.transform.localScale = Vector3.one;
		effect.transform.localPosition = Vector3.zero;
		
		EffectUitl.resetShader(effect.transform);
		// The lateMove flag set by absorb sends the freshly loaded effect along too, until the
		// next Refresh clears it.
		if(lateMove){
			effectContain.transform.parent = transform.parent.transform;
			effect.transform.parent = effectContain.transform;
			
			iTween.MoveTo(effectContain.gameObject,iTween.Hash("position",new Vector3(63,-313-type*28),"speed",600,"islocal",true,"easeType",iTween.EaseType.easeInQuad));
		
		}
	
	}
	
}
