/*
 * Shows alert images keyed by id that fade out, with at most one per id alive at a time. show
 * creates one under the bottom-middle anchor at posY and registers it in the static dictionary. A
 * frame timer then lowers its alpha by 0.05 every 6 until it reaches 0, and destroy frees the
 * texture and image and unregisters the id. Showing "duaduan" also removes any "shifang" alert.
 */
using UnityEngine;
using System.Collections.Generic;

/**
窗口跳动警示图片
 * **/
public class ImageAlert
{
    private string name;
    private Image img;

    private float alpha;
    private static Dictionary<string, ImageAlert> dic = new Dictionary<string, ImageAlert>();
    public bool isShow = false;//是否显示
    public int y;//与父原点Y偏差值

    public void create(string id, int posY = 150)
    {
        isShow = true;
        name = id;
        y = posY;
        img = UICreate.create<Image>(DataUtils.getBottomMiddleGo, 0, posY);
        img.Url = UrlManager.GetImagesPath("effect/"+id + ".png");
        img.gameObject.AddComponent<UIPanel>().depth = 20;

        alpha = 1;
        FrameTimerManager.getInstance().add(6, 0, onAlpha);
    }

    /// <summary>
    /// 渐隐
    /// </summary>
    private void onAlpha()
    {
        Transform p = img.transform.GetChild(0).transform;
        UITexture t = p.GetComponent<UITexture>();
        t.color = new Color(1, 1, 1, alpha);
        // Starting from 1, this takes about 20 timer ticks to reach 0.
        alpha -= 0.05f;
        if (alpha <= 0) destroy();
    }

    /// <summary>
    /// 销毁
    /// </summary>
    private void destroy()
    {
        isShow = false;
        FrameTimerManager.getInstance().remove(onAlpha);
        Object.DestroyObject(img.MainTexture);
        if (img != null)
        {
            img.dispose();
            Object.Destroy(img);
            img = null;
        }
        dic.Remove(name);
    }

    public static void show(string id, int posY = 150)
    {
        // A second show for an id already fading does nothing, even with a different posY.
        if (!dic.ContainsKey(id))
        {
            ImageAlert a = new ImageAlert();
            dic[id] = a;
            a.create(id, posY);
        }
        if (id == "duaduan")
            if (dic.ContainsKey("shifang"))
                dic["shifang"].destroy();
    }


}
