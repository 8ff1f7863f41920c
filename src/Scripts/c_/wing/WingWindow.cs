/*
 * Shows the six wing tabs and refreshes them from the static WingVO state when the mediator relays
 * server replies. OnStart registers the mediator and builds the UI. SetData and rLvlUpWing grey
 * out locked tabs and manage the "next wing can be activated" effect. List position i in
 * WingVO.wingInfoList is taken to be the wing on tab i. destroy disposes the panels and
 * unregisters the mediator.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class WingWindow : Window
{
	private UISprite leftBg;
	public TabbedPane wingTab;
	private WingMediator mediator;
	private List<bool> titleGrayList;
	/// <summary>
	/// Static flag set in OnStart. It lets the first SetData jump to the worn wing's tab, and
	/// SetNextCanActiveEffect clears it once the wing list is non-empty.
	/// </summary>
	public static bool isFirst;
	private Dictionary<string, object> nextConfig;
	private GameObject selectEffect;
	/// <summary>
	/// X positions for the effect under each of the six tab titles, indexed by the number of owned
	/// wings.
	/// </summary>
	private float[] titlePos = new float[] { 99f, 232f, 367f, 502f, 635f, 768f };

	protected override void OnStart ()
	{
		titleGrayList = new List<bool> ();
		mediator = new WingMediator (this);
		AppFacade.getInstance ().RegisterMediator (mediator);
		isFirst = true;
		nextConfig = new Dictionary<string, object> ();
		InitUI ();
	}

	private void InitUI ()
	{
		GameObject buttonListObj = new GameObject ("ButtonList");
		ButtonList buttonList = buttonListObj.AddComponent<ButtonList> ();
		buttonListObj.layer = content.layer;
		buttonListObj.transform.parent = content.transform;
		buttonList.gameObject.transform.localPosition = new Vector3 (-146, -54, 0);
		buttonList.setType (9, "wingWindow");
		setSize (1038, 598);
		gameObject.name = "wingWindow";
		wingTab = UICreate.createTabbedPane (gameObject);
		wingTab.setLocation (39, -107);
		wingTab.setSize (937, 431);
		wingTab.setDepth (0);
		wingTab.styleName = "TabbedPane_Special";
		wingTab.haveFlower = 0;
		wingTab.needDispose = false;
		wingTab.appendTab<HuanYaoWingPanel> ();
		wingTab.appendTab<QingLingWingPanel> ();
		wingTab.appendTab<BaiShouWingPanel> ();
		wingTab.appendTab<XuanJiaWingPanel> ();
		wingTab.appendTab<YanMoWingPanel> ();
		wingTab.appendTab<ShengShenWingPanel> ();
		wingTab.setBgVisible (true);
	}

	internal void SetData ()
	{
		// On first display, wing id N selects tab N-1. For example, current wing 3 opens tab 2.
		if (WingVO.currentWingId > 0 && isFirst)
			wingTab.selectedIndex = WingVO.currentWingId - 1;
		int index = wingTab.selectedIndex;
		// An out-of-range selection falls back to the first tab.
		if (index > wingTab.titleList.Count - 1)
			index = 0;
		GameObject panel = wingTab.getPanelByIndex (index);
		// Placeholder for a tab whose wing is not owned yet: level 0, progress 0, and the id that
		// WingConfig gives for this index.
		WingInfo emptyInfo = new WingInfo ();
		emptyInfo.wingLvl = 0;
		emptyInfo.wingProcess = 0;
		emptyInfo.wingId = JsonUtil.getInt (WingConfig.getConfig (), "wingId." + index);
		SetTitleBtnGray ();
		SetNextCanActiveEffect ();
		WingInfo info = WingVO.wingInfoList.Count > index ? WingVO.wingInfoList [index] : emptyInfo;
		switch (index) {
		case 0:
			HuanYaoWingPanel huanYao = panel.GetComponent<HuanYaoWingPanel> ();
			if (huanYao != null)
				huanYao.SetData (info);
			break;
		case 1:
			QingLingWingPanel qingLing = panel.GetComponent<QingLingWingPanel> ();
			if (qingLing != null)
				qingLing.SetData (info);
			break;
		case 2:
			BaiShouWingPanel baiShou = panel.GetComponent<BaiShouWingPanel> ();
			if (baiShou != null)
				baiShou.SetData (info);
			break;
		case 3:
			XuanJiaWingPanel xuanJia = panel.GetComponent<XuanJiaWingPanel> ();
			if (xuanJia != null)
				xuanJia.SetData (info);
			break;
		case 4:
			YanMoWingPanel yanMo = panel.GetComponent<YanMoWingPanel> ();
			if (yanMo != null)
				yanMo.SetData (info);
			break;
		case 5:
			ShengShenWingPanel shengShen = panel.GetComponent<ShengShenWingPanel> ();
			if (shengShen != null)
				shengShen.SetData (info);
			break;
		}
	}

	internal void rLvlUpWing (WingInfo wingInfo)
	{
		// Overwrites the entry at wingId-1. For a new wing, the proxy has already appended it, so
		// that slot exists.
		WingVO.wingInfoList [wingInfo.wingId - 1] = wingInfo;
		int index = wingTab.selectedIndex;
		GameObject panel = wingTab.getPanelByIndex (index);
		SetTitleBtnGray ();
		SetNextCanActiveEffect ();
		switch (index) {
		case 0:
			HuanYaoWingPanel huanYao = panel.GetComponent<HuanYaoWingPanel> ();
			// The visible panel is refreshed only if it shows the upgraded wing, which keeps
			// another tab's panel from getting foreign data.
			if (huanYao != null && huanYao.data.wingId == wingInfo.wingId)
				huanYao.SetData (wingInfo);
			break;
		case 1:
			QingLingWingPanel qingLing = panel.GetComponent<QingLingWingPanel> ();
			if (qingLing != null && qingLing.data.wingId == wingInfo.wingId)
				qingLing.SetData (wingInfo);
			break;
		case 2:
			BaiShouWingPanel baiShou = panel.GetComponent<BaiShouWingPanel> ();
			if (baiShou != null && baiShou.data.wingId == wingInfo.wingId)
				baiShou.SetData (wingInfo);
			break;
		case 3:
			XuanJiaWingPanel xuanJia = panel.GetComponent<XuanJiaWingPanel> ();
			if (xuanJia != null && xuanJia.data.wingId == wingInfo.wingId)
				xuanJia.SetData (wingInfo);
			break;
		case 4:
			YanMoWingPanel yanMo = panel.GetComponent<YanMoWingPanel> ();
			if (yanMo != null && yanMo.data.wingId == wingInfo.wingId)
				yanMo.SetData (wingInfo);
			break;
		case 5:
			ShengShenWingPanel shengShen = panel.GetComponent<ShengShenWingPanel> ();
			if (shengShen != null && shengShen.data.wingId == wingInfo.wingId)
				shengShen.SetData (wingInfo);
			break;
		}
	}

	/// <summary>
	/// A tab is grey when its wing has no list entry or has level 0 or below.
	/// </summary>
	private void SetTitleBtnGray ()
	{
		titleGrayList = new List<bool> ();
		int count = wingTab.titleList.Count;
		for (int i = 0; i < count; i++) {
			if (i <= WingVO.wingInfoList.Count - 1)
				titleGrayList.Add (WingVO.wingInfoList [i].wingLvl <= 0);
			else
				titleGrayList.Add (true);
		}
		wingTab.SetTabBtnGray (titleGrayList);
	}

	internal void rChangeWing ()
	{
		int index = wingTab.selectedIndex;
		GameObject panel = wingTab.getPanelByIndex (index);
		switch (index) {
		case 0:
			HuanYaoWingPanel huanYao = panel.GetComponent<HuanYaoWingPanel> ();
			if (huanYao != null)
				huanYao.rChangeWing ();
			break;
		case 1:
			QingLingWingPanel qingLing = panel.GetComponent<QingLingWingPanel> ();
			if (qingLing != null)
				qingLing.rChangeWing ();
			break;
		case 2:
			BaiShouWingPanel baiShou = panel.GetComponent<BaiShouWingPanel> ();
			if (baiShou != null)
				baiShou.rChangeWing ();
			break;
		case 3:
			XuanJiaWingPanel xuanJia = panel.GetComponent<XuanJiaWingPanel> ();
			if (xuanJia != null)
				xuanJia.rChangeWing ();
			break;
		case 4:
			YanMoWingPanel yanMo = panel.GetComponent<YanMoWingPanel> ();
			if (yanMo != null)
				yanMo.rChangeWing ();
			break;
		case 5:
			ShengShenWingPanel shengShen = panel.GetComponent<ShengShenWingPanel> ();
			if (shengShen != null)
				shengShen.rChangeWing ();
			break;
		}
	}

	/// <summary>
	/// Looks at the last owned wing and at the config entry for the next id. The effect shows when
	/// the last wing's level reaches entry "1" of "active_wing_level", the list has no more entries
	/// than that wing's id, and tabs remain. For example, 2 owned wings with the last at id 2 and
	/// level 10, threshold 10 and 6 tabs, load the effect at titlePos[2] = 367. An empty list
	/// returns early and leaves isFirst set.
	/// </summary>
	private void SetNextCanActiveEffect ()
	{
		int count = WingVO.wingInfoList.Count;
		if (count <= 0)
			return;
		WingInfo lastInfo = WingVO.wingInfoList [count - 1];
		nextConfig = JsonUtil.getMiniObject (WingConfig.getConfig (), (lastInfo.wingId + 1).ToString ()) as Dictionary<string, object>;
		if (nextConfig != null) {
			List<object> activeLevels = JsonUtil.getMiniObject (nextConfig, "active_wing_level") as List<object>;
			if (lastInfo.wingLvl >= JsonUtil.getInt (activeLevels, "1") && count <= lastInfo.wingId && count < wingTab.list.Count) {
				// Loads the effect only if none is shown, so repeated refreshes do not stack
				// copies.
				if (selectEffect == null)
					LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_xianYu_get", "effects"), loadEffectComplete);
			} else {
				DestroySelectEffect ();
			}
		} else {
			DestroySelectEffect ();
		}
		isFirst = false;
	}

	private void loadEffectComplete (LoadParam param)
	{
		// Removes any earlier copy before creating the new one. The x position uses the owned-wing
		// count at the time the load completes.
		DestroySelectEffect ();
		selectEffect = UnityEngine.Object.Instantiate (param.assetbundle.Load ("GUI_xianYu_get", typeof(GameObject))) as GameObject;
		selectEffect.transform.parent = content.transform;
		selectEffect.transform.localScale = Vector3.one;
		selectEffect.name = "selectEffect";
		selectEffect.transform.localPosition = new Vector3 (titlePos [WingVO.wingInfoList.Count], -75, -1);
		EffectUitl.resetShader (selectEffect.transform, false);
		LoadManager.getInstance ().removeResource (param.url);
	}

	private void DestroySelectEffect ()
	{
		if (selectEffect != null) {
			UnityEngine.Object.Destroy (selectEffect);
			selectEffect = null;
		}
	}

	/// <summary>
	/// Returns null when the tab has no panel or the panel lacks the component.
	/// </summary>
	private T GetPanel<T> (int index) where T : Component
	{
		GameObject panel = wingTab.getPanelByIndex (index);
		return panel != null ? panel.GetComponent<T> () : null;
	}

	/// <summary>
	/// Disposes each panel by its fixed tab index, then removes the effect. Unregistering the
	/// mediator stops later server replies from reaching this window.
	/// </summary>
	public override void destroy ()
	{
		base.destroy ();
		HuanYaoWingPanel huanYao = GetPanel<HuanYaoWingPanel> (0);
		if (huanYao != null)
			huanYao.dispose ();
		QingLingWingPanel qingLing = GetPanel<QingLingWingPanel> (1);
		if (qingLing != null)
			qingLing.dispose ();
		BaiShouWingPanel baiShou = GetPanel<BaiShouWingPanel> (2);
		if (baiShou != null)
			baiShou.dispose ();
		XuanJiaWingPanel xuanJia = GetPanel<XuanJiaWingPanel> (3);
		if (xuanJia != null)
			xuanJia.dispose ();
		YanMoWingPanel yanMo = GetPanel<YanMoWingPanel> (4);
		if (yanMo != null)
			yanMo.dispose ();
		ShengShenWingPanel shengShen = GetPanel<ShengShenWingPanel> (5);
		if (shengShen != null)
			shengShen.dispose ();
		DestroySelectEffect ();
		AppFacade.getInstance ().RemoveMediator (mediator.MediatorName);
	}
}
