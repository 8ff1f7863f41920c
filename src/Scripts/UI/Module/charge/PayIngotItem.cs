/*
 * Draws one recharge tier: a background, ingot and currency icons, two digit-image counts and a
 * status label, plus a box collider sized to the background. InitItem must run before SetData.
 * SetData records the PayAmountObject, writes both counts and positions them one frame later based
 * on how many digits the ingot count has. UnloadSubviews cleans the three atlas backgrounds and
 * drops their references.
 */
using System.Collections;
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 每一个充值档的物品详情（显示的是晶元数量和需要的rmb数量）
/// </summary>
public class PayIngotItem : MonoBehaviour
{
	//充值档背景
	private UIAtlasSimpleBg bgSprite;
	
	//晶元图标
	private UIAtlasSimpleBg ingotIcon;
	
	//rmb图标
	private UIAtlasSimpleBg rmbIcon;
	
	//晶元数量
	private NumberImage ingotNum;
	
	//rmb数量
	private NumberImage rmbNum;
	
	//状态描述
	private UILabel descLabel;
	
	public PayAmountObject amountObject;
	
	public int cellIndex = 0;
	
	//是否是绑元充值
	private int bandGoldCount = 0;
	
	public void InitItem ()
	{
		bgSprite = UICreate.createUIAtlasSimpleBg (gameObject, 
		                                           UrlManager.ModuleAtlasPath ("payPage", "pay_amount_bg", "uiatlas"),
		                                           0, 0, 294, 159, 0);
		bgSprite.gameObject.name = "ItemBackground";
		bgSprite.depth = 1;
		bgSprite.MakePixelPerfect ();
		
		ingotIcon = UICreate.createUIAtlasSimpleBg (gameObject, 
		                                            UrlManager.ModuleAtlasPath ("payPage", "pay_big_ingot", "uiatlas"), 
		                                            78, -7, 1, 1, 0);
		ingotIcon.gameObject.name = "IngotIcon";
		ingotIcon.depth = 2;
		ingotIcon.MakePixelPerfect ();
		
		rmbIcon = UICreate.createUIAtlasSimpleBg (gameObject, 
		                                          UrlManager.ModuleAtlasPath ("payPage", "pay_rmb", "uiatlas"), 
		                                          -110, 50, 1, 1, 0);
		rmbIcon.gameObject.name = "RMBIcon";
		rmbIcon.depth = 2;
		rmbIcon.MakePixelPerfect ();
		
		ingotNum = UICreate.create<NumberImage>(gameObject,0,0,0);
		ingotNum.prefix = "pay";
		ingotNum.numWidth = 31;
		ingotNum.setDimensions(42,48);
		
		rmbNum = UICreate.create<NumberImage>(gameObject,0,0,0);
		rmbNum.setLocation(-76, 56, 0);
		rmbNum.prefix = "pay";
		rmbNum.numWidth = 25;
		rmbNum.setDimensions(36,41);
		
		BoxCollider col = gameObject.AddComponent<BoxCollider> ();
		col.size = new Vector3 (bgSprite.width, bgSprite.height, 0);
		bgSprite.autoResizeBoxCollider = true;
		
		descLabel = UICreate.createLabel (gameObject, "label", 0, 0, 100, 30, 20);
		descLabel.gameObject.name = "DescLabel";
		descLabel.text = "";
		descLabel.fontSize = 20;
		descLabel.depth = 2;
		descLabel.pivot = UIWidget.Pivot.Center;
		descLabel.transform.localPosition = new Vector3 (-4, -64, 0);
	}
	
	//根据当前状态，显示描述（首次充值翻倍等）
	public void UpdateUIStyle (int status)
	{
		// This only ever activates the label and never hides it. SetData always passes 0, so
		// visibility depends on the activity-period flag alone.
		if (MainWinUtil.isInServingActivityPeriod && status >= 0) {
			descLabel.gameObject.SetActive (true);
		}
	}
	
	//设置数量显示
	public void SetData (PayAmountObject obj)
	{
		amountObject = obj;
		ingotNum.setNum (obj.ingot, "");
		// Digit length of the ingot value, e.g. 680 gives 3.
		int digit = obj.ingot.ToString().Length;
		StartCoroutine(setIngotPos(digit));
		rmbNum.setNum (obj.rmb, "");
		
		UpdateUIStyle (0);
	}
	
	IEnumerator setIngotPos(int digit)
	{
		// Yielding once moves the placement to the frame after setNum was called.
		yield return 0;
		// Both offsets grow with the ingot's digit count. For 3 digits, ingotNum x = -48 + 42 = -6
		// and rmbNum x = -132 + 75 = -57, so the currency position follows the ingot width too.
		ingotNum.setLocation (-48 + 14 * digit, -10, 0);
		rmbNum.setLocation (-132 + 25 * digit, 49, 0);
	}

	public void UnloadSubviews ()
	{
		if (bgSprite != null) {
			bgSprite.Clean ();
			bgSprite = null;
		}
		if (ingotIcon != null) {
			ingotIcon.Clean ();
			ingotIcon = null;
		}
		if (rmbIcon != null) {
			rmbIcon.Clean ();
			rmbIcon = null;
		}
		descLabel = null;
	}

}
