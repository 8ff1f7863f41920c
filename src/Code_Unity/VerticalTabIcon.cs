/*
 * Controls one tab button of the vertical tabbed pane. setData finds the child objects "bg" and
 * "tabName", styles the label and stores the English title. changeBg switches the background
 * between the selected and normal look. setData must run before changeBg, because tabBg is
 * assigned there.
 */
using UnityEngine;


public class VerticalTabIcon : MonoBehaviour
{

    public UISprite tabBg;

    public UILabel tabName;

    public string thisTitleName;

    public void setData(string titleChineseName, string titleEnglishName)
    {
        // FindChild expects children named "bg" and "tabName", as VerticalTabbedPane.appendTab
        // creates them.
        tabBg = this.transform.FindChild("bg").GetComponent<UISprite>();
        tabBg.pivot = UIWidget.Pivot.Center;

        tabName = this.transform.FindChild("tabName").GetComponent<UILabel>();
        tabName.effectStyle = UILabel.Effect.None;
        tabName.color = Color.black;
        tabName.fontSize = 20;
        tabName.effectDistance = FontConfig.stroke_1;
        tabName.bitmapFont = MyUISettings.font;
        tabName.text = titleChineseName;
        thisTitleName = titleEnglishName;
        // This later assignment replaces the black set above. The final text is light blue with a
        // dark outline.
        tabName.color = new Color32(180, 214, 253, 255);
        tabName.effectStyle = UILabel.Effect.Outline;
        tabName.effectColor = new Color32(51, 38, 60, 255);

    }

    /**图标大小*/
    public void changeTitleIconSize()
    {
    }

    //图标位置
    public void changeTitleIconLocation()
    {
    }

    public void changeBg(bool seleted)
    {
        // The selected background is 140 wide at x 52. The normal one is 108 wide at x 48. Both
        // are 60 high at y -47.
        if (seleted)
        {
            tabBg.spriteName = "buttonListSelected";
            tabBg.SetDimensions(140, 60);
            tabBg.transform.localPosition = new Vector3(52f, -47f);
        }
        else
        {
            tabBg.spriteName = "buttonListNormal";
            tabBg.SetDimensions(108, 60);
            tabBg.transform.localPosition = new Vector3(48f, -47);
        }
    }
    public void noticeShowOrHide(bool isShow, int noticeNum)
    {
    }

    public void obligateShowOrHide(bool isShow, string obligateMsg)
    {
    }
}
