/*
 * Shows a 60x60 clickable icon that cycles through three sprite names and writes the choice into
 * the shared settings. Start creates the list and calls CreateChildren, which builds the sprite,
 * collider, click listener and scale effects. Each click advances spriteIndex, swaps the sprite,
 * stores spriteIndex+1 as gameExpress, calls SettingUtil.rSetting and sends the sEditSetting
 * notification.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class SoundEffect_button:MonoBehaviour
{
	private UISprite spriteBG;
	private UIAtlas atlas;
	public List<string> spriteList;
	
	/// <summary>
	/// Must be 0, 1 or 2 by the time Start runs, since it indexes the three-entry spriteList.
	/// </summary>
	public int spriteIndex;
	void Start ()
	{
		spriteList = new List<string>();		
		CreateChildren();
	}
	private void CreateChildren()
	{
		atlas = MyUISettings.atlas;
		
		spriteList.Add("1_liuchang");
		spriteList.Add("2_pingheng");
		spriteList.Add("3_jingmei");
		
		spriteBG = UICreate.createUISprite(this.gameObject,spriteList[spriteIndex],0,0);
		spriteBG.pivot = UIWidget.Pivot.Center;
		spriteBG.SetDimensions((int)60,(int)60);
		spriteBG.name = "spriteBG";
		spriteBG.transform.localPosition = UnityEngine.Vector3.one;
		
		spriteBG.atlas = atlas;
		
		SetSpriteName(spriteIndex);

		spriteBG.depth = 1;

		
		BoxCollider box = this.gameObject.AddComponent<BoxCollider>();
		box.center = Vector3.zero;
		box.size = new Vector3(60,60);
		// Overrides the zero center set just above, so the 60x60 collider sits on the sprite at
		// its local position of (1,1,1).
		box.center = spriteBG.transform.localPosition;
		this.gameObject.AddComponent<UIEventListener>().onClick = OnAllClick;
		
		UIButtonScale buttonScale = this.gameObject.AddComponent<UIButtonScale>();
		buttonScale.hover = new Vector3(1.1f, 1.1f, 1.1f);
		buttonScale.pressed = Vector3.one;
		
		TweenScale tweenScale = this.gameObject.AddComponent<TweenScale>();
		tweenScale.from = new Vector3(1.1f, 1.1f, 1.1f);
		tweenScale.to = Vector3.one;
	}
	
	private void OnAllClick(GameObject go)
	{
		spriteIndex +=1;
		// Wraps 2 back to 0, so clicks go 0, 1, 2, 0 and the stored gameExpress is 1, 2 or 3.
		if(spriteIndex>2)
			spriteIndex = 0;
		SetSpriteName(spriteIndex);
		SettingData.getInstance().VoData.gameExpress = spriteIndex+1;
		SettingUtil.rSetting();
		AppFacade.getInstance().SendNotification("sEditSetting",SettingData.getInstance().VoData);
	}
	/// <summary>
	/// Usable only after Start, because spriteBG is created there.
	/// </summary>
	public void SetSpriteName(int index)
	{
		spriteBG.spriteName = spriteList[index];
	}
	public void setLocation(float x, float y,float z=0)
	{
		this.gameObject.transform.localPosition = new Vector3(x, y,z);
	}
}
