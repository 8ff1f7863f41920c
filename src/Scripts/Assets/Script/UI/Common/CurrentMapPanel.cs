/*
 * Shows a draggable in-game minimap for one scene, with NPC, monster, exit and player icons, and
 * turns clicks into walk or teleport targets. OnStart builds the widgets and the local player's
 * icon, starts a 0.1 s refreshLocation loop, then calls changeMap for the current scene. changeMap
 * clears the old icons and sets the image URL. resizeMiniMap runs when the image has loaded: it
 * stores the texture size in WorldMapUtil.miniMap, creates the icons, applies the NPC filter and
 * centres the view through move. Clicking an icon opens buttonItem over it. Clicking the map
 * converts the mouse position to world coordinates and passes a BaseVo to WorldMapUtil.move.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 主界面地图
/// </summary>
public class CurrentMapPanel : BasePanel
{
    // 主层
    private Image mapImage;
    // 玩家头像
    private CustomInlayButton playerImage;
    // 同队头像列表
    private List<UIAtlasSimpleBg> otherPlayerImage;
    // 同队名列表
    private List<UILabel> otherPlayerName;
    // 马车资源Map
    private Dictionary<String, FECarMapIcon> carIconDict;
    // 马车开始图标
    private FECarMapIcon FENPCIcon_Begin;
    // 马车结束图标
    private FECarMapIcon FENPCIcon_end;
    // 记录选中地图Id
    private int selectMapId;
    // 地图上图标列表
    private List<CustomInlayButton> mapIconList;
    // 地图路径点列表
    private List<UIAtlasSimpleBg> pointIconList;
    // 路径点名字列表
    private List<UILabel> pointNameList;
    // 路径目的地图片
    private UIAtlasSimpleBg endPointImage;
    // 当前地图资源
    private MapData mapData;
    // 地图点配置
    private Dictionary<String, object> config;
    // 当前小地图中选中的按钮
    private CustomInlayButton currentMapImageIcon;
    // 上一次点击时间
    private int lastClickTime;
    //单个按钮的地图中的传送friendly  walkon
    private SmallMapItem buttonItem;
    // 路径点图资源路径
    private String pointUrl = UrlManager.ModuleAtlasPath("mapicon", "point", "uiatlas");
    private String endPointUrl = UrlManager.ModuleAtlasPath("mapicon", "point", "uiatlas");
    //主地图在当前面板的位置
    private Vector3 mapOffset = new Vector3(286, -285);
    //user角色数据
    private RoleData usData = PlayerData.getInstance().data;

    #region UI组件声明
    //小地图ex 标题背景
    private UISprite titleBg;
    //地图框
    private UISprite frameBg;
    //标题
    private UILabel titleLal;
    //左背景
    private UISprite leftSprite;
    //右上背景
    private UISprite rightTopSprite;
    //右下背景
    private UISprite rightBottomSprite;
    //显示框
    private DragList dragList;
    /// <summary>
    /// All three boxes share the group "worldMapBox". Their GameObject names "npc", "monster" and
    /// "exit" match the names given to the map icons, and onBoxHander filters icons by that match.
    /// </summary>
    private CheckBox npcChk;
    private CheckBox monsterChk;
    private CheckBox sceneChk;
    //地图层
    private GameObject mapLayer;
    //玩家小图层
    private GameObject userLayer;
    //变化面板
    private UIPanel mapClip;

    #endregion
    //视图层深度值
    public int depth;

    /// <summary>
    /// Order matters here. mapImage and userLayer must exist before iconMove, because it reads
    /// originX from mapImage and adds the icon to userLayer. buttonItem and config must be set
    /// before changeMap, which hides buttonItem and reads config for the title.
    /// </summary>
    protected override void OnStart()
    {
        //标题背景
        titleBg = UICreate.createUISprite(gameObject, "titleBg4", 400, 19);
        titleBg.SetDimensions(285, 32);
        titleBg.depth = 1;
        titleBg.name = "TitleBg";
        //标题
        titleLal = UICreate.createLabel(gameObject, "", 353, 18, 100, 30, 20);
        titleLal.fontSize = 24;
        titleLal.depth = 2;
        titleLal.name = "TitleLabel";
        titleLal.effectStyle = UILabel.Effect.Outline;       

        npcChk = UICreate.createCheckBox(gameObject, " NPC", 587, -73);
        npcChk.name = "npc";
        npcChk.groupName = "worldMapBox";
        npcChk.onClick = onBoxHander;
        npcChk.Selected = false;
        npcChk.fontSize = 26;

        monsterChk = UICreate.createCheckBox(gameObject, LanUtil.getValue("105517"), 587, -116);
        monsterChk.name = "monster";
        monsterChk.groupName = "worldMapBox";
        monsterChk.onClick = onBoxHander;
        monsterChk.Selected = false;
        monsterChk.fontSize = 26;

        sceneChk = UICreate.createCheckBox(gameObject, LanUtil.getValue("105518"), 587, -159);
        sceneChk.name = "exit";
        sceneChk.groupName = "worldMapBox";
        sceneChk.onClick = onBoxHander;
        sceneChk.Selected = false;
        sceneChk.fontSize = 26;

        //左背景
        leftSprite = UICreate.createUISprite(gameObject, "defaultBoard3", 282, -284);
        leftSprite.SetDimensions(535, 485);
        leftSprite.depth = 1;
        leftSprite.name = "leftSprite";
        //右上背景
        rightTopSprite = UICreate.createUISprite(gameObject, "defaultBaseboard7", 659, -284);
        rightTopSprite.SetDimensions(203, 485);
        rightTopSprite.depth = 1;
        rightTopSprite.name = "rightTopSprite";
        // 左上角花梢
        UISprite inspire = UICreate.createUISprite(rightTopSprite.gameObject, "flowerDecorate1", 0, 0);
        inspire.SetDimensions(32, 25);
        // Puts the flourish in the top-left corner using integer halves: x = -(203/2) + 32/2 =
        // -101 + 16 = -85, y = 485/2 - 25/2 = 242 - 12 = 230. The (-1,-1) scale flips it to mirror
        // the bottom-right one.
        inspire.transform.localPosition = new Vector2((rightTopSprite.width / 2 * (-1) + inspire.width / 2), (rightTopSprite.height / 2 - inspire.height / 2));
        inspire.transform.localScale = new Vector2(-1, -1);
        inspire.depth = rightTopSprite.depth;
        // 右下角花梢
        inspire = UICreate.createUISprite(rightTopSprite.gameObject, "flowerDecorate1", 0, 0);
        inspire.SetDimensions(32, 25);
        // Mirror position in the bottom-right corner: x = 101 - 16 = 85, y = -242 + 12 = -230,
        // unflipped.
        inspire.transform.localPosition = new Vector2((rightTopSprite.width / 2 - inspire.width / 2), (rightTopSprite.height / 2 * (-1) + inspire.height / 2));
        inspire.depth = rightTopSprite.depth;
        //右下背景
        rightBottomSprite = UICreate.createUISprite(gameObject, "defaultBoard6", 659, -347);
        rightBottomSprite.SetDimensions(191, 318);
        rightBottomSprite.depth = 2;
        rightBottomSprite.name = "rightBottomSprite";

        // Right-hand list of the icons that pass the current checkbox filter, made of MapListCell
        // cells. It is filled only through setDragListData and scrolled back to the top by
        // resetClip.
        dragList = new DragList(gameObject,
            new Vector4(0, -146, 190, 310), DragList.Horizontal, "dragList");
        dragList.setCell<MapListCell>(52, 190, 1, 9);
        dragList.setLocation(658, -204, -1);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.isNeedToLoadNextData = false;
        dragList.depth = PopupUtil.getNewDepth();
        dragList.getTileList.delay = 1;

        //地图层
        mapLayer = UICreate.createGameObject(gameObject, mapOffset.x, mapOffset.y, 0);
        // Soft clipping limits the visible map to a 520x472 window. move() shifts this clip range
        // and the layer position by opposite amounts to pan over the image.
        mapClip = mapLayer.AddComponent<UIPanel>();
        // Reads the public depth field as it stands when OnStart runs, so it must be assigned
        // before the panel starts to have any effect.
        mapClip.depth = depth + 1;
        mapClip.clipping = UIDrawCall.Clipping.SoftClip;
        mapClip.clipRange = new Vector4(0, 0, 520, 472);
        mapImage = UICreate.create<Image>(mapLayer, 0, 0, 0);
        // A tap sets a walk target through onMapClick. A press flips isPress, which Update uses to
        // drag the map.
        mapImage.onClick = onMapClick;
        mapImage.onPress = onPress;

        //玩家小图层
        userLayer = UICreate.createGameObject(mapLayer, 0, 0, 0);
        selectMapId = usData.sceneId;
        // iconMove creates a button named after the roleId, and the next line finds it by that
        // name. Without this call playerImage would be null. The icon stays hidden until
        // resizeMiniMap shows it once the image has loaded.
        iconMove(usData, "player_" + usData.career);
        playerImage = userLayer.transform.Find(usData.roleId.ToString()).GetComponent<CustomInlayButton>();
        playerImage.gameObject.SetActive(false);

        buttonItem = UICreate.create<SmallMapItem>(gameObject, 0, 0, 0);
        // buttonItem gets its own panel at depth + 3, above the map panel at depth + 1, so the
        // popup is drawn over the icons.
        buttonItem.gameObject.AddComponent<UIPanel>().depth = depth + 3;

        InvokeRepeating("refreshLocation", 0.1f, 0.1f);
        config = WorldMapUtil.config;
        // The panel opens on the scene the player is currently in.
        changeMap(int.Parse(MapConfig.currSceneId));
    }

    //勾选框切换，只显示对应类型的图标
    private void onBoxHander(GameObject g)
    {
        // g.name is "npc", "monster" or "exit". Icons in mapIconList with that name are shown and
        // their BaseVo goes into the list; all others are hidden. Icons in userLayer are not in
        // mapIconList and are never filtered.
        List<object> dragData = new List<object>();
        for (int i = 0; i < mapIconList.Count; i++)
        {
            if (mapIconList[i].name == g.name)
            {
                dragData.Add(mapIconList[i].data);
                mapIconList[i].gameObject.SetActive(true);
            }
            else
            {
                mapIconList[i].gameObject.SetActive(false);
            }
        }
        // The popup is closed because its icon may just have been hidden. The list scroll is then
        // reset.
        setDragListData(dragData);
        buttonItem.gameObject.SetActive(false);
        resetClip();
    }

    //清除所有地图图标
    private void clearAllMapIcon()
    {
        // mapIconList is null before the first changeMap. Only the GameObjects are destroyed here;
        // changeMap then swaps in a fresh list.
        if (mapIconList == null)
            return;
        for (int i = 0; i < mapIconList.Count; i++)
        {
            Destroy(mapIconList[i].gameObject);
        }
    }

    //在出口地入口
    public void generateExit()
    {
        // Each exit icon is drawn at the exit's own posX/posY on this map, but its BaseVo targets
        // the destination scene. Example: on map A, an exit with id "B" calls getExit("B"), which
        // looks in config["B"].exits for id "A". If found, the arrival point's coordinates go into
        // backVo; otherwise the exit's own coordinates are used.
        Dictionary<string, object> mapNode = (config[selectMapId.ToString()] as Dictionary<string, object>);
        if (!mapNode.ContainsKey("exits"))
            return;
        List<object> exitObject = JsonUtil.getMiniObject(mapNode, "exits") as List<object>;
        for (int i = 0; i < exitObject.Count; i++)
        {
            Dictionary<string, object> dic = exitObject[i] as Dictionary<string, object>;
            Dictionary<string, object> reverseDic = getExit(dic["id"].ToString()) as Dictionary<string, object>;
            if (reverseDic == null)
                reverseDic = dic;
            String nextId = dic["id"].ToString();
            float globalX = Convert.ToInt32(reverseDic["posX"]);
            float globalY = Convert.ToInt32(reverseDic["posY"]);
            BaseVo backVo = new BaseVo();
            backVo.id = nextId;
            backVo.posX = (int)globalX;
            backVo.posY = (int)globalY;
            backVo.sceneId = Convert.ToInt32(nextId);
            backVo.name = JsonUtil.getString(dic, "name");
            backVo.index = i;
            backVo.isExit = true;
            globalX = Convert.ToInt32(dic["posX"]);
            globalY = Convert.ToInt32(dic["posY"]);
            Vector2 point = WorldMapUtil.getSmallMapPointByWorldPoint(new Vector2(globalX, globalY), new Vector2(originX, originY), selectMapId);
            CustomInlayButton exitTransfer = UICreate.createCustomInlayButton(mapLayer, "exit", "exit", "exit", "", (int)globalX, (int)globalY, onIconClick, "mapicon", true);
            exitTransfer.setDepth(1);
            // Exit icons are lifted 20 units above the converted point, unlike NPC and monster
            // icons.
            exitTransfer.setLocation((int)point.x, (int)point.y + 20, -2);
            exitTransfer.data = backVo;
            mapIconList.Add(exitTransfer);
        }
        resetClip();
    }

    /// <summary>
    /// Returns the entry in map id's exit list that leads back to the selected map. Returns null
    /// when that map has no exits list or no entry matches.
    /// </summary>
    object getExit(string id)
    {
        Dictionary<string, object> mapNode = (config[id] as Dictionary<string, object>);
        List<object> objs = JsonUtil.getMiniObject(mapNode, "exits") as List<object>;
        if (objs == null)
            return null;
        for (int i = 0; i < objs.Count; ++i)
        {
            if (JsonUtil.getString(objs[i], "id") == selectMapId.ToString())
                return objs[i];
        }
        return null;
    }

    //在场景上生成npc
    public void generateNpc()
    {
        // Keys of the "npc" node are source ids. Each is looked up in the "robot" config as
        // "<id>.name" for both the BaseVo name and the caption.
        Dictionary<string, object> mapNode = (config[selectMapId.ToString()] as Dictionary<string, object>);
        if (!mapNode.ContainsKey("npc"))
            return;
        Dictionary<string, object> npc = mapNode["npc"] as Dictionary<string, object>;
        foreach (KeyValuePair<string, object> kp in npc)
        {
            Dictionary<string, object> dic = kp.Value as Dictionary<string, object>;
            string srcId = kp.Key;
            float globalX = Convert.ToInt32(dic["posX"]);
            float globalY = Convert.ToInt32(dic["posY"]);
            BaseVo backVo = new BaseVo();
            backVo.srcId = srcId;
            backVo.posX = (int)globalX;
            backVo.posY = (int)globalY;
            backVo.sceneId = selectMapId;
            backVo.name = JsonUtil.getString((ConfigManager.getInstance().getMiniJson("robot")), srcId + ".name");

            Vector2 point = WorldMapUtil.getSmallMapPointByWorldPoint( new Vector2(
                globalX, 
                globalY),
                new Vector2(originX,originY),
                selectMapId);
            CustomInlayButton exitTransfer = UICreate.createCustomInlayButton(mapLayer, "npc", "npc", "npc", "", 
                (int)globalX,(int)globalY, onIconClick, "mapicon", true);
            exitTransfer.setDepth(1);
            exitTransfer.setLocation((int)point.x, (int)point.y, -2);
            exitTransfer.data = backVo;
            mapIconList.Add(exitTransfer);
            // The caption is hung 16 units below the icon's centre, with its top edge as pivot.
            UILabel lab = UICreate.createLabel(exitTransfer.gameObject, "", 0, 10, 100, 30, 20);
            lab.text = JsonUtil.getString((ConfigManager.getInstance().getMiniJson("robot")), srcId + ".name");
            lab.pivot = UIWidget.Pivot.Top;
            lab.gameObject.transform.localPosition = new Vector3(0, -16, -4);
        }
    }

    /// <summary>
    /// Builds monster icons the same way as generateNpc. The caption adds the level and a localized
    /// suffix: name "X" and lvl "10" give "X(10" + suffix + ")".
    /// </summary>
    public void generateMonster()
    {
        Dictionary<string, object> mapNode = (config[selectMapId.ToString()] as Dictionary<string, object>);
        if (!mapNode.ContainsKey("monster"))
            return;
        Dictionary<string, object> monster = mapNode["monster"] as Dictionary<string, object>;
        foreach (KeyValuePair<string, object> kp in monster)
        {
            Dictionary<string, object> dic = kp.Value as Dictionary<string, object>;
            string srcId = kp.Key;
            float globalX = Convert.ToInt32(dic["posX"]);
            float globalY = Convert.ToInt32(dic["posY"]);
            BaseVo backVo = new BaseVo();
            backVo.srcId = srcId;
            backVo.posX = (int)globalX;
            backVo.posY = (int)globalY;
            backVo.sceneId = selectMapId;
            backVo.name = JsonUtil.getString((ConfigManager.getInstance().getMiniJson("robot")), srcId + ".name");

            Vector2 point = WorldMapUtil.getSmallMapPointByWorldPoint(new Vector2(
                globalX,
                globalY),
                new Vector2(originX, originY),
                selectMapId);
            CustomInlayButton exitTransfer = UICreate.createCustomInlayButton(mapLayer, "monster", "monster", "monster", "",
                (int)globalX, (int)globalY, onIconClick, "mapicon", true);
            exitTransfer.setDepth(1);
            exitTransfer.setLocation((int)point.x, (int)point.y, -2);
            exitTransfer.data = backVo;
            mapIconList.Add(exitTransfer);
            UILabel lab = UICreate.createLabel(exitTransfer.gameObject, "", 0, 10, 100, 30, 20);
            lab.text = JsonUtil.getString((ConfigManager.getInstance().getMiniJson("robot")), srcId + ".name") + "(" +
                JsonUtil.getString((ConfigManager.getInstance().getMiniJson("robot")), srcId + ".lvl") + LanUtil.getValue( 105469 ) + ")";
            lab.pivot = UIWidget.Pivot.Top;
            lab.gameObject.transform.localPosition = new Vector3(0, -16, -4);
        }
        resetClip();
    }

    /// <summary>
    /// Puts the list panel back to its starting scroll: position (1,1), zero clip offset, and a
    /// 190x320 clip window centred at y -146.
    /// </summary>
    private void resetClip()
    {
        dragList.uiPanel.transform.localPosition = Vector2.one;
        dragList.uiPanel.clipOffset = Vector2.zero;
        dragList.uiPanel.clipRange = new Vector4(0, -146, 190, 320);
    }

    /// <summary>
    /// Dragging is enabled only above six entries. Six fit without scrolling, while seven turn on
    /// both the drag panel and drag-if-fit.
    /// </summary>
    private void setDragListData(List<object> dragData)
    {
        dragList.setListData(dragData);
        dragList.uiDPanel.enabled = dragData.Count > 6;
        dragList.SetDragIfFit(dragData.Count > 6);
    }

    //传送功能调用
    private void onTransferBtnClick(GameObject btn)
    {
        // Stores the selected icon's BaseVo as the route end, then decides how to teleport. If the
        // "worldMiniMap" tip flag is absent or false, a non-zero free count teleports at once and
        // decrements it: 3 becomes 2, -1 becomes -2. A count of 0 instead shows a confirm popup
        // whose callback is transferPlayer. A true flag teleports without checking the count.
        if (currentMapImageIcon != null)
        {
            BaseVo data = currentMapImageIcon.data as BaseVo;
            //设置终点为传送点
            WorldMapUtil.endVo = data;

            bool boxStatus = true;
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("worldMiniMap", out boxStatus) || !boxStatus)
            {
                if (VipDataCenter.vipInfo.freeTransferCounts > 0 || VipDataCenter.vipInfo.freeTransferCounts <0)
                {
                    WorldMapUtil.transferPlayer();
                    VipDataCenter.vipInfo.freeTransferCounts--;
                }
                else if (VipDataCenter.vipInfo.freeTransferCounts == 0)
                {
                    string ss = "";
                    ss = string.Format(LanUtil.getValue("105510"), "10");
                    NoMoreTipsWindow.boxShow = true;
                    NoMoreTipsWindow.showPopup("worldMiniMap", ss, WorldMapUtil.transferPlayer, null, LanUtil.getValue(100205), "");
                }
            }
            else
            {
                WorldMapUtil.transferPlayer();
            }
        }
        buttonItem.gameObject.SetActive(false);
    }

    //行走功能调用
    private void walkOnClick(GameObject btn)
    {
        // Walks to the selected icon's BaseVo, which is also stored as the route end.
        if (currentMapImageIcon != null)
        {
            BaseVo data = currentMapImageIcon.data as BaseVo;
            //设置终点为传送点
            WorldMapUtil.endVo = data;
            WorldMapUtil.move(data);
        }
        buttonItem.gameObject.SetActive(false);
    }

    //图标点击处理
    private void onIconClick(GameObject icon)

    {
        // The clicked object must carry a CustomInlayButton holding a BaseVo. The popup is placed
        // at mapLayer's position plus the icon's local position, so it lands over the icon in
        // panel space.
        currentMapImageIcon = icon.GetComponent<CustomInlayButton>();
        BaseVo data = currentMapImageIcon.data as BaseVo;
        buttonItem.InitButton(data,icon.gameObject,true);
        buttonItem.gameObject.SetActive(true);
        buttonItem.transform.localPosition = mapLayer.transform.localPosition + icon.transform.localPosition;
    }

    //只有1级地图可以做寻路，只判断30201
    private bool canPathInFuben()
    {
        // Returns false only while the player is in scene 30201.
        bool flg = true;
        if (30201 == usData.sceneId)
        {
            flg = false;
        }
        return flg;
    }

    //点击地图
    private void onMapClick(GameObject go)
    {
        // Stops hook control and task auto-run and guiding before a manual destination is set.
        HookControl.Instance.Stop();
        TaskPanel.instance.StartAuto = false;
        TaskPanel.instance.Guiding = false;
        //计算鼠标在小地图坐标
        float tmpx = (mapLayer.transform.localPosition.x - mapImage.MainTexture.width / 2 * GlobalVar.scaleRatio);
        float tmpy = (mapLayer.transform.localPosition.y + mapImage.MainTexture.height / 2 * GlobalVar.scaleRatio);
        float x1 = Input.mousePosition.x / GlobalVar.scaleRatio - (Screen.width / 2 / GlobalVar.scaleRatio - 386f) - tmpx;
        float y1 = tmpy + 251f - (Input.mousePosition.y - Screen.height / 2) / GlobalVar.scaleRatio;
        buttonItem.gameObject.SetActive(false);
        //			移动缩放
        x1 = x1 - mapImage.MainTexture.width * GlobalVar.scaleRatio / 2 + mapImage.MainTexture.width / 2;
        y1 = (mapImage.MainTexture.height / 2) - (mapImage.MainTexture.height * GlobalVar.scaleRatio / 2 - y1);

        //是否是同地图
        if (selectMapId != usData.sceneId)
        {
            mapData = new MapData();           
            mapData.mapId = selectMapId;
            LoadManager.getInstance().LoadMpt(UrlManager. GetMptPath("/maps/s" + selectMapId + "/s" + selectMapId + ".mpt"),mptComplete,new Vector2(x1, y1), null, null, 2);
        }
        else
        {
            //路径寻找坐标换算 
            Vector2 returnValue = new Vector2(x1 / RatioX , y1 / RatioY);
            BaseVo data = new BaseVo();
            data.posX = (int)returnValue.x;
            data.posY = (int)returnValue.y;
            data.sceneId = selectMapId;
            WorldMapUtil.endVo = data;
            WorldMapUtil.move(data);
        }

    }

    //获取点的值
    public int getPointValue(int x, int y)
    {
        // gridData is indexed by row y, then column x. The method returns -1 when no grid is
        // loaded or x is past the end of the row.
        if (mapData != null)
        {
            int[] thisRowGridData = mapData.gridData[y];
            if (thisRowGridData != null && thisRowGridData.Length > x)
            {
                return thisRowGridData[x];
            }
        }
        return -1;
    }

    //获取单元格ID
    public Vector2 getCellPoint(double x, double y)
    {
        // Truncates world coordinates to cell indices. With cellWidth 48, x = 100 gives cell 2.
        return new Vector2() { x = (int)(x / mapData.cellWidth), y = (int)(y / mapData.cellHeight) };
    }

    //加载地图资源完成
    private void mptComplete(LoadParam param)
    {
        // mapData was created in onMapClick for the selected scene. A cell value below
        // WALK_MIN_VALUE, including -1 for outside the row, raises an alert and no move is sent.
        mapData.read(param.byteArr, false);
        Vector2 vec = (Vector2)param.customParam;
        //路径寻找坐标换算 
        Vector2 returnValue = new Vector2(vec.x / RatioX, vec.y / RatioY);
        //检查是否因为迷你地图点击计算偏差导致的终点不可达
        Vector2 gridPoint = getCellPoint(returnValue.x, returnValue.y);
        if (getPointValue((int)gridPoint.x, (int)gridPoint.y) < MapNodeType.WALK_MIN_VALUE)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105512"));
            return;
        }
        //将目的地址传入界面协议
        BaseVo data = new BaseVo();
        data.posX = (int)returnValue.x;
        data.posY = (int)returnValue.y;
        data.sceneId = selectMapId;
        WorldMapUtil.endVo = data;
        WorldMapUtil.move(data);
    }

    //刷新玩家位置
    private void refreshLocation()
    {
        // Runs every 0.1 s. It copies the avatar's current point into usData and moves the local
        // icon. When another scene is being viewed, the whole player layer is hidden instead.
        if (selectMapId == usData.sceneId)
        {
            usData.px = (int)GlobalVar.player._currentPoint.x;
            usData.py = (int)GlobalVar.player._currentPoint.y;
            //地图移动
            iconMove(usData, "player");
            userLayer.gameObject.SetActive(true);
        }
        else
        {
            userLayer.gameObject.SetActive(false);
        }
    }

    //获取镖车信息
    private void getDart()
    {
        // Requests cart positions only in scene 10600. dartMove schedules this again after 1 s, so
        // polling continues for as long as position updates arrive.
        if (PlayerData.getInstance().data.sceneId == 10600)
            AppFacade.getInstance().SendNotification( "s_FECarPositionInfo" );
    }

    public void dartMove(UsData vo)
    {
        iconMove(vo, "dart_" + vo.kind);
        Invoke("getDart", 1f);
    }

    public void teamerMove(UsData vo)
    {
        iconMove(vo, "player_" + vo.career);
    }

    /// <summary>
    /// Icons in userLayer are named by roleId. Nothing happens if no icon has that id.
    /// </summary>
    public void removeIcon(long id)
    {
        Transform tr = userLayer.transform.Find(id.ToString());
        if (tr != null)
            Destroy(tr.gameObject);
    }

    /// <summary>
    /// Each icon in userLayer is keyed by roleId. The first call creates it with sprite iconName
    /// and a BaseVo, and adds a nickname caption for anyone but the local player (a reference
    /// comparison with usData). Later calls only move the icon and update posX/posY, so iconName is
    /// ignored then. sceneId comes from the current scene, not selectMapId.
    /// </summary>
    private void iconMove(UsData data, string iconName)
    {
        BaseVo bVo = new BaseVo();
        bVo.posX = data.px;
        bVo.posY = data.py;
        bVo.sceneId = int.Parse(MapConfig.currSceneId);
        //计算现在的点在小地图的位置
        Vector2 point = WorldMapUtil.getSmallMapPointByWorldPoint( new Vector2(data.px, data.py), new Vector2(originX, originY), selectMapId);
        point.y = point.y;
        Transform userIcon = userLayer.transform.Find(data.roleId.ToString());
        if (userIcon == null)
        {
            userIcon = UICreate.createCustomInlayButton(userLayer, data.roleId.ToString(), iconName,
                iconName, "", (int)point.x, (int)point.y, onIconClick, "mapicon", true).transform;
            userIcon.GetComponent<CustomInlayButton>().depth = 1;
            userIcon.GetComponent<CustomInlayButton>().data = bVo;
            if (data != usData)
            {
                UILabel lab = UICreate.createLabel(userIcon.gameObject, data.nickname, 0, 0, 100, 30, 20);
                lab.pivot = UIWidget.Pivot.Top;
                lab.gameObject.transform.localPosition = new Vector3(0, -35, -4);
            }
        }
        else
        {
            userIcon.localPosition = point;
            if (userIcon.GetComponent<CustomInlayButton>() != null)
            {
                (userIcon.GetComponent<CustomInlayButton>().data as BaseVo).posX = bVo.posX;
                (userIcon.GetComponent<CustomInlayButton>().data as BaseVo).posY = bVo.posY;
            }
        }
    }

    //小地图坐标比率
    private float RatioX
    {
        //跑图大X
        get { return WorldMapUtil.miniMap.x / Convert.ToInt32(JsonUtil.getString(config[selectMapId.ToString()], "size.width")); }
    }

    //小地图坐标比率
    private float RatioY
    {
        //跑图大Y
        get { return WorldMapUtil.miniMap.y / Convert.ToInt32(JsonUtil.getString(config[selectMapId.ToString()], "size.height")); }
    }

    //地图用，获取地图原点X值
    private float originX
    {
        // Left edge of the map image: image x minus half the minimap width. With the image at 0
        // and a width of 400, originX is -200. This origin is passed to every world-to-minimap
        // conversion.
        get { return mapImage.transform.localPosition.x - WorldMapUtil.miniMap.x / 2; }
    }

    //地图用，获取地图原点Y值	
    private float originY
    {
        // Top edge, because NGUI y grows upward: image y plus half the height. A height of 300
        // gives originY = 150.
        get { return mapImage.transform.localPosition.y + WorldMapUtil.miniMap.y / 2; }
    }

    //切换地图
    public void changeMap(int sceneId)
    {
        //选中地图赋值
        selectMapId = sceneId;
        //清除所有地图图标
        clearAllMapIcon();
        //小图标清除
        buttonItem.gameObject.SetActive(false);
        //交通图标列表
        mapIconList = new List<CustomInlayButton>();
        //地图资源
        mapImage.Url = "";
        mapImage.w = 1;
        mapImage.h = 1;
        // Builds the image path from the scene's source id rather than from the scene id itself.
        // resizeMiniMap, set as the load callback, does the rest once the texture has arrived.
        int src = MapUtil.getSceneSrc(selectMapId);
        mapImage.Url = UrlManager.GetMapPath("s" + src , "s" + src + "_s.jpg");
        mapImage.onLoadComplete = resizeMiniMap;
        titleLal.text = JsonUtil.getString(config[selectMapId.ToString()], "name");
    }

    //判断尺寸大小，小地图缩放
    public void resizeMiniMap( GameObject obj )
    {
        float ratio = 490f / mapImage.MainTexture.width;
        if ( mapImage.MainTexture.height * ratio > 426f )
            ratio *= 426f / mapImage.MainTexture.height / ratio;
        // RatioX/RatioY, originX/originY and the point conversions all read miniMap, so it must
        // hold the new texture size before any icon is generated.
        WorldMapUtil.miniMap = new Vector2( mapImage.MainTexture.width, mapImage.MainTexture.height );
        playerImage.gameObject.SetActive(true);
        //生成传送点
        generateNpc();
        generateMonster();
        generateExit();
        // Selecting NPC and running the filter hides the monster and exit icons just created, and
        // fills the list with NPC entries.
        npcChk.Selected = true;
        onBoxHander(npcChk.gameObject);
        monsterChk.Selected = false;
        sceneChk.Selected = false;

        // Centres the view on the avatar using its x and z positions. With avatar x = 1000, RatioX
        // = 0.05, scaleRatio = 1 and a clip width of 520, offset.x = -50 + 260 = 210, which move()
        // then clamps to 0.
        offset = GlobalVar.player.avatar.transform.localPosition;
        offset.x = (-offset.x * RatioX) / GlobalVar.scaleRatio + mapClip.clipRange.z / 2;
        offset.y = (offset.z * RatioY) / GlobalVar.scaleRatio - mapClip.clipRange.w / 2;
        move();

        getDart();
    }
    
    /// <summary>
    /// Drag state: isPress follows onPress, offset is the accumulated pan, and last is the mouse
    /// position from the previous frame.
    /// </summary>
    private bool isPress = false;
    private Vector3 offset = Vector3.zero;
    
    private Vector3 last = Vector3.zero;
    /// <summary>
    /// Releasing clears last, so the next drag starts without a jump.
    /// </summary>
    void onPress(GameObject g, bool p)
    {
        isPress = p;
        if (!isPress)
        {
            last = Vector3.zero;
        }
    }

    /// <summary>
    /// Vector3.zero in last marks "no previous position". The first drag frame, or one with no
    /// mouse movement, only records the position. Later frames add the mouse delta to offset and
    /// pan.
    /// </summary>
    void Update()
    {
        if (!isPress)
            return;
        if (last == Vector3.zero || last.Equals(Input.mousePosition))
        {
            last = Input.mousePosition;
            return;
        }
        offset = offset + Input.mousePosition - last;
        last = Input.mousePosition;
        move();
    }

    /// <summary>
    /// Clamps offset.x to [clipWidth - width, 0] and offset.y to [0, height - clipHeight], then
    /// moves the layer and the clip range in opposite directions. Example: width 800, height 600,
    /// clip 520x472, offset.x -100 gives x = 260 - 400 + 100 = -40, a layer x of 40 + 286 = 326 and
    /// a clip x of -40. An image narrower than the clip always ends with offset.x = 0.
    /// </summary>
    void move()
    {
        float width = mapImage.MainTexture.width;
        float height = mapImage.MainTexture.height;
        float x = mapClip.clipRange.z / 2 - width / 2;
        float y = mapClip.clipRange.w / 2 - height / 2;
        offset.x = System.Math.Max(mapClip.clipRange.z - width, offset.x);
        offset.x = System.Math.Min(0, offset.x);
        offset.y = System.Math.Min(height - mapClip.clipRange.w, offset.y);
        offset.y = System.Math.Max(0, offset.y);
        x -= offset.x;
        y += offset.y;
        mapLayer.transform.localPosition = new Vector3(-x, y, 0) + mapOffset;
        mapClip.clipRange = new Vector4(x, -y, mapClip.clipRange.z, mapClip.clipRange.w);
    }

    /// <summary>
    /// After base disposal, unloads the player icon atlas's "_AlphaTex" texture and its main
    /// texture, but only when the atlas is present.
    /// </summary>
    public override void dispose()
    {
        base.dispose();
        if (playerImage != null && playerImage.atlas != null)
        {
            Resources.UnloadAsset(playerImage.atlas.spriteMaterial.GetTexture("_AlphaTex"));
            Resources.UnloadAsset(playerImage.atlas.texture);
        }
    }
}
