/*
 * Shows a popup for a newly obtained illusion mount: its name, name image, 3D model and
 * mount-point effects. getInstance lazily creates a single hosting GameObject. showWindow stores
 * the mount id and calls show. Unity's Start then builds the fixed widgets and calls setdata,
 * which reads that id, so showWindow must run before the first frame. Once the model loads, the
 * setEffect callback attaches effects at named bones. destroy releases the images and the module
 * atlas.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;
public class MountIllusionNewGet : Popup
{
    private int id;

    /// <summary>
    /// Set by getInstance. MountIllusionWindow.destroy checks it so it can close a popup that is
    /// still open.
    /// </summary>
    public static MountIllusionNewGet instance;

    private UIAtlasSimpleBg bg;
    private UIAtlasSimpleBg name;
    private UIEffect mount;
    private List<string> mountCleanList = new List<string>();

    private UILabel lblGet;

    private void Start()
    {
        initUI();

        setdata();

        this.z = -500;
        updateReaderQ(3410);
    }

    private void initUI()
    {
        this.transform.localScale = Vector3.one;
        bg = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("mountIllusion", "show_bg", "uiatlas"), 0, 0, 1, 1, 0);
        lblGet = UICreate.createLabel(this.gameObject, LanUtil.getValue(110768), -76, -128, 100, 30, 20);
        lblGet.effectStyle = UILabel.Effect.None;
        lblGet.name = "lblGet";
        lblGet.depth = 1;
        lblGet.fontSize = 24;
        Button btnOk = UICreate.createButton(this.gameObject, LanUtil.getValue(105702), 0, 0);
        btnOk.setSize(122, 58);
        btnOk.setDepth(1);
        btnOk.setLocation(-5, -185, -10);
        // The OK button is the only control, and it closes the popup through destroy.
        btnOk.onClick = go => this.destroy();
    }

    private void setdata()
    {
        // The caption text set in initUI gets the mount name appended, wrapped in NGUI colour tags
        // that make it green. The name comes from the "<id>.name" key of the evolution config.
        lblGet.text = lblGet.text + "[00ff00]" + JsonUtil.getString(MountEvolutionConfig.getConfig(), id + ".name") + "[-]";
        name = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("mountIllusion", id + "_name", "uiatlas"), 0, 208, 1, 1, 0);
        name.depth = 1;

        setMountModel();
    }



    public void setMountModel()
    {
        GameObject mountRoot = UICreate.createGameObject(this.gameObject, -282, 250);

        string mountAssetUrl = UrlManager.ModelPath(this.id.ToString(), "mounts");

        mount = UICreate.createEffect(mountRoot, mountAssetUrl, 0, 0, 0, setEffect);
        mountCleanList.Add(mountAssetUrl);

        // The offsets are taken from the config per mount and then shifted for this popup. For
        // example, a posX of 10 places the model at x = -56, and a posZ of 0 places it at z = 135.
        mount.transform.localPosition = new Vector3(JsonUtil.getInt(MountEvolutionConfig.getConfig(), this.id + ".posX") - 66, JsonUtil.getInt(MountEvolutionConfig.getConfig(), this.id + ".posY") + 60, JsonUtil.getInt(MountEvolutionConfig.getConfig(), this.id + ".posZ") + 135);
        mount.transform.eulerAngles = new Vector3(JsonUtil.getInt(MountEvolutionConfig.getConfig(), this.id + ".angleX"), JsonUtil.getInt(MountEvolutionConfig.getConfig(), this.id + ".angleY"), JsonUtil.getInt(MountEvolutionConfig.getConfig(), this.id + ".angleZ"));
    }

    /// <summary>
    /// Runs as the model's creation callback. "&lt;id&gt;.mountPoint" holds pairs of the form [bone
    /// name, effect suffix]. Each effect "GUI_ZQ_&lt;suffix&gt;" is attached under
    /// "root_renwu/&lt;bone&gt;". The first bone that is not found logs an error and ends the loop,
    /// so any remaining effects are skipped.
    /// </summary>
    private void setEffect()
    {

        List<object> effectList = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), this.id + ".mountPoint") as List<object>;
        for (int i = 0; i < effectList.Count; i++)
        {
             List<object> list = effectList[i] as List<object>;
            string name = list[0].ToString();
            string path = UrlManager.ModelPath("GUI_ZQ_" + list[1], "mounts/effects");
            Transform  point = this.mount.content.transform.Find("root_renwu/" + name);
            if (point == null)
            {
                DebugManager.LogError(list[1] + " effect point is not found");
                return;
            }
            UIEffect effect = UICreate.createEffect(point.gameObject, path, 0, 0, 0);
            mountCleanList.Add(path);
            effect.transform.localEulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// Both images are released and set to null so that a second call skips them. The atlas is then
    /// dropped and unused assets are unloaded before the base popup is torn down.
    /// </summary>
    public override void destroy()
    {
        if (this.name != null)
        {
            this.name.Clean();
            this.name = null;
        }

        if (this.bg != null)
        {
            this.bg.Clean();
            this.bg = null;
        }

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mountIllusion", "uiatlas"));
        LoadManager.UnloadUnusedAssets();

        base.destroy();
    }
    /// <summary>
    /// Creates the hosting GameObject only once. Later calls return the same component.
    /// </summary>
    public static MountIllusionNewGet getInstance()
    {
        if (instance == null)
        {
            GameObject gameObject = new GameObject();
            instance = gameObject.AddComponent<MountIllusionNewGet>();
            gameObject.name = "MountIllusionNewGet";
        }

        return instance;
    }

    internal void showWindow(int id)
    {
        this.id = id;
        show();
    }
}
