/*
 * Ends the VIP gift effect: stops every iTween on this object and destroys it. When its parent is
 * named "GiftsPanel", the parent is destroyed as well.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// Vip礼包动效
/// </summary>
public class VipItemFly:MonoBehaviour
{
    private void SwithOutEnd()
    {
        if (this.gameObject == null)
            return;
        iTween.Stop(this.gameObject);
        
        //做销毁这个界面的操作
        GameObject.Destroy(this.gameObject);
        // Unity applies Destroy at the end of the frame, so the transform and its parent can still
        // be read here.
        if (gameObject.transform.parent && gameObject.transform.parent.name == "GiftsPanel")
            GameObject.Destroy(this.gameObject.transform.parent.gameObject);
    }
}
