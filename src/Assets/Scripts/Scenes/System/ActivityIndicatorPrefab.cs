/*
 * Shows one modal loading overlay under a given parent. The overlay is a dimmed sprite with a
 * collider that catches taps, plus a loading effect attached when its asset bundle finishes
 * loading. Show schedules Hide on the default frame timer, so the overlay removes itself if nobody
 * calls Hide. The static obj reference allows only one overlay at a time.
 */
using UnityEngine;
using AssemblyCSharp;

public class ActivityIndicatorPrefab {
    
    public static GameObject obj ;
    public static GameObject parentObj ;

    public static void Show(GameObject parent)
    {
        // A destroyed Unity object tests false here, so Show works again after Hide.
        if (obj) return;
        parentObj = parent;
        obj = Object.Instantiate(Resources.Load("testGameObject")) as GameObject;
        obj.name = "ActivityIndicatorGameObject";
        obj.transform.parent = parent.transform;
        obj.layer = parent.layer;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;

        UIPanel up = obj.AddComponent<UIPanel>();
        up.depth = 20;
        up.renderQueue = UIPanel.RenderQueue.StartAt;
        up.startingRenderQueue = 4010;
        
        UISprite sp = UICreate.createUISprite(obj, "black_bg", 0, 0);
        sp.depth = 50;
        sp.alpha = 0.7f;
        sp.SetDimensions(5000f, 5000f, 1f);
        sp.transform.localPosition = new Vector2(400,0);
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_selLoading", "effects/mainUI"),
                                                 LoadActivityComplete, null, null, null, 2);
        
        BoxCollider box = obj.AddComponent<BoxCollider>();
        box.size = new Vector3(sp.width, sp.height, 0);
        sp.autoResizeBoxCollider = true;
        FrameTimerManager.getInstance("default").add(150, 1, Hide);
    }
    
    public  static void LoadActivityComplete(LoadParam param)
    {
        // The load may finish after Hide has destroyed the overlay; in that case the effect is not
        // created.
        if (obj == null) return;
        GameObject bundle = GameObject.Instantiate(param.assetbundle.Load("GUI_selLoading")) as GameObject;
        if (obj != null)
        {
            bundle.transform.parent = obj.transform;
            bundle.layer = obj.layer;
        }
        bundle.transform.localScale = Vector3.one;
    }
    public static void Hide()
    {
        if (obj)
        {
            Object.Destroy(obj);
            // Cancels the pending timed Hide so it does not fire on a later overlay.
            FrameTimerManager.getInstance("default").remove(Hide);
        }
    }
}
