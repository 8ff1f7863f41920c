/*
 * Holds the scene value objects used by the map views and the circular button group shown over a
 * chosen map icon. InitButton stores the scene BaseVo and lazily builds a ring image plus walk,
 * transfer and, for non-current scenes, open buttons. Clean disposes them so the next InitButton
 * rebuilds them. Each button acts on the stored BaseVo: walk moves there through WorldMapUtil,
 * open posts rShowAssignMap, and transfer resolves a target position and either teleports or asks
 * for confirmation first, after which the group hides itself.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;


namespace AssemblyCSharp
{
    /// <summary>
    /// A scene entry passed between map lists, icons and WorldMapUtil. A posX and posY of 0,0, or
    /// isExit set to true, makes a transfer fall back to the scene's relive point.
    /// </summary>
    public class BaseVo
    {
        public int posX = 0;
        public int posY = 0;
        public int sceneId = 0;
        public bool isExit = false;
        public int index = 0;
        public String name = "";
        public String id = null;
        public String srcId = null;
    }


public class SceneVo
{
    public int sceneId;
}

public class SmallMapItem :MonoBehaviour
{
    private UIAtlasSimpleBg mapImage;
    private bool iscurrent = false;
    private AssemblyCSharp.CustomInlayButton walkBtn;
    private AssemblyCSharp.CustomInlayButton transferBtn;
    private AssemblyCSharp.CustomInlayButton openBtn;
    private AssemblyCSharp.BaseVo vo;
    /// <summary>
    /// Scene config is taken from WorldMapUtil.config on the first InitButton call and read with
    /// keys such as sceneId + ".relive.posX".
    /// </summary>
    private Dictionary<String, object> config;
    /// <summary>
    /// Holds the destination chosen by onTransferClick so that the deferred popup callback
    /// transferPlayer sends the same target.
    /// </summary>
    private AssemblyCSharp.BaseVo targetVO;
    public SmallMapItem()
    {

    }
    /// <summary>
    /// Disposes and nulls each built widget. InitButton only creates widgets that are null, so this
    /// is what lets the next call rebuild them.
    /// </summary>
    public void Clean()
    {
        if (mapImage != null)
        {
            mapImage.Clean();
            mapImage = null;
        }
        if (walkBtn != null)
        {
            walkBtn.dispose();
            walkBtn = null;
        }
        if (transferBtn != null)
        {
            transferBtn.dispose();
            transferBtn = null;
        }
        if (openBtn != null)
        {
            openBtn.dispose();
            openBtn = null;
        }

    }

    /// <summary>
    /// Every call replaces vo, but buttons that are already built are kept. The walk button's
    /// offset (75,0 for the current scene, 0,75 otherwise) and whether an open button exists
    /// therefore follow the call that first created them.
    /// </summary>
    public void InitButton(BaseVo vo, GameObject gameobject,bool iscurrent=false)
    {
        this.vo = vo;
        this.iscurrent = iscurrent;
        if (mapImage == null)
        {

            mapImage = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("mapicon", "circle_btn", "uiatlas"), 0, 0, 1, 1);
            mapImage.setSize(155, 155);
            mapImage.setDepth(5);
            mapImage.name = vo.sceneId + "Image";

        }
        if (config == null)
        {
            config = WorldMapUtil.config;
        }
        //地图上当前场景小地图特殊处理
        if (iscurrent)
        {
            //跑图按钮
            if (walkBtn == null)
            {
                walkBtn = UICreate.createCustomInlayButton(gameObject, "walkBtn", "circle_bg1", "circle_bg1", "circle_bg2", 100, -50,null, "mapicon");
                walkBtn.onClick = onWalkClick;
                walkBtn.setSize(60, 60);
                walkBtn.setDepth(6);
                walkBtn.setLocation(75, 0);
                UICreate.createLabel(walkBtn.gameObject, LanUtil.getValue(110339), -21, -2, 100, 30).depth = 7;

            }
        }
        else
        {
            //跑图按钮
            if (walkBtn == null)
            {
                walkBtn = UICreate.createCustomInlayButton(gameObject, "walkBtn", "circle_bg1", "circle_bg1", "circle_bg2", 100, -50,null, "mapicon");
                walkBtn.onClick = onWalkClick;
                walkBtn.setSize(60, 60);
                walkBtn.setDepth(6);
                walkBtn.setLocation(0, 75);
                UICreate.createLabel(walkBtn.gameObject, LanUtil.getValue(110339), -21, -2, 100, 30).depth = 7;

            }
            //打开按钮
            if (openBtn == null)
            {
                openBtn = UICreate.createCustomInlayButton(gameObject, "openBtn", "circle_bg1", "circle_bg1", "", 100, -50, null, "mapicon");
                openBtn.onClick = onOpenClick;
                openBtn.setSize(60, 60);
                openBtn.setDepth(6);
                openBtn.setLocation(75, 0);
                UICreate.createLabel(openBtn.gameObject, LanUtil.getValue(110340), -21, -2, 100, 30).depth = 7;

            }
        }
        //传送按钮
        if (transferBtn == null)
        {
            transferBtn = UICreate.createCustomInlayButton(gameObject, "transferBtn", "circle_bg1", "circle_bg1", "circle_bg2", 100, -50, null, "mapicon");
            transferBtn.onClick = onTransferClick;
            transferBtn.setSize(60, 60);
            transferBtn.setDepth(6);
            transferBtn.setLocation(-75, 0);
            UICreate.createLabel(transferBtn.gameObject, LanUtil.getValue(110341), -21, -2, 100, 30).depth = 7;

        }
    }
    private void showBtn(GameObject btn)
    {
        AppFacade.getInstance().SendNotification("setButtonStatus");
    }
    /// <summary>
    /// Hides the buttons without disposing them, and InitButton does not reactivate buttons that
    /// already exist.
    /// </summary>
    public void disableBtn() {
        if (walkBtn != null) {
            walkBtn.gameObject.SetActive(false);

        }
		
		if (transferBtn != null) {
			transferBtn.gameObject.SetActive(false);
		}
		
		if (openBtn != null) {
			openBtn.gameObject.SetActive(false);
		}
    }

    private void onWalkClick(GameObject btn)
    {

        AssemblyCSharp.HookControl.Instance.Stop();
        GameWorld.isMapClick = false;
        WorldMapUtil.move(vo); 
        gameObject.SetActive(false);
        AssemblyCSharp.HookControl.Instance.Stop();
    }

    private void onTransferClick(GameObject btn)
    {
        GameWorld.isMapClick = false;
        targetVO = vo;
        // Example: a vo with sceneId 10100 and posX and posY both 0 becomes a new BaseVo whose
        // position is read from "10100.relive.posX" and "10100.relive.posY" in config. A vo with a
        // real position and isExit false is used as it is.
        if ((vo.posX == 0 && vo.posY == 0) || vo.isExit)
        {
            targetVO = new AssemblyCSharp.BaseVo();
            targetVO.sceneId = vo.sceneId;
            targetVO.posX = Convert.ToInt32(JsonUtil.getString(config, vo.sceneId + ".relive.posX"));
            targetVO.posY = Convert.ToInt32(JsonUtil.getString(config, vo.sceneId + ".relive.posY"));
        }
        bool isFree = false;
        // A missing worldMiniMap entry, or one that is false, means the prompt is still on. In
        // that case vipType 100 to 109 teleports directly through WorldMapUtil, vipType 0 gets the
        // popup whose confirm runs transferPlayer, and any other vipType only hides the group.
        if (!NoMoreTipsWindow.tipsDic2.TryGetValue("worldMiniMap", out isFree) || isFree != true)
        {
            if (PlayerData.getInstance().data.vipType >= 100 && PlayerData.getInstance().data.vipType <= 109)
            {
                WorldMapUtil.endVo = targetVO;
                WorldMapUtil.transferPlayer();
            }
            else if (PlayerData.getInstance().data.vipType == 0)
            {
                string str = "";
                str = string.Format(LanUtil.getValue("105510"), "10");
                NoMoreTipsWindow.boxShow = true;
                NoMoreTipsWindow.showPopup("worldMiniMap", str, transferPlayer, null, LanUtil.getValue(100205), "");
            }
        }
        else
        {
            // The prompt was switched off, so the transfer goes out at once.
            transferPlayer();
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Runs both directly and as the popup's confirm callback, which is why it reads targetVO
    /// rather than vo.
    /// </summary>
    void transferPlayer()
    {
        AssemblyCSharp.HookControl.Instance.Stop();
        AppFacade.getInstance().SendNotification("sTransferToSpecialPosition", targetVO);
        AppFacade.getInstance().SendNotification("closeMiniMap");
    }

    private void onOpenClick(GameObject btn)
    {
        AppFacade.getInstance().SendNotification("rShowAssignMap", vo.sceneId);
        gameObject.SetActive(false);
    }



    public void setLocation(int x, int y, int z = 0)
    {
        gameObject.transform.localPosition = new Vector3(x, y, z);
    }

    public void setData(System.Object data)
    {
    }
}
}
