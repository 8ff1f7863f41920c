/*
 * Runs the main mount illusion window: a level and experience bar, a paged list of illusions, a 3D
 * preview and an equip button. OnStart builds the widgets, registers the mediator and requests
 * data. The reply reaches setData, which fills the bar, splits the illusion list into pages of
 * six, picks a mount to preview, and may open the new-mount popup. Previewing a mount loads its
 * model, and the setEffect load callback frees older resources and models before a coroutine
 * attaches effects one per frame. The static currShowId and currEquipId values decide whether the
 * button equips or releases.
 */
using System;
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;

using UnityEngine;
public class MountIllusionWindow : Window
{
    private UILabel lblMountName;
    private UILabel lblMountInfo;
    private UILabel lblMountLvl;
    private Button btnIllusion;
    private Button btnPageUp;
    private Button btnPageDown;
    groupSprite rightbb;
    /// <summary>
    /// The most recently created model. mountList holds every model created, and cleanMount
    /// destroys all but the newest.
    /// </summary>
    private UIEffect mount;
    private DragList dragList;                   // 列表
    private Proto51400406 data;
    private Dictionary<string, object> config;
    /// <summary>
    /// URLs of the model and effect resources that have been loaded. cleanMountEffect releases them
    /// and empties the list.
    /// </summary>
    private List<string> mountCleanList = new List<string>();
    private List<GameObject> mountList = new List<GameObject>();
    private ProgressBar bar;
    private int pageWidth = 451;//每页的宽度
    /// <summary>
    /// Starts at 10 and is replaced with the real page count by setMountIllusionData.
    /// </summary>
    private int maxPage = 10;
    /// <summary>
    /// The current page index, kept within 0 to maxPage - 1 by pageTurn.
    /// </summary>
    private int page = 0;
    /// <summary>
    /// Ids from the config's "illusionMount" list. The values are boxed, which is why setData
    /// compares them as long.
    /// </summary>
    private List<object> mountIllusionId;
    /// <summary>
    /// Id of the mount whose model is on display. It is set by setMountModel and compared with
    /// currEquipId to choose the button's action.
    /// </summary>
    public static int currShowId;
    /// <summary>
    /// Id of the equipped illusion. It is set from the server data and reset to 0 locally when the
    /// illusion is released.
    /// </summary>
    public static int currEquipId;
    private GameObject showPop;
    protected override void OnStart()
    {
        InitUI();

        // The mediator must be registered before the request is sent, so that the
        // "rGetMounIllusion" reply has a receiver.
        AppFacade.getInstance().RegisterMediator(new MountIllusionMediator(this));
        AppFacade.getInstance().SendNotification("sGetMounIllusion");
	}

