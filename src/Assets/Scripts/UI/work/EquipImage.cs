/*
 * Adds an enhancement overlay to the ToolImage equipment icon: a yellow "+N" label for enhanced
 * items and, when showEffect allows, a colour-dependent glow for items enhanced to level 8 or
 * higher. SetValue runs the base binding first. It then destroys any earlier effect before
 * deciding what to show, so rebinding never stacks effects. Unload hides the label and destroys
 * the effect. setPackImageDepth keeps the label four layers above baseDepth.
 */
using UnityEngine;
using AssemblyCSharp;

public class EquipImage : ToolImage
{
    //强化特效
    private UIEffect queipEffect;
    //强化等级
    private UILabel qianghuaLvl;
    private string effectUrl;
    private string str = "";

    /// <summary>
    /// Public switch read on every SetValue. EquipListCell turns it off, so list icons show the
    /// level label but never the glow.
    /// </summary>
    public bool showEffect = true;

    protected override void createChildren()
    {
        base.createChildren();
    }

    protected override void SetValue(IToolVO data)
    {
        base.SetValue(data);
        // Everything below casts data to EquipVO, so any non-null value must be an EquipVO.
        if (data == null) return;
        if (queipEffect != null)
        {
            GameObject.Destroy(queipEffect.gameObject);
            queipEffect = null;
        }
        if ((data as EquipVO).intensifyLevel > 0 && (data as EquipVO).packType != 3)
        {
            
            // The label is created once and reused; later values only change its text and
            // visibility.
            if (qianghuaLvl == null)
                qianghuaLvl = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);

            qianghuaLvl.transform.localScale = Vector3.one;
            qianghuaLvl.pivot = UIWidget.Pivot.BottomRight;
            qianghuaLvl.transform.localPosition = new Vector3(30, 13, 0);
            qianghuaLvl.depth = 4 + baseDepth;
            qianghuaLvl.name = "qianghuaLvl";
            qianghuaLvl.gameObject.SetActive(true);
            // NGUI colour markup, so a level of 5 renders as a yellow "+5".
            qianghuaLvl.text = "[FFFF00]+" + (data as EquipVO).intensifyLevel + "[-]";
        }
        else if ((data as EquipVO).intensifyLevel == 0 && (data as EquipVO).packType != 3)
        {
            if (qianghuaLvl != null)
            {
                qianghuaLvl.text = "";
                qianghuaLvl.gameObject.SetActive(false);
            }
        }
        // Needs level 8 or higher and a colour above WHITE. Orange and red share the gold effect.
        if ((data as EquipVO).intensifyLevel >= 8 && (data as EquipVO).color > (int)EquipColor.WHITE && showEffect)
        {
            
            switch ((data as EquipVO).color)
            {
                case (int)EquipColor.BLUE:
                    str = "GUI_qianghua_blue";
                    break;
                case (int)EquipColor.PURPLE:
                    str = "GUI_qianghua_purple";
                    break;
                case (int)EquipColor.ORANGE:
                case (int)EquipColor.RED:
                    str = "GUI_qianghua_gold";
                    break;
            }
            queipEffect =
                UICreate.createEffect(gameObject, UrlManager.ModelPath(str, "effects/equipEffect"), 0, 0, 0);
        }
    }

    public override void setPackImageDepth(int d)
    {
        base.setPackImageDepth(d);
        if (qianghuaLvl != null)
            qianghuaLvl.depth = 4 + baseDepth;
    }

    protected override void Unload()
    {
        base.Unload();
        // The label is hidden rather than destroyed, so the next SetValue can reuse it.
        if (qianghuaLvl != null)
        {
            qianghuaLvl.text = "";
            qianghuaLvl.gameObject.SetActive(false);
        }
        if (queipEffect != null)
        {
            GameObject.Destroy(queipEffect.gameObject);
            queipEffect = null;
        }
    }

    public override void Clean()
    {
        base.Clean();
    }

    protected override void clickEquip()
    {
        base.clickEquip();
    }
}
