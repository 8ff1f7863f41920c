/*
 * Shows one server entry from JSON data, and on click copies that data into the shared
 * ServerList.selectCell. An instance that has no children only stores its data.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 选服列表的一个服:名字和状态,点击选中该服;也用作ServerList.selectCell(没有界面,只记数据)
/// </summary>
public class ServerLIstCell : ListCell
{
    private UISprite bg0;
    private UILabel lblName;
    private bool isShowBg0 = false;

    //隔行的底
    public bool showBg0
    {
        get { return isShowBg0; }
        set
        {
            isShowBg0 = value;
            // bg0 exists only after createChildren, so a value set earlier is remembered and
            // applied there.
            if (bg0 != null) bg0.gameObject.SetActive(value);
        }
    }

    protected override void createChildren()
    {
        if (gameObject == null) return;
        bg0 = UICreate.createUISprite(gameObject, "server_bg0", 0, 0, null, Loginregister.atlas);
        bg0.SetDimensions(280, 78);
        bg0.gameObject.SetActive(isShowBg0);
        lblName = UICreate.createNormalLabel(gameObject, "", -120, 0, 240, 30, 20);
        BoxCollider box = gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(280, 78, 0);
        UIEventListener.Get(gameObject).onClick = onSelect;
    }

    protected override void setData(object v)
    {
        data = v;
        // Without a label, as for selectCell, the data is only stored.
        if (lblName == null) return;
        gameObject.name = JsonUtil.getString(v, "name") ?? "";
        lblName.text = string.Format("{0}   [ff0000]{1}[-]", JsonUtil.getString(v, "name"), getState());
    }

    /// <summary>
    /// 状态:status -1关闭、0维护、1开放;开放的按在线人数显示爆满/流畅
    /// </summary>
    public string getState()
    {
        int status = JsonUtil.getInt(data, "status");
        if (status == -1) return "关闭";
        if (status == 0) return "维护";
        int maxOnline = JsonUtil.getInt(data, "max_online");
        // A max_online of 0 means no cap is checked; otherwise online 500 with max 500 gives 爆满,
        // and 499 gives 流畅.
        if (maxOnline != 0 && JsonUtil.getInt(data, "online") >= maxOnline) return "爆满";
        return "流畅";
    }

    private void onSelect(GameObject go)
    {
        ServerList.selectCell.setValue(data);
    }
}
