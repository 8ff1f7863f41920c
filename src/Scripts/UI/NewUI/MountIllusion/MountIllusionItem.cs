/*
 * One cell of the illusion list that builds its widgets lazily. The first setData calls init, and
 * later calls only rebind the data, icon, grey state and name. The click handler is attached in
 * init and sends the stored id, so a click uses whatever setData last stored.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 幻化列表的一格:幻化坐骑的图标与名字,未解锁的灰显,点中时查看它(LookMountIllusionInfo)
/// </summary>
public class MountIllusionItem : MonoBehaviour
{
    private UISprite bg;
    private UIAtlasSimpleBg icon;
    private UILabel lblName;
    private ProtoAIllusion data;

    private void init()
    {
        bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", 0, 0);
        bg.SetDimensions(140, 195);
        bg.depth = 1;

        icon = UICreate.createUIAtlasSimpleBg(this.gameObject, "", 0, 15, 120, 120);
        icon.depth = 2;

        lblName = UICreate.createLabel(this.gameObject, "", 0, -75, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, -75);
        lblName.name = "lblName";
        lblName.depth = 3;

        BoxCollider collider = this.gameObject.AddComponent<BoxCollider>();
        collider.size = new Vector3(140, 195);
        UIEventListener.Get(this.gameObject).onClick = onItemClick;
    }

    public void setData(ProtoAIllusion data)
    {
        // bg doubles as the built-once flag. Without this check, each setData would add another
        // BoxCollider and another set of widgets.
        if (bg == null) init();
        this.data = data;
        this.gameObject.SetActive(true);
        icon.Url = UrlManager.ModuleAtlasPath("mountIllusion", data.id + "_icon", "uiatlas");
        // Locked entries (unlock false) turn grey, and unlocked ones clear the grey.
        icon.setGray(!data.unlock);
        lblName.text = JsonUtil.getString(MountEvolutionConfig.getConfig(), data.id + ".name");
    }

    private void onItemClick(GameObject go)
    {
        AppFacade.getInstance().SendNotification("LookMountIllusionInfo", data.id);
    }
}