    private void InitUI()
    {
        this.setSize(1038, 598);

        GameObject mButtonList = new GameObject();
        ButtonList btnList = mButtonList.AddComponent<ButtonList>();
        mButtonList.name = "ButtonListForPetMount";
        mButtonList.layer = content.layer;
        mButtonList.transform.parent = content.transform;
        btnList.gameObject.transform.localPosition = new Vector3(-140, 30, 0);
        btnList.setType(16, "MountIllusion");

        config = MountEvolutionConfig.getConfig();

        UISprite sprite = UICreate.createUISprite(this.content, "defaultBoard3", 263, -222);
        sprite.SetDimensions(462, 346);

        rightbb = UICreate.creategroupSprite(this.content, "defaultBaseboard7", 735, -256, 466, 414, 1, 2, 32, 25);
       
        UISprite uibg2 = UICreate.createUISprite(this.content, "titleBg6", 263, -75);
        uibg2.SetDimensions(370, 33);
        uibg2.depth = 1;


        lblMountName = UICreate.createLabel(this.content, "", 0, 0, 100, 30, 20);
		lblMountName.pivot = UIWidget.Pivot.Center;
        lblMountName.transform.localPosition = new Vector3(261, -76);
        lblMountName.effectStyle = UILabel.Effect.None;
        lblMountName.depth = 2;
        lblMountName.name = "lblMountName";

        lblMountInfo = UICreate.createLabel(this.content, "", 51, -439, 100, 30, 20);
        lblMountInfo.effectStyle = UILabel.Effect.None;
        lblMountInfo.name = "lblMountInfo";
        lblMountInfo.spacingY = 10;

        BoxCollider collider1 = lblMountInfo.gameObject.AddComponent<BoxCollider>();
        collider1.size = new Vector3(105, 35);
        collider1.center = new Vector3(123, -10);
        collider1.gameObject.AddComponent<HreflLabel>();

        lblMountLvl = UICreate.createLabel(this.content, "", 25, -489, 100, 30, 20);
        lblMountLvl.fontSize = 24;
        lblMountLvl.color = Color.black;
        lblMountLvl.name = "lblMountLvl";
        lblMountLvl.effectStyle = UILabel.Effect.None;
        lblMountLvl.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblMountLvl.SetDimensions(56, 24);
        
        UILabel lblPropertyPlus = UICreate.createColorLabel(this.content, LanUtil.getValue(110757), 52, -517, 100, 30, 20);
		lblPropertyPlus.gradientBottom = new Color32(189, 144, 195, 255);
		lblPropertyPlus.name = "lblPropertyPlus";
        lblPropertyPlus.effectStyle = UILabel.Effect.Outline;
		lblPropertyPlus.effectColor = new Color32(109, 2, 91, 255);
        // The collider lets the label receive clicks. onBtnClick dispatches on the GameObject name
        // "lblPropertyPlus" and opens the property window for the current level.
        collider1 = lblPropertyPlus.gameObject.AddComponent<BoxCollider>();
        collider1.size = new Vector3(100, 30);
        collider1.center = new Vector3(30, 0);
        UIEventListener.Get(collider1.gameObject).onClick = this.onBtnClick;


        UILabel lblExpPlusTips = UICreate.createLabel(this.content, LanUtil.getValue(110758), 270, -517, 100, 30, 20);
	    lblExpPlusTips.effectStyle = UILabel.Effect.None;
	    lblExpPlusTips.color = Color.black;
	    lblExpPlusTips.name = "lblExpPlusTips";

        btnIllusion = UICreate.createButton(this.content, LanUtil.getValue(110751), 439, -432);
		btnIllusion.setSize(105, 58);
        btnIllusion.name = "btnIllusion";
        btnIllusion.onClick = this.onBtnClick;

        btnPageUp = UICreate.createButton(this.content, LanUtil.getValue(110759), 626, -498);
		btnPageUp.setSize(105, 58);
        btnPageUp.name = "btnPageUp";
        btnPageUp.onClick = this.onBtnClick;

        btnPageDown = UICreate.createButton(this.content, LanUtil.getValue(110760), 851, -498);
		btnPageDown.setSize(105, 58);
        btnPageDown.name = "btnPageDown";
        btnPageDown.onClick = this.onBtnClick;

        bar = UICreate.createProgressBar(this.content);
        bar.name = "bar";
        bar.setLocation(110, -486);
        bar.setSize(340, 32);
        bar.setDepth(2);
        bar.showLeftRight = 1;
        bar.styleName = "ProgressBar_upgrade";
        bar.setText("");

        // Each list cell is a full page of six items. The clip width of 451 equals pageWidth, so
        // one page fills the view.
        dragList = new DragList(this.content, new Vector4(-3, 1, 451, 406), DragList.Vertical, "dragList");
        dragList.setCell<MountIllusionListPage>(398, 450, 1, 1, 0, 0);
        dragList.setLocation(737, -260, -1);
        dragList.setBarVisible(false);
        dragList.depth = this.getParentDepth() + 1;
        dragList.isNeedToLoadNextData = true;//是否需要获得新数据
        dragList.pageScrollCallBack = pageAdjust;//设置滚动时的回调

        mountIllusionId = JsonUtil.getMiniObject(config, "illusionMount") as List<object>;
        
        setBtnGray();
    }

    /// <summary>
    /// The page reported by the drag is only logged. The panel springs back to the page held in
    /// page, so only the page buttons change pages.
    /// </summary>
    private void pageAdjust(int pageNow, bool isDiff = true)
    {
        DebugManager.Log("pageNow:" + pageNow);
        pageTurn(page);
    }

