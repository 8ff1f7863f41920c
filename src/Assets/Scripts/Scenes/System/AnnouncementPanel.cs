/*
 * Builds the notice panel on the login screen and fills it with text from the center server. Start
 * hides the server list, draws the frame, title and close button, and creates a scroll container.
 * When the container reports completion, onComplete requests notice JSON for the current channel,
 * server sign and program version, and initUI puts its "content" field into a label. onClose
 * restores the server list and destroys the panel, which must be a child of the object that holds
 * "serverListpanel2/gameObject".
 */
using MiniJSON;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class AnnouncementPanel : MonoBehaviour
{
    private ScrollContainer scroll;

    private UILabel lblContent;

    private void Start()
    {
        this.transform.parent.Find("serverListpanel2/gameObject").gameObject.SetActive(false);
        UICreate.createUISprite(this.gameObject, "bg3", 0f, 0f, null, Loginregister.atlas).SetDimensions(0x1ab, 0x22b);
        UICreate.createUISprite(this.gameObject, "bg5", 0f, -20f, null, Loginregister.atlas).SetDimensions(0x189, 0x1dc);
        UISprite uisprite = UICreate.createUISprite(this.gameObject, "announcement_title", 0f, 241f, null, Loginregister.atlas);
        uisprite.SetDimensions(300, 0x23);
        UILabel uilabel = UICreate.createLabel(this.gameObject, "公告", -22, 240, 100, 30, 20);
        uilabel.fontSize = 0x16;
        uilabel.depth = uisprite.depth + 1;
        uilabel.effectColor = FontConfig.purple;
        UICreate.createUISprite(this.gameObject, "back_btn", 200f, 270f, new UIEventListener.VoidDelegate(this.onClose), Loginregister.atlas);
        this.scroll = UICreate.createScrollContainer(this.gameObject);
        this.scroll.setSize(0x189, 460);
        this.scroll.setLocation(-190f, 205f, 0f);
        this.scroll.dragable = true;
        this.scroll.showBar(true);
        this.scroll.setDepth(5);
        this.scroll.onComplete = new UIEventListener.VoidDelegate(this.onComplete);
    }

    private void onComplete(GameObject g)
    {
        LoadManager.getInstance().LoadJson("http://" + ServerConfig.center_server + "/jalsalor/center/api.php?r=notice&channel=" + ServerConfig.channel + "&server=" + ServerConfig.sign + "&version=" + Version.PROGRAM_VERSION, new LoadRequest.DownCompleteDelegate(this.initUI), null, null, null, 2);
    }

    private void initUI(LoadParam param)
    {
        // Expects a JSON object with a "content" key. A missing key throws, and a non-object
        // response leaves the dictionary null.
        Dictionary<string, object> dictionary = Json.Deserialize(param.text) as Dictionary<string, object>;
        this.lblContent = UICreate.createNormalLabel(this.scroll.content.gameObject, "label", 0, 0, 100, 30, 20);
        this.lblContent.width = 380;
        // The width is fixed at 380 and the height grows to fit the text, which drives the scroll
        // check below.
        this.lblContent.overflowMethod = UILabel.Overflow.ResizeHeight;
        this.lblContent.text = dictionary["content"].ToString();
		BoxCollider box = this.scroll.content.GetComponent<BoxCollider>();
		// Dragging is only possible when the text is taller than 450, just inside the 460 scroll
		// height.
		box.enabled = this.lblContent.printedSize.y > 450f;
        this.scroll.setBarLocation(new Vector3(383f, -229f, 0f));
    }
    private void onClose(GameObject g)
    {
        this.transform.parent.Find("serverListpanel2/gameObject").gameObject.SetActive(true);
        Object.Destroy(this.gameObject);
    }
}
