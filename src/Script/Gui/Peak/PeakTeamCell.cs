/*
 * Draws one member slot of a team panel: a stone base, name and force labels, an applicant count
 * bubble, a "+" for inviting and a 3D model of the player. setData stores the role and, when the
 * role changes, asks for that player's full info; setModel takes such info and builds the model.
 * isEmpty switches between a filled slot and an empty one, and clicking a filled slot opens a
 * player menu, then polls to hide the panel's models while another player's info module is open.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakTeamCell : MonoBehaviour
{
    private ModelPlayer playerModel;
    /// <summary>
    /// Remembers the last isEmpty request so initUI, which may run after it, applies the same
    /// state.
    /// </summary>
    private bool showEmpty = true;
    private UILabel lblTeamName;
    private UILabel lblTeamBattle;
    private UILabel lblTips;
    private UISprite teamIcon;
    private UISprite tipsIcon;
    private UISprite plusIcon;
    private GameObject model;
    public bool isLeader = false;
    /// <summary>
    /// Pending application count for the bubble; it must be set before isEmpty or setData to be
    /// shown.
    /// </summary>
    public int apply_amount = 0;
    public ProtoRoleInfo data;

    void Start()
    {
        initUI();
    }
    private void initUI()
    {
        //创建底板
        UISprite baseboard = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "stone", "uiatlas"), 0, 85, 1, 1);
        //创建战队图标底板
        teamIcon = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team", "uiatlas"), -58, 364, 1, 1);
        //创建申请数提示
        tipsIcon = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "tips", "uiatlas"), 56, 325, 1, 1);
        //创建"+"
        plusIcon = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("peakVS", "+", "uiatlas"), 0, 230, 1, 1);
        //创建提示数
        lblTips = UICreate.createNormalLabel(tipsIcon.gameObject, apply_amount.ToString(), -7, 10, 100, 30, 25);
        plusIcon.gameObject.SetActive(false);
        //创建显示信息
        lblTeamName = UICreate.createNormalLabel(this.gameObject, "", -37, 384, 150, 30, 20);
        lblTeamBattle = UICreate.createNormalLabel(this.gameObject, "", -37, 360, 150, 30, 20);

        UIEventListener pus = UIEventListener.Get(plusIcon.gameObject);
        pus.onClick = plus;
        BoxCollider col = plusIcon.gameObject.AddComponent<BoxCollider>();
        col.size = new Vector3(99, 80, 0);

        UIEventListener msg = UIEventListener.Get(lblTeamBattle.gameObject);
        msg.onClick = onMenu;
        BoxCollider col1 = lblTeamBattle.gameObject.AddComponent<BoxCollider>();
        // The collider is shifted and enlarged to cover the area below the label, so clicks on the
        // slot body open the menu.
        col1.center = new Vector3(21, -121, 0);
        col1.size = new Vector3(143, 283, 0);

        isEmpty(showEmpty);

        // Data given to setData before Start was only stored; this fills the labels.
        if(this.data != null)
            setData(data);
    }

    public void isEmpty(bool b)
    {
        showEmpty = b;
        // Before initUI has run, only the flag is saved.
        if (this.lblTeamName == null) return;
        // True shows a member; false clears the stored role, so the next setData always requests
        // info again.
        if (!b) data = null;
        this.lblTeamName.gameObject.SetActive(b);
        this.lblTeamBattle.gameObject.SetActive(b);
        this.teamIcon.gameObject.SetActive(b);
        // The bubble shows only on an empty slot, for a leader, with at least one application; the
        // plus shows on any empty slot for a leader.
        tipsIcon.gameObject.SetActive(!b && PeakVSData.isLeader && this.apply_amount != 0);
        plusIcon.gameObject.SetActive(!b && PeakVSData.isLeader);
        lblTips.text = apply_amount.ToString();
        
        if (!b && this.model != null)
        {
            GameObject.Destroy(this.model);
        }
    }

    public void setData(ProtoRoleInfo info)
    {
        // Info is requested only when the role changes; the same role_id set twice sends one
        // request.
        if (this.data == null || this.data.role_id != info.role_id)
        {
            // The static fields are set just before the notification and reset right after, since
            // PureMVC runs its handlers inside SendNotification.
            OtherPlayerData.op_Type = 2;
            OtherPlayerData.currentWantLookRoleID = info.role_id;
            AppFacade.getInstance().SendNotification("sGetOtherInfo");
            OtherPlayerData.op_Type = 0;
            OtherPlayerData.currentWantLookRoleID = 0L;
            
            // The old model is removed so setModel builds a fresh one for the new role.
            if (this.model != null)
                GameObject.Destroy(this.model);
        }
        this.data = info;

        // Before initUI the labels do not exist; initUI calls setData again with the stored data.
        if (this.teamIcon == null) return;

        this.teamIcon.gameObject.SetActive(this.isLeader);
        
        lblTips.text = apply_amount.ToString();
        lblTeamName.text = info.role_name;
        lblTeamBattle.text = "战力:" + info.role_force;
    }

    public void setModel(Proto50100156 infoData)
    {
        UsData data = new UsData();
        data.career = infoData.career;
        data.IsUI = true;
        data.srcCid = AnUtil.getUserCId(infoData.career, infoData.sex);
        data.category = "roles";
        data.nickname = "";
        data.hp = 1;
        data.kind = AnKind.USER;

        data.wingId = infoData.top_wing_id;
        data.wingLvl = infoData.top_wing_level;
        data.talismanId = infoData.mw_id;
        // Grade comes from the rank level, e.g. 25 gives 25 / 10 + 1 = 3.
        data.talismanGrade = infoData.mw_rank_lvl / 10 + 1;
        data.allIntensifyLvl = infoData.equip_refine_view_index;
        data.masterpiece = infoData.fairy_act;

        // Only non-zero ids are added as equipment or fashion pieces.
        if (infoData.clothes != 0)
        {
            EquipVO cloth = new EquipVO();
            cloth = cloth.getInstanceEquipVo(cloth, infoData.clothes + "");
            data.equipList.Add(ToolUtil.PART_CLOTH, cloth);
        }
        if (infoData.weapon != 0)
        {
            EquipVO cloth = new EquipVO();
            cloth = cloth.getInstanceEquipVo(cloth, infoData.weapon + "");
            data.equipList.Add(ToolUtil.PART_WEAPON, cloth);
        }
        if (infoData.fashion_clothes != 0)
        {
            EquipVO cloth = new EquipVO();
            cloth = cloth.getInstanceEquipVo(cloth, infoData.fashion_clothes + "");
            data.fashionList.Add(ToolUtil.PART_CLOTH, cloth);
        }
        if (infoData.fashion_weapon != 0)
        {
            EquipVO cloth = new EquipVO();
            cloth = cloth.getInstanceEquipVo(cloth, infoData.fashion_weapon + "");
            data.fashionList.Add(ToolUtil.PART_WEAPON, cloth);
        }

        // The holder object is created once and reused; each call builds a new ModelPlayer on it.
        if (this.model == null) this.model = UICreate.createGameObject(this.gameObject, 0, 0, 0);

        playerModel = new ModelPlayer();
        if (data.career < 3)
            playerModel.init(this.model, new Vector3(0, 120, -200), new Vector3(0, 180, 0), data, null, 1.2f);
        else
            playerModel.init(this.model, new Vector3(0, 120, -200), new Vector3(0, 180, 0), data, null, 1.2f);

        playerModel.updateBody(data);
    }

    private void onMenu(GameObject g)
    {
        // Clicking one's own slot opens no menu.
        if(data.role_id == GlobalVar.player.data.roleId) return;

        MenuListVO vo = new MenuListVO();
        vo.roleID = data.role_id;
        vo.roleName = data.role_name;
        vo.type = 1;
        vo.roleLevel = data.role_level;

        if(PeakVSData.isLeader)
            MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_PEAK_VS_LEAdER, vo);
        else
            MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_PEAK_VS_TEAMER, vo);

        // A slot at x 326 places the menu 120 units right, others 141; both go 161 up and 300
        // toward the camera.
        if(this.transform.localPosition.x == 326)
            MenuPopUpList.getInstance().gameObject.transform.localPosition = this.transform.localPosition + new Vector3(120, 161, -300);
        else
            MenuPopUpList.getInstance().gameObject.transform.localPosition = this.transform.localPosition + new Vector3(141, 161, -300);

        // Polls every half second until this slot becomes inactive.
        this.InvokeRepeating("check", 0.5f, 0.5f);
    }

    private void check()
    {
        // MyTeamPanel is found two parents up; its models stay hidden while the "otherPlayerInfo"
        // module exists.
        if(!this.gameObject.activeInHierarchy)
        {
            this.CancelInvoke();
        }
        else if(ModuleConfig.getInstance().getModule("otherPlayerInfo") != null)
            this.transform.parent.parent.GetComponent<MyTeamPanel>().showModel(false);
        else
            this.transform.parent.parent.GetComponent<MyTeamPanel>().showModel(true);
    }

    public void showModel(bool b)
    {
        if(this.model != null)
            this.model.SetActive(b);
    }

    private void plus(GameObject g)
    {
        if(PeakVSData.isLeader)
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsRequest",0,0));
    }
}
