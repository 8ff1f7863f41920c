/*
 * Builds a head panel for one selected thing: a portrait image, level, name and HP-percent labels,
 * and a PlayerInfoPrefab bar, all children of one content object. The constructor creates the
 * widgets, and refreshData then fills them from a ThingData. refreshData stores that data in
 * _data, which the default portrait click handler reads to open a player menu. setHpData updates
 * only the HP parts. setVisible and showEverything toggle content, which stays hidden when
 * npcInfo's thingId no longer resolves to a thing.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
public class NpcHeadPanel  {

	/***头顶信息状态集合****/
	private int px, py, pz;

    public GameObject content;
    private Image headImage;
    private UILabel lvLabel;
    private UILabel nameLabel;
    private UILabel bloodLabel;
	private PlayerInfoPrefab npcInfo;

	ThingData _data = null;
    public NpcHeadPanel(GameObject parent,UIEventListener.VoidDelegate onImageClick=null){

		content = UICreate.createGameObject(parent);
		content.name = "npcHeadPanel";
		content.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);


		if (npcInfo == null) {
			npcInfo = UICreate.create<PlayerInfoPrefab>(content);
			npcInfo.gameObject.name="npcInfo";
			npcInfo.transform.localPosition = new Vector3( 77.5f, -57.5f , 0.2f);
			npcInfo.SetMaxWidth(83, 60);
		}

		if(headImage == null){
			headImage = UICreate.createImage(content,"",32,-57,67,67);
			headImage.setLocation (32, -57, 0);
			headImage.setDepth(0);
			// A caller-supplied handler replaces the default menu behaviour entirely.
			headImage.onClick =onImageClick !=null? onImageClick : this.onHeadImageClick;
			headImage.enable = true;
        }
		if(lvLabel == null){
            lvLabel = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
			lvLabel.depth = NGUITools.CalculateNextDepth(content);
            lvLabel.name = "lvLabel";
            lvLabel.fontSize = 18;
            lvLabel.pivot = UIWidget.Pivot.Left;
            lvLabel.transform.localPosition = new Vector3(65,-40,-1);
            lvLabel.text = "";
        }
		if(nameLabel == null){
            nameLabel = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
			nameLabel.depth = NGUITools.CalculateNextDepth(content);
			nameLabel.name = "nameLabel";
            nameLabel.fontSize = 18;
            nameLabel.transform.localPosition = new Vector3(90, -40, -1);
            nameLabel.text = "";
        }
		if(bloodLabel == null){
            bloodLabel = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
			bloodLabel.depth = NGUITools.CalculateNextDepth(content);
            bloodLabel.name = "bloodLabel";
            bloodLabel.fontSize = 16;
            bloodLabel.transform.localPosition = new Vector3(82, -60, -1);
            bloodLabel.text = "";
        }

		// A null argument hits the guard in refreshData and returns at once, so the labels stay
		// empty until a caller passes real data.
		refreshData (null);
	}

	void onHeadImageClick(GameObject go)
	{
		// Only USER things open a menu, and not while FuBenUtil reports either of the two instance
		// states checked here.
		if(_data.kind==AnKind.USER){
			if(!FuBenUtil.isTowardsWelkin()&&!FuBenUtil.isNewBieFuBen(0))
			{
				MenuListVO menu = new MenuListVO();
				menu.roleID = _data.roleId;
				menu.roleName = _data.nickname;
                menu.roleLevel = (_data as AnData).lvl;
                // The peak modes use menu type 1, a different window kind and a position 71 units
                // lower than the default menu.
                if (FuBenUtil.isPeakPromot() || FuBenUtil.isPeakEliminate())
                {
                    menu.type = 1;
                    MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_PEAK_VS_DEFAULT, menu);
                    MenuPopUpList.getInstance().gameObject.transform.localPosition = new Vector3(-136f, 105, 0);
                }
                else
                {
                    MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_DEFAULT, menu);
                    MenuPopUpList.getInstance().gameObject.transform.localPosition = new Vector3(-136f, 176, 0);
                }
            }
		}
	}

    public void refreshData(ThingData data)
    {
        // Rejected data leaves the previous _data and label texts unchanged.
        if (data == null || data.nickname == null || data is ScData)
            return;
		_data = data;
		if (_data is UsData)
		{
			// The portrait path is built from career, so career 3 gives "icon/headIcon/u3_s.png".
			headImage.Url=(UrlManager.GetImagesPath ("icon/headIcon/u"+(data as UsData).career+"_s.png"));
			lvLabel.text =data !=null ? PlayerInfoUtil.ChangeLvl((_data as UsData).lvl):"";
		}
		else
		{
			// Non-user things without headSrc return here, before the name and HP are updated.
			if(data.headSrc == null)  return;
			headImage.Url = UrlManager.GetImagesPath("icon/headIcon/" + data.headSrc + ".png");
        }
        nameLabel.text = LanUtil.StringProfile("[", data.nickname, "]");
        if (data is AnData)
        {
            lvLabel.text = PlayerInfoUtil.ChangeLvl((_data as AnData).lvl);
            // The name starts 2 units after the level label's measured width, so it follows the
            // level text however long that text is.
            nameLabel.transform.localPosition = new Vector3(65 + lvLabel.localSize.x + 2f, -40);
            // Integer truncation, then a clamp to 1..100: hp 37 of maxHp 200 gives 18.5, then 18.
            // Any live thing shows at least 1%, while hp 0 is shown as "0" below.
            int mubPercent = (int)(((float)(data as AnData).hp / (float)(data as AnData).maxHp) * 100);
            mubPercent = mubPercent < 1 ? 1 : mubPercent;
			mubPercent = mubPercent>100?100:mubPercent;
            bloodLabel.text = ((data as AnData).hp ==0 ? "0" : mubPercent.ToString()) + "%";
            npcInfo.setValue((data as AnData).hp, (data as AnData).maxHp);
            // Energy is always drawn full here.
            npcInfo.SetEnergy(100, 100);
			// The bar is force-refreshed only when it switches to a different thing.
			if (npcInfo.thingId != data.roleId) {
				npcInfo.thingId = data.roleId;
				npcInfo.forceUpdate ();
			}
		}
    }
    /***血条的坐标****/

	public void setLocation(int x, int y, int z = 0)
	{
		px = x;
		py = y;
		pz = z;
		content.gameObject.transform.localPosition=new Vector3(x,y,z);
	}
    public void setVisible(bool isVisible)
    {
		// Even when isVisible is true, the panel is hidden if ThingUtil cannot find the thing with
		// npcInfo's id.
		if (content)
			content.gameObject.SetActive (isVisible && ThingUtil.getThingById(npcInfo.thingId)!=null);
    }
	public void setHpData(AnData data)
	{
		// This matches the refreshData calculation but has no hp-0 case, so hp 0 shows as 1%.
		int mubPercent = (int)(((float)data.hp / (float)data.maxHp) * 100);
		mubPercent = mubPercent < 1 ? 1 : mubPercent;
		mubPercent = mubPercent > 100 ? 100 : mubPercent;
		bloodLabel.text = mubPercent.ToString() + "%";
		npcInfo.setValue(data.hp, data.maxHp);
	}

    /// <summary>
    /// 统一是否显示 NPCHeadPanel
    /// </summary>
    /// <param name="isShow"></param>
    public void showEverything(bool isShow)
    {   // 夺宝奇兵传送仪式动画特殊处理
        // Visibility is left unchanged in this scene.
        if (MapConfig.currSceneId == "60400")
            return;
        // When showing inside an area, nothing happens; hiding still goes through setVisible.
        if (FuBenUtil.isInArea && isShow)
        {
        }
        else setVisible(isShow);
    }
}
}