    /// <summary>
    /// An out-of-range request shows an alert and is then clamped, and the panel springs to x =
    /// -page * 451. For example, Page Up on page 0 asks for -1, shows alert 110763, and stays on
    /// page 0 at x = 0.
    /// </summary>
    private void pageTurn(int page)
    {
        if (page < 0) OperateAlert.getInstance().show(LanUtil.getValue(110763));
        else if (page > maxPage - 1) OperateAlert.getInstance().show(LanUtil.getValue(110764));

        this.page = Mathf.Clamp(page, 0, this.maxPage - 1);

        SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(-this.page * this.pageWidth, 0, -1), 15);
    }

    private void onBtnClick(GameObject go)
    {
        string name = go.name;
        switch (name)
        {
            case "btnIllusion":
                // When the previewed mount is already equipped, the button releases it and resets
                // the local state at once. Otherwise it asks to equip the previewed mount, and the
                // reply comes back through setButton.
                if(currEquipId == currShowId)
                {
                    AppFacade.getInstance().SendNotification("sRelieveMountIllusion");
                    currEquipId = 0;
                    btnIllusion.setText(LanUtil.getValue(110751));
                }
                else
                {
                    AppFacade.getInstance().SendNotification("sSelectMountIllusion", currShowId);
                }
                break;
            case "btnPageUp":
                page = --this.page;
                pageTurn(page);
                break;
            case "btnPageDown":
                page = ++this.page;
                pageTurn(page);
                break;
            case "lblPropertyPlus":
                MountIllusionProperty.getInstance().showWindow(this.data.curr_lvl);
                break;
        }

        // Refreshed after every click so that the page buttons match the new page.
        setBtnGray();
    }

    private void setBtnGray()
    {
        // Each page button stays enabled only while another page exists in its direction.
        this.btnPageUp.enable = page > 0;
        this.btnPageDown.enable = page < maxPage - 1;
    }

    /// <summary>
    /// The mediator is removed first so that late notifications do not reach the torn-down window.
    /// Model and effect resources are then released, any open new-mount popup is closed, and the
    /// atlas is unloaded.
    /// </summary>
    public override void destroy()
    {
        AppFacade.getInstance().RemoveMediator(MountIllusionMediator.NAME);
        cleanMountEffect();


        if (MountIllusionNewGet.instance != null)
            MountIllusionNewGet.getInstance().destroy();

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mountIllusion", "uiatlas"));
        LoadManager.UnloadUnusedAssets();

        base.destroy();
    }

    private void cleanMountEffect()
    {
        for (int i = 0; i < mountCleanList.Count; i++)
        {
            LoadManager.getInstance().removeResource(mountCleanList[i]);
        }
        mountCleanList.Clear();
    }

    /// <summary>
    /// Reads the experience cap for the current level from the "illusionLevel" list. For example,
    /// curr_lvl 3 uses exp[3], so a level past the end of that list throws.
    /// </summary>
    internal void setData(Proto51400406 data)
    {
        this.data = data;
        lblMountLvl.text = "LV:"+data.curr_lvl;
        currEquipId = data.id;
        

        List<object> exp = JsonUtil.getMiniObject(config, "illusionLevel") as List<object>;
        long maxExp = Convert.ToInt64(exp[data.curr_lvl]);
        bar.setMax(maxExp);
        bar.setValue(data.curr_exp);
        bar.setText(data.curr_exp + "/" + maxExp);

        setMountIllusionData();

        // Previews the equipped mount when id is nonzero. Otherwise it previews the first unlocked
        // entry, and failing that the first entry, which requires illusion_list to be non-empty.
        int showId = data.id;
        if (showId == 0 && mountIllusionId.Contains((long)data.id))
            showId = currEquipId = data.id;
        else if (showId == 0)
        {
            for (int i = 0; i < data.illusion_list.Count; i++)
            {
                if (data.illusion_list[i].unlock)
                {
                    showId = data.illusion_list[i].id;
                    break;
                }
            }
        }

        if (showId == 0) showId = data.illusion_list[0].id;

        setMountModel(showId);

        // A nonzero first_id marks a newly obtained mount, which is shown in the popup.
        if (data.first_id != 0)
            MountIllusionNewGet.getInstance().showWindow(data.first_id);
    }

    /// <summary>
    /// Splits the illusion list into chunks of six, one per drag-list page. For example, 14 entries
    /// give pages of 6, 6 and 2, and maxPage becomes 3.
    /// </summary>
    private void setMountIllusionData()
    {
        List<object> vect = new List<object>();
        List<Proto.ProtoAIllusion> vect1 = new List<Proto.ProtoAIllusion>();
        for (int i = 0; i < data.illusion_list.Count; i++)
        {
            vect1.Add(data.illusion_list[i]);
            if ((i + 1) % 6 == 0)
            {
                vect.Add(vect1);
                vect1 = new List<Proto.ProtoAIllusion>();
            }

        }

        if (vect1.Count > 0) vect.Add(vect1);

        this.dragList.setListData(vect);

        this.maxPage = vect.Count;
    }

    public void setMountModel(int id)
    {
        // Returns early when the current model's GameObject already carries this id as its name,
        // which avoids a reload.
        if (mount != null && mount.name == id.ToString()) return;

        setLabel(id);

        string mountAssetUrl = UrlManager.ModelPath(id.ToString(), "mounts");

        // Set before the load starts, because the setEffect callback reads currShowId to choose
        // the effects.
        currShowId = id;
       
        mount = UICreate.createEffect(content, mountAssetUrl, 0, 0, 0, setEffect);
        // The previous model stays in mountList until setEffect runs for this one. cleanMount then
        // destroys the older ones.
        mountList.Add(mount.gameObject);
        mountCleanList.Add(mountAssetUrl);

        // Uses the config position, shifted by (-75, +36, 0) for this window.
        mount.transform.localPosition = new Vector3(JsonUtil.getInt(config, id + ".posX") - 75, JsonUtil.getInt(config, id + ".posY") + 36, JsonUtil.getInt(config, id + ".posZ"));
        mount.transform.eulerAngles = new Vector3(JsonUtil.getInt(config, id + ".angleX"), JsonUtil.getInt(config, id + ".angleY"), JsonUtil.getInt(config, id + ".angleZ"));
    }

    /// <summary>
    /// Sets the name and the button text (110765 when this id is equipped, 110751 otherwise). It
    /// then finds the matching entry to build the status text, and logs and stops if the id is not
    /// in illusion_list.
    /// </summary>
    private void setLabel(int id)
    {
        lblMountName.text = JsonUtil.getString(config, id+".name");

        if (currEquipId == id)
            btnIllusion.setText(LanUtil.getValue(110765));
        else
            btnIllusion.setText(LanUtil.getValue(110751));

        Proto.ProtoAIllusion t = null;
        for (int i = 0; i < data.illusion_list.Count; i++)
        {
            if (data.illusion_list[i].id==id)
            {
                t = data.illusion_list[i];
                break;
            }
        }

        if (t == null)
        {
            DebugManager.Log("id is not matched");
            return;
        }

        string str_time = "";

        // A locked entry shows 110766. A timed entry (type 1) with 0 seconds left shows 110767. A
        // timed entry with seconds left shows days, hours and minutes; for example, 90061 seconds
        // gives 1 day, 1 hour and 1 minute. An unlocked entry of type 0 gets an empty time line.
        if (!t.unlock)
        {
            str_time = LanUtil.getValue(110766);
        }
        else if (t.last_sec == 0 && t.type == 1 && t.unlock)
        {
            str_time = LanUtil.getValue(110767);
        }
        else if (t.last_sec != 0 && t.type == 1 && t.unlock)
        {
            int day = t.last_sec / 86400;
            int hour = t.last_sec / 3600 % 24;
            int min = t.last_sec / 60 % 60;
            str_time = string.Format(LanUtil.getValue(110752), day, hour, min);
        }

        string str_unlock = LanUtil.getValue(110755)+"[-]";
        // The hint depends on unlock_type. Type 2 adds an underlined NGUI link, and other values
        // keep only the prefix.
        switch (t.unlock_type)
        {
            case 0:
                str_unlock += LanUtil.getValue(110756);
                break;
            case 1:
                str_unlock += LanUtil.getValue(110769);
                break;
            case 2:
                str_unlock = str_unlock + "[u][url=activity_100000044]" + LanUtil.getValue(110770) + "[/url][/u]";
                break;
        }

        // `&&` binds tighter than `||`. The permanent text is therefore used for an unlocked type
        // 0 entry or for any entry with seconds remaining, and the unlock hint is used otherwise.
        string str_permanent = t.unlock && t.type == 0 || t.last_sec != 0 ? LanUtil.getValue(110755) + "[-]" + LanUtil.getValue(110761) : str_unlock;

        lblMountInfo.text = "[000000]" + str_time + "\n" + str_permanent;
    }

    /// <summary>
    /// Runs as the model's creation callback. It calls cleanMountEffect and cleanMount, then starts
    /// the coroutine that attaches effects for currShowId.
    /// </summary>
    private void setEffect()
    {
        cleanMountEffect();

        cleanMount();
      


        List<object> effectList = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currShowId + ".mountPoint") as List<object>;
        StartCoroutine(loadEffect(effectList));

    }

    /// <summary>
    /// Destroys models from the front of the list until only the newest remains.
    /// </summary>
    private void cleanMount()
    {
        while (mountList.Count > 1)
        {
            Destroy(mountList[0]);
            mountList.RemoveAt(0);
        }
        
    }

    /// <summary>
    /// Attaches one effect per frame, waiting for the end of the frame first. It stops if the model
    /// or its content has gone, for example after a newer preview, or if a bone under "root_renwu"
    /// is missing.
    /// </summary>
    private System.Collections.IEnumerator loadEffect(List<object> effectList)
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            yield return new WaitForEndOfFrame();

            List<object> list = effectList[i] as List<object>;
            string name = list[0].ToString();
            string path = UrlManager.ModelPath("GUI_ZQ_" + list[1], "mounts/effects");

            if (mount==null || mount.content == null)
            {
                yield break;
            }
            Transform point = mount.content.transform.Find("root_renwu/" + name);
            if (point == null)
            {
                DebugManager.LogError(list[1] + " effect point is not found");
                yield break;
            }
            AnimatorControl ani = new AnimatorControl(this.mount.content);
            ani.SetAction(0, 1, true);
            UIEffect effect = UICreate.createEffect(point.gameObject, path, 0, 0, 0);
            mountCleanList.Add(path);
            effect.transform.localEulerAngles = Vector3.zero;

        }
    }

    /// <summary>
    /// Handles the equip reply. The button text changes only when the newly equipped id is the one
    /// being previewed.
    /// </summary>
    internal void setButton(int id)
    {
        currEquipId = id;
        if(currEquipId == MountIllusionWindow.currShowId)
        btnIllusion.setText(LanUtil.getValue(110765));
    }

    /// <summary>
    /// Updates the matching list entry in place, then the level and experience bar, the info text
    /// for msg.id, and finally rebuilds the pages from the updated list.
    /// </summary>
    internal void refreshMountIllusionData(Proto80400604 msg)
    {
        for (int i = 0; i < data.illusion_list.Count; i++)
        {
            if (data.illusion_list[i].id == msg.id)
            {
                ProtoAIllusion t = data.illusion_list[i];
                t.last_sec = msg.last_sec;
                t.type = msg.type;
                t.unlock = msg.unlock;
                break;
            }
        }


        data.curr_lvl = msg.curr_lvl;
        lblMountLvl.text = "LV:" + msg.curr_lvl;

        List<object> exp = JsonUtil.getMiniObject(config, "illusionLevel") as List<object>;
        long maxExp = Convert.ToInt64(exp[msg.curr_lvl]);
        bar.setMax(maxExp);
        bar.setValue(msg.curr_exp);
        bar.setText(msg.curr_exp + "/" + maxExp);

        setLabel(msg.id);
        setMountIllusionData();
    }
}
