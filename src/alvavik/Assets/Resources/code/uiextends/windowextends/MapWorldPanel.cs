/*
 * Draws the world map panel: a background and one clickable scene icon for each entry in scenes,
 * each icon carrying a BaseVo with its scene id. Clicking an icon highlights it, dims the rest and
 * moves the shared SmallMapItem button group onto it.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Proto;

public class MapWorldPanel : BasePanel
{
    /// <summary>
    /// Each Vector3 packs a scene id in x and the icon's local position in y and z; for example
    /// (10100, 545, -430) puts the icon for scene 10100 at 545, -430.
    /// </summary>
    private List<Vector3> scenes; 
    public SmallMapItem buttonItem;
    private List<UIAtlasSimpleBg> itemList;
    public MapWorldPanel()
    {
        List<Vector3> mapInfos = new List<Vector3>();
        mapInfos.Add(new Vector3(10100, 545f, -430f));
        mapInfos.Add(new Vector3(10200, 604f, -209f));
        mapInfos.Add(new Vector3(10300, 445f, -270f));
        mapInfos.Add(new Vector3(10400, 418f, -150f));
        mapInfos.Add(new Vector3(10500, 314f, -308f));
        mapInfos.Add(new Vector3(10500, 314f, -308f));
        mapInfos.Add(new Vector3(10600, 154f, -135f));
        mapInfos.Add(new Vector3(10700, 115f,-410f));
        scenes = mapInfos;

        itemList = new List<UIAtlasSimpleBg>();

    }

	 protected override void OnStart()
	{
        

        //MapWorldPanel
	    UICreate.createUISprite(gameObject, "defaultBaseboard2", 390, -284).SetDimensions(757,485);
	    // One SmallMapItem is reused for every icon, and onItemClick re-initialises and
	    // repositions it.
	    buttonItem = UICreate.create<SmallMapItem>(gameObject);
        var image = UICreate.create<Image>(gameObject, 390, -284);
        image.enable = false;
        image.Url = UrlManager.GetImagesPath("worldMap/worldmap_bg.png");


        for (int i = 0; i < scenes.Count; i++)
        {
            BaseVo mapInfo = new BaseVo();
            mapInfo.sceneId = (int)scenes[i].x;
            UIAtlasSimpleBg item = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("mapicon", mapInfo.sceneId.ToString(), "uiatlas"), (int)scenes[i].y, (int)scenes[i].z, 1, 1);
            item.data = mapInfo;
            item.setDepth(2);
            item.alpha = 3f / 255f;
            // The collider matches the icon's size so the whole icon receives clicks through
            // UIEventListener.
            item.gameObject.AddComponent<BoxCollider>().size = new Vector3(item.width, item.height, 1);
            item.gameObject.AddComponent<UIEventListener>().onClick = onItemClick;
            item.name = i+"_mapIcon";
            itemList.Add(item);
        }

	    
        
	}

    public void onItemClick(GameObject go)
    {
       // The clicked icon is found by reference comparison against itemList. It goes to full alpha
       // and every other icon goes back to 3/255.
       var mapItem = go.GetComponent<UIAtlasSimpleBg>();
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] == mapItem)
            {
                itemList[i].alpha = 1f;
            }
            else
            {
                itemList[i].alpha = 3f / 255f;
            }
        }
        
        BaseVo mapInfo = mapItem.data as BaseVo;
        // InitButton builds its buttons only when they are missing, so later clicks mostly swap
        // the scene BaseVo and move the existing group.
        buttonItem.InitButton(mapInfo, go.gameObject);
        buttonItem.gameObject.SetActive(true);
        buttonItem.name = mapInfo.sceneId + "button";
        var dic_index = int.Parse(mapItem.name.Substring(0, 1));
        buttonItem.transform.localPosition = go.transform.localPosition;

    }

}
