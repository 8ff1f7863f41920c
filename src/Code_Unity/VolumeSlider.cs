/*
 * Volume control made of a speaker icon, a label, a background bar and five segment images. value
 * runs from 0 to 1 in steps of 0.2, and each step shows one more segment. SetValue(true) advances
 * one step and wraps from full back to 0. At 0 the icon switches to the disabled speaker and the
 * label turns black. depth and the text from SetText must be set before Start, because
 * CreateChildren reads them then. destroy cleans the atlas images and drops the references.
 */
using System.Collections.Generic;
using UnityEngine;

public class VolumeSlider : MonoBehaviour
{
    /// <summary>
    /// Number of segment images; SetValue works in steps of 1/5.
    /// </summary>
    private int Count = 5;
    protected UISprite sprite;

    protected List<UIAtlasImage> volumeFgList;

    private UIAtlasSimpleBg voiceIcon;

    private int index;

    public float value;

    public int depth;

    private UIAtlasSimpleBg volumeBg;

    private string text;

    private UILabel label;

    public void destroy()
    {
        if (sprite != null)
            sprite = null;
        if (volumeFgList != null)
        {
            for (int i = 0; i < volumeFgList.Count; i++)
            {
                volumeFgList[i].Clean();
                volumeFgList[i] = null;
            }
            volumeFgList = null;
        }
        if (voiceIcon != null)
        {
            voiceIcon.Clean();
            voiceIcon = null;
        }
        if (volumeBg != null)
        {
            volumeBg.Clean();
            volumeBg = null;
        }
    }

    void Start()
    {
        CreateChildren();
    }

    private void CreateChildren()
    {
        voiceIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("setting", "speaker", "uiatlas"), -94, 5, 35, 32);
        voiceIcon.setLocation(-94, 5.3f);
        voiceIcon.setDepth(depth);
        voiceIcon.name = "Icon";

        label = UICreate.createLabel(gameObject, text, -50, -3, 100, 30, 20);
        label.pivot = UIWidget.Pivot.Right;
        label.depth = depth;
        label.transform.localPosition = new Vector3(-130, 5, 0);
        label.effectStyle = UILabel.Effect.None;
        label.name = "label";
        label.color = Color.white;

        volumeBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("setting", "volumeBG", "uiatlas"), 20, 4, 164, 24);
        volumeBg.setLocation(20, 4.3f);
        volumeBg.name = "VolumeBg";
        volumeBg.setDepth(depth);
        volumeFgList = new List<UIAtlasImage>();
        for (int i = 0; i < Count; i++)
        {
            UIAtlasImage temp = UICreate.createUIAtlasImage(gameObject, UrlManager.ModuleAtlasPath("setting", "volumeFG", "uiatlas"), -46, 4, 31, 19);
            // The segments sit 32 units apart at x -45, -13, 19, 51 and 83.
            temp.setLocation(-45 + 32 * i, 4.5f);
            temp.name = "VolumeFg" + i;
            // The segments draw one level above the background bar so they appear on top of it.
            temp.setDepth(depth+1);
            temp.setBoxColliderPro(new Vector3(0, 0), new Vector3(0, 0));
            volumeFgList.Add(temp);
        }
        SetValue();
    }

    public void SetValue(bool click = false)
    {
        // Maps value to a segment count and adds one step on a click. For example, value 0.4 gives
        // 2, and a click gives 3, which shows three segments and sets value to 0.6.
        index = (int)(value * 5);
        if (click)
            index++;
        // A click at full volume gives 6, which wraps to 0. Both 0 and the wrap mean muted and
        // disable the icon.
        if (index >= 6 || index == 0)
        {
            index = 0;
            SetIconEnable(false);
        }
        else
            SetIconEnable(true);

        // Snaps value back onto the 0.2 grid, so a value like 0.5 becomes 0.4.
        value = index * 0.2f;
        for (int i = 0; i < volumeFgList.Count; i++)
        {
            if (i < index)
            {
                volumeFgList[i].gameObject.SetActive(true);
            }
            else
            {
                volumeFgList[i].gameObject.SetActive(false);
            }
        }
    }

    public void SetText(string text)
    {
        this.text = text;
    }

    public void SetIconEnable(bool isEnable)
    {
        // Before CreateChildren has run this does nothing. Otherwise it assumes label was built
        // alongside the icon.
        if (voiceIcon != null)
        {
            if (isEnable)
            {
                label.color = Color.white;
                label.effectStyle = UILabel.Effect.None;
                voiceIcon.Url = UrlManager.ModuleAtlasPath("setting", "speaker", "uiatlas");
            }
            else
            {
                label.color = Color.black;
                label.effectStyle = UILabel.Effect.None;
                voiceIcon.Url = UrlManager.ModuleAtlasPath("setting", "disSpeaker", "uiatlas");
            }
        }
    }
}
