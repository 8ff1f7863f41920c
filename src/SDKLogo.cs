/*
 * Shows a splash logo when one exists in Resources, then loads the AutoUpdate scene. Start creates
 * the SDK bridge, scales and sizes the logo, and calls ToAutoUpdate after three seconds; with no
 * logo it switches at once.
 */
using UnityEngine;

public class SDKLogo : MonoBehaviour
{

    public const string LogoFile = "loading/sdk_logo";
    public GameObject autoUpdate;
    public Camera curCamera;

    void Start()
    {
        autoUpdate = GameObject.Find("codeUpdate");
        curCamera = GameObject.Find("Camera").GetComponent<Camera>();

        // Runs before the logo check, so the SDK is set up whether or not a logo exists.
        SDKInterface.Create();
        Texture logoTex = Resources.Load<Texture>(LogoFile);
        if (logoTex != null)
        {
            curCamera.clearFlags = CameraClearFlags.SolidColor;
            curCamera.backgroundColor = Color.black;
            Invoke("ToAutoUpdate", 3);
            float scale;
            // Wide screens, such as 1920x1080 at about 1.78, scale by height against 640; narrower
            // screens scale by width against 960.
            if ((double)Screen.width / Screen.height >= 1.5)
            {
                scale = Screen.height / 640.0f;
            }
            else
            {
                scale = Screen.width / 960.0f;
            }
            transform.localScale = new Vector3(1/scale,1/scale,1/scale);
            UITexture uiTex = gameObject.AddComponent<UITexture>();
            uiTex.mainTexture = logoTex;
            float winscale = AssemblyCSharp.MainWinUtil.calWinScale(1136, 640, true, Screen.width, Screen.height);
            uiTex.SetDimensions((int)(1136 * winscale), (int)(640 * winscale)); 
        }
        else
        {
            ToAutoUpdate();
        }
    }

    public void ToAutoUpdate()
    {
        // Puts the camera back to depth-only clearing, since Start set it to clear to solid black
        // while the logo showed.
        curCamera.clearFlags = CameraClearFlags.Depth;
        Application.LoadLevel("AutoUpdate");
        Destroy(gameObject);
    }
}
