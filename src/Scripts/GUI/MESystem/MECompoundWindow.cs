/*
 * Runs the mount-equipment compound window. Five input slots take same-colored items from a
 * draggable bag list, and a sixth centre slot shows the compound result. packMountEquip holds the
 * bag items still free to pick, and compoundIndexList holds the bag indexes placed in the slots.
 * putIn, easyPutIn and putOut move items between the two, and each refreshes the list through
 * setDragListdata. The compound button checks the selection, asks for confirmation on bound or
 * color-6 inputs, and sends "sEquipCompound" with the index list; compoundFinish then animates the
 * result into slot 5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using AssemblyCSharp;

public class MECompoundWindow : Window
{
    private UILabel lblTitle;
    private DragList dragList;
    /// <summary>
    /// Bag mount equipment keyed by bag index, minus whatever sits in the input slots; it is
    /// reloaded from MountEquipUtil whenever the result slot is cleared.
    /// </summary>
    private Hashtable packMountEquip;
    /// <summary>
    /// Kept as a field so compoundFinish can disable it while the effects play and showCompoundItem
    /// can enable it again.
    /// </summary>
    private Button btnEasyPutIn;

    protected override void OnStart()
    {
        // The controls are built before the mediator that calls into this window is registered.
        initUI();
        AppFacade.getInstance().RegisterMediator(new MECompoundMediator(this));
        setSize(1038, 598);
        // Hides the mount window's model while this window is open; destroy shows it again.
        if (MountEquipWindow.instance != null) MountEquipWindow.instance.setModelVissible(false);
    }

    public void initUI()
    {
        UISprite defaultBaseboard2 = UICreate.createUISprite(content, "defaultBaseboard2", 352, -288);
        defaultBaseboard2.SetDimensions(638, 480);

        UISprite defaultBoard1 = UICreate.createUISprite(content, "defaultBoard1", 352, -260);
        defaultBoard1.SetDimensions(617, 398);
        defaultBoard1.depth = 1;

        UISprite flowerDragon1 = UICreate.createUISprite(content, "flowerDragon", 177, -260);
        flowerDragon1.transform.localScale = new Vector3(-1, 1, 1);
        flowerDragon1.depth = 1;
        UISprite flowerDragon2 = UICreate.createUISprite(content, "flowerDragon", 505, -260);
        flowerDragon2.depth = 1;

        UISprite defaultBaseboard3 = UICreate.createUISprite(content, "defaultBaseboard3", 823, -255);
        defaultBaseboard3.SetDimensions(282, 415);

        UISprite titleBg4 = UICreate.createUISprite(content, "titleBg4", 823, -69);
        titleBg4.SetDimensions(280, 38);
        titleBg4.depth = 1;

        btnEasyPutIn = UICreate.createButton(content, LanUtil.getValue(110907), 830, -493, 125, 54, 22);
        btnEasyPutIn.setSize(125,60);
        btnEasyPutIn.name = "btnEasyPutIn";
        btnEasyPutIn.onClick = onbtnClick;
        btnEasyPutIn.gameObject.AddComponent<ButtonAvailableUtil>();


        lblTitle = UICreate.createLabel(content, LanUtil.getValue(110902), 0, 0, 100, 30, 20);
        lblTitle.effectStyle = UILabel.Effect.None;
        lblTitle.depth = 2;
        lblTitle.name = "lblTitle";
        lblTitle.pivot = UIWidget.Pivot.Center;

        lblTitle.effectColor = new Color32((byte)147, (byte)45, (byte)205, (byte)255);
        lblTitle.effectStyle = UILabel.Effect.Outline;

        lblTitle.transform.localPosition = new Vector3(818, -69);

        // Backgrounds added to cleanList have Clean called on them in destroy.
        UIAtlasSimpleBg compoundImageBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("mountEquip", "itemsBg", "uiatlas"), 341, -269, 1, 1);
        compoundImageBg.depth = 2;
        cleanList.Add(compoundImageBg);

        Button btnCompound = UICreate.createButton(content, LanUtil.getValue(110902), 337, -490, 125, 54, 22);
        btnCompound.setSize(125,55);
        btnCompound.name = "btnCompound";
        btnCompound.onClick = onbtnClick;

        UILabel lblRule = UICreate.createLabel(content, LanUtil.getValue(107512), 60, -497, 100, 30, 20);
        lblRule.name = "lblRule";
        // The rule label gets a collider padded by 10 on each axis and centred at half its width,
        // so the text is clickable; a click opens a tips panel.
        BoxCollider lblBox = lblRule.gameObject.AddComponent<BoxCollider>();
        lblBox.size = new Vector3(lblRule.width + 10, lblRule.height + 10);
        lblBox.center = new Vector3(lblRule.width / 2, 0);
        UIEventListener.Get(lblBox.gameObject).onClick = (go) =>
        {
			TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110923),LanUtil.getValue(110554),350,250,20,0,0,true);
        };

        // Creates six EquipImage slots placed by the position table. Indexes 0 to 4 are inputs and
        // 5 is the result slot. Only inputs get a put-in hint label, so lblPutInList index i
        // matches slot i.
        for (int i = 0; i < 6; i++)
        {
            GameObject compoundImageGo = new GameObject();
            compoundImageGo.name = "equipImage" + i;
            compoundImageGo.layer = content.layer;
            compoundImageGo.transform.parent = content.transform;
            EquipImage compoundImage = compoundImageGo.AddComponent<EquipImage>();
            compoundImage.cellType = 
                -1;
            compoundImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            compoundImage.setPackImageDepth(3);
            compoundImage.showItemCount = false;
            compoundImage.ShowSingleGrid = false;
            compoundImage.showBind = false;
            UIAtlasSimpleBg iSwitchUIBg = UICreate.createUIAtlasSimpleBg(compoundImage.gameObject, UrlManager.ModuleAtlasPath("otherToolIcon", "single_grid", "uiatlas"), 0, 0, 1, 1);
            iSwitchUIBg.depth = 3;
            cleanList.Add(iSwitchUIBg);
            compoundImage.setLocation(position[i, 0], position[i, 1], 0);
            compoundImagList.Add(compoundImage);
            if (i < 5)
            {
                UILabel lblPutIn = UICreate.createLabel(compoundImage.gameObject, LanUtil.getValue(110904), -23, 0, 100, 30, 20);
                lblPutIn.effectStyle = UILabel.Effect.None;
                lblPutIn.depth = 4;
                lblPutIn.fontSize = 24;
                lblPutInList.Add(lblPutIn);

            }

        }

        dragList = new DragList(content, new Vector4(80, -130, 286, 358), DragList.Horizontal, "dragList");
        dragList.setCell<MountEquipListItem>(105, 280, 1, 1, 83, 0);
        dragList.setLocation(741, -139, 0);
        dragList.setBarVisible(false);
        dragList.depth = getParentDepth() + 1;

        packMountEquip = MountEquipUtil.getPackMountEquip();
        setDragListdata();
    }

    /// <summary>
    /// Rebuilds the list from packMountEquip sorted by color ascending and, within one color, by
    /// bind descending, then limits the scroll position.
    /// </summary>
    private void setDragListdata()
    {
        List<object> dataArrayTemp = new List<object>();
        List<object> keyList = new ArrayList(packMountEquip.Keys).ToArray().ToList();
        keyList.Sort((former, latter) =>
        {
            EquipVO m1 = packMountEquip[former] as EquipVO;
            EquipVO m2 = packMountEquip[latter] as EquipVO;
            if (m1.color == m2.color) return m2.bind - m1.bind;
            else return m1.color - m2.color;
        });


        foreach (int key in keyList)
        {
            dataArrayTemp.Add(packMountEquip[key]);
        }
        dragList.setListData(dataArrayTemp);
        //重置dragList位置
		int y = 65 + ((dataArrayTemp.Count-4) * 105);
		y =   y < 0 ? 0 : y ;
        if (dragList.myDragScrollList.transform.localPosition.y > y)
            SpringPanel.Begin(dragList.uiDPanel.gameObject, new Vector3(0, y), 15);
    }


    /// <summary>
    /// Both buttons share this handler and are told apart by the GameObject names set in initUI.
    /// </summary>
    private void onbtnClick(GameObject go)
    {
        switch (go.name)
        {
            case "btnCompound":
                // Compounding needs all five input slots filled; otherwise a notice is shown.
                if (compoundIndexList.Count == 5)
                {
                    // Inputs with bind 2 get an extra confirmation; makeSure then continues on the
                    // same path as the direct branch through sureAgain.
                    if (hashBindItem())
                    {
                        MyAlert.cancelEnable = true;
                        MyAlert.align = NGUIText.Alignment.Center;
                        MyAlert.getInstance().showWindow(LanUtil.getValue(110924), makeSure, LanUtil.getValue(110925), null, 0, false, 24, 478, 277);
                    }
                    else
                    {
                        StartCoroutine(sureAgain());
                    }
                }
                else
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(110920));
                }
                break;
            case "btnEasyPutIn":
                easyPutIn();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Looks up the selected indexes in a fresh bag table rather than packMountEquip, because
    /// selected items were removed from packMountEquip. Returns true if any of them has bind 2.
    /// </summary>
    private bool hashBindItem()
    {
        Hashtable bagItems = MountEquipUtil.getPackMountEquip();
        foreach (int index in compoundIndexList)
        {
            EquipVO equip = bagItems[index] as EquipVO;
            if (equip.bind == 2) return true;
        }
        return false;
    }

    private void makeSure()
    {
        MyAlert.getInstance().destroy();
        StartCoroutine(sureAgain());
    }

    /// <summary>
    /// Waits two end-of-frame points, so the next MyAlert opens only after the frame in which
    /// makeSure destroyed the previous one. Color-6 inputs then need one more confirmation before
    /// sending.
    /// </summary>
    private IEnumerator sureAgain()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        if (compoundColor() == 6)
        {
            MyAlert.cancelEnable = true;
            MyAlert.align = NGUIText.Alignment.Center;
            MyAlert.getInstance().showWindow(LanUtil.getValue(110926), sendCompound, LanUtil.getValue(110925), null, 0, true, 24, 478, 277);
        }
        else
            sendCompound();
    }
    /// <summary>
    /// The body is the live compoundIndexList; MountEquipCommand routes this name to
    /// MountEquipProxy.sEquipCompound.
    /// </summary>
    private void sendCompound()
    {
        AppFacade.getInstance().SendNotification("sEquipCompound", compoundIndexList);
    }

    /// <summary>
    /// Takes a bag index. A leftover result in slot 5 is cleared first and the bag table is
    /// reloaded. The item is rejected when five are already in, when the index is not in
    /// packMountEquip, or when its color differs from the items already in; compoundColor is -1
    /// only when empty, hence the Count check. Otherwise it fills the first empty input slot, hides
    /// that slot's hint and takes the item out of the list.
    /// </summary>
    internal void putIn(int index)
    {
        if (compoundImagList[5].Value != null)
        {
            compoundImagList[5].Value = null;
            packMountEquip = MountEquipUtil.getPackMountEquip();
        }
        if (compoundIndexList.Count == 5)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110917));
            return;
        }
        EquipVO equip = packMountEquip[index] as EquipVO;
        if (equip == null) return;
        if (compoundColor() != equip.color && compoundIndexList.Count != 0)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110927));
            return;
        }
        for (int i = 0; i < 5; i++)
        {
            if (compoundImagList[i].Value != null)
            {
                continue;
            }
            else
            {
                compoundImagList[i].Value = equip;
                compoundIndexList.Add(index);
                packMountEquip.Remove(index);
                lblPutInList[i].gameObject.SetActive(false);
                setDragListdata();
                return;
            }
        }

    }

    /// <summary>
    /// Fills all empty input slots in one go. If some items are already in, it collects same-color
    /// items until the total reaches five. If none are in, it tries colors 1 to 6, clearing
    /// candidates between colors, and stops at the first color with five. When no color has five,
    /// indexList ends with the color-6 matches and the check below rejects it.
    /// </summary>
    private void easyPutIn()
    {

        if (compoundImagList[5].Value != null)
        {
            compoundImagList[5].Value = null;
            packMountEquip = MountEquipUtil.getPackMountEquip();
        }
        if (compoundIndexList.Count == 5)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110917));
            return;
        }
        List<int> indexList = new List<int>();
        int index;
        EquipVO equip;
        if (compoundIndexList.Count != 0)
        {
            foreach (int key in packMountEquip.Keys)
            {
                index = key;
                equip = packMountEquip[index] as EquipVO;
                if (equip.color == compoundColor())
                {
                    indexList.Add(equip.index);
                    if (compoundIndexList.Count + indexList.Count == 5)
                    {
                        break;
                    }
                }
            }
        }
        else
        {
            for (int color = 1; color <= 6; color++)
            {
                indexList.Clear();
                foreach (int key in packMountEquip.Keys)
                {
                    index = key;
                    equip = packMountEquip[index] as EquipVO;
                    if (equip.color == color)
                    {
                        indexList.Add(equip.index);
                        if (indexList.Count == 5)
                        {
                            break;
                        }
                    }
                }
                if (indexList.Count == 5)
                {
                    break;
                }
            }
        }
        if (compoundIndexList.Count + indexList.Count < 5)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110918));
            return;
        }
        // Empty slots number 5 minus compoundIndexList.Count, and indexList holds at least that
        // many after the check above, so indexList[0] exists for each empty slot.
        for (int i = 0; i < 5; i++)
        {
            if (compoundImagList[i].Value == null)
            {
                index = indexList[0];
                compoundImagList[i].Value = packMountEquip[index] as EquipVO;
                compoundIndexList.Add(index);
                lblPutInList[i].gameObject.SetActive(false);
                packMountEquip.Remove(index);
                indexList.Remove(indexList[0]);
            }
        }
        setDragListdata();

    }

    /// <summary>
    /// Reverses putIn for one item: it clears the item's input slot, shows the hint again, drops
    /// its bag index from compoundIndexList and returns it to packMountEquip. If vo is the result
    /// item, it only clears slot 5 and reloads the bag table.
    /// </summary>
    internal void putOut(EquipVO vo)
    {
        if (compoundImagList[5].Value == vo)
        {
            compoundImagList[5].Value = null;
            packMountEquip = MountEquipUtil.getPackMountEquip();
        }
        for (int i = 0; i < 5; i++)
        {
            if (compoundImagList[i].Value == vo)
            {
                compoundImagList[i].Value = null;
                compoundIndexList.Remove(vo.index);
                lblPutInList[i].gameObject.SetActive(true);
                packMountEquip.Add(vo.index, vo);
                break;
            }
        }
        setDragListdata();
    }
    private List<UIEffect> effectList = new List<UIEffect>();
    private int compoundItemId;
    /// <summary>
    /// Called with the new item's id once the compound succeeds. It spawns an effect over each
    /// input slot and disables one-click put-in until the result is shown.
    /// </summary>
    internal void compoundFinish(int id)//id 合成成功后的物品id
    {
        compoundItemId = id;
        for (int i = 0; i < 5; i++)
        {
            UIEffect effect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_getSb", "effects/pet"), position[i, 0], position[i, 1]);
            effectList.Add(effect);
        }
        btnEasyPutIn.enable = false;
        StartCoroutine(showCompound());
    }
    /// <summary>
    /// After 0.1 seconds it empties the input slots and the index list, then moves each effect to
    /// the centre slot over 0.5 seconds. Each of the five tweens calls showCompoundItem when it
    /// completes.
    /// </summary>
    private IEnumerator showCompound()
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < 5; i++)
        {
            compoundImagList[i].Value = null;
            lblPutInList[i].gameObject.SetActive(true);
        }
        compoundIndexList.Clear();
        for (int i = 0; i < 5; i++)
        {
            iTween.MoveTo(effectList[i].gameObject, iTween.Hash(
                "position", new Vector3(position[5, 0], position[5, 1]),
                "time", 0.5f, "islocal", true, "easeType", iTween.EaseType.easeInSine,
                "oncomplete", "showCompoundItem", "oncompletetarget", gameObject));
        }

    }
    private void showCompoundItem()
    {
        // Only the first of the five completion callbacks does the work, because it clears
        // effectList and the other four return here.
        if (effectList.Count == 0) return;
        btnEasyPutIn.enable = true;
        // The result is found in the bag by the id saved in compoundFinish and shown in slot 5;
        // the effects are destroyed after 0.2 seconds.
        EquipVO newEquip = PackListUtil.getInstance().getVoInBag(compoundItemId.ToString()) as EquipVO;
        compoundImagList[5].Value = newEquip;
        for (int i = 0; i < 5; i++)
        {
            GameObject.Destroy(effectList[i].gameObject, 0.2f);
        }
        effectList.Clear();
        compoundIndexList.Clear();
    }
    /// <summary>
    /// Returns the color of the first filled slot, scanning input slots before the result slot, or
    /// -1 when all six are empty. Callers that place items clear slot 5 first, so the result item
    /// does not set the color.
    /// </summary>
    private int compoundColor()
    {
        foreach (EquipImage image in compoundImagList)
        {
            if (image.Value != null)
                return (image.Value as EquipVO).color;
        }
        return -1;
    }


    /// <summary>
    /// Local positions of the six slots; row 5 is the centre result slot and also the target the
    /// effects move to.
    /// </summary>
    private int[,] position = 
    {
        {343,-124},
        {186,-217},
        {495,-215},
        {216,-365},
        {465,-367},
        {342,-265}
    };
    /// <summary>
    /// Bag indexes of the items in the input slots, in placement order; at most five.
    /// </summary>
    private List<int> compoundIndexList = new List<int>();
    private List<EquipImage> compoundImagList = new List<EquipImage>();
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    private List<UILabel> lblPutInList = new List<UILabel>();

    /// <summary>
    /// Unregisters the mediator by name, cleans the atlas backgrounds and restores the mount window
    /// model before the base teardown.
    /// </summary>
    public override void destroy()
    {
        AppFacade.getInstance().RemoveMediator("MECompoundMediator");
        for (int i = 0; i < cleanList.Count; i++)
        {
            cleanList[i].Clean();
        }
        if (MountEquipWindow.instance != null) MountEquipWindow.instance.setModelVissible(true);
        cleanList.Clear();
        base.destroy();
    }

}
