/*
 * Shows an effect loaded from an asset bundle by URL. Assigning url releases the previous resource
 * through LoadManager and requests the new one, with loadBodyComplete as the callback. When the
 * load completes, that callback replaces any earlier instance, parents the new one under this
 * object, resets its transform and shaders, then invokes callBack. OnDestroy unregisters the
 * pending callback for the current URL.
 */
using AssemblyCSharp;
using UnityEngine;

public class UIEffect : MonoBehaviour
{
    public GameObject content;
    public VoidCallback callBack;

    private string _url;


    private void Start()
    {
    }

    public void loadBodyComplete(LoadParam param)
    {
        // If the host object is gone, the callback only unregisters itself and stops.
        if (this.gameObject == null)
        {
            OnDestroy();
            return;
        }
        if (content != null)
            Destroy(content);
        string url = param.url;
        // Names this object after the file part of the URL, which is also the asset name loaded
        // next. For example, "a/b/fx.assetbundle" gives "fx". This relies on a dot appearing after
        // the last slash.
        this.gameObject.name = url.Substring(url.LastIndexOf("/") + 1, url.LastIndexOf(".") - url.LastIndexOf("/") - 1);
        content = Instantiate(param.assetbundle.Load(this.gameObject.name, typeof(GameObject))) as GameObject;
        content.transform.parent = this.transform;
        content.transform.localRotation = new Quaternion(0,0,0,0);
        content.transform.localScale = Vector3.one;
        content.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(content.transform, false);

        if (callBack != null)
            callBack();
    }
    public string url
    {
        get
        {
            return _url;
        }
        set
        {
            // Assigning the current value again does nothing, so it never triggers a reload.
            if (_url != value)
            {
                // url returns the old _url here, so the old resource is released before it is
                // overwritten.
                if (url != null)
                    LoadManager.getInstance().removeResource(url);
                _url = value;
                LoadManager.getInstance().LoadSceneUnity3d(_url, loadBodyComplete, null, null, null, 2);
            }
        }
    }

    public void setLocation(float x, float y, float z = 0)
    {
        this.transform.localPosition = new Vector3(x,y,z);
    }

    public void SetScale(float x,float y,float z)
    {
        this.transform.localScale = new Vector3(x, y, z);
    }

    private void OnDestroy()
    {
        if (url != null)
            LoadManager.Instance.RemoveResource(url, loadBodyComplete);
    }
}
