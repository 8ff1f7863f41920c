/*
 * Routes messages from the native SDK layer, each a string of the form "type;info", to the game's
 * handlers for network state, login, phone info, logout and user switching. HandleMessage parses
 * the type, then either updates SDKInfo and ServerConfig or tears the game down and loads another
 * scene. When the network state becomes "null", beforeReLogin closes the main connection, timers
 * and listeners first, and then a dialog is shown whose confirm action is reLogin. reLogin shows
 * the same dialog again after each attempt while SDKInfo.NetState is still "null", so the player
 * stays in a retry loop until the network returns.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class SDKMessageHandle
{
    public static bool HandleMessage(string msg) 
    {
        // A message with more or fewer than one ';' is rejected, so info itself can never contain
        // ';'. For example, "1;abc" is accepted and "1;a;b" is not.
        string[] msgs = msg.Split(';');
        if (msgs.Length != 2) 
        {
            return false;
        }
        // int.Parse throws on a non-numeric type. A number with no matching case still casts and
        // falls through to the final return false.
        SDKMessageType type = (SDKMessageType)int.Parse(msgs[0]);
        string info = msgs[1];
        switch (type) 
        {
            case SDKMessageType.ON_CHANGE_NET_STATE:
                SDKInfo.NetState = info;
                // This compares against the literal text "null", not a null reference.
                if (info == "null") {
                    beforeReLogin();
                    TipDialog.Show(Lang.getValue("10015"), reLogin, null, Lang.getValue("10002"));
                }
                return true;
            case SDKMessageType.ON_LOGIN:
                // The login callback runs only once per session, while no userID is set;
                // ON_CHANGE_USER clears userID to allow it again. If analytical fails, for example
                // on an empty uc session, nothing is called but the message still counts as
                // handled.
                if (string.IsNullOrEmpty(ServerConfig.userID) && SDKPlatform.analytical(info))
                {
                    string objType = "ServerProxy";
                    Type serverProxyType = null;
                    // On Android with a separately loaded assembly, ServerProxy is looked up by
                    // name in that assembly and invoked by reflection. Otherwise, the compiled-in
                    // ServerProxy type on the "Panel" object is used.
                    if (Application.platform == RuntimePlatform.Android && SceneData.assembly != null)
                    {
                        serverProxyType = SceneData.assembly.GetType(objType);                        
                        if (GameObject.Find("Panel").GetComponent(serverProxyType) != null)
                        {
                            System.Reflection.MethodInfo m = serverProxyType.GetMethod("paltformLoginBack", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                            m.Invoke(GameObject.Find("Panel").GetComponent(serverProxyType), null);
                            return true;
                        }
                    }                   
                    GameObject.Find("Panel").GetComponent<ServerProxy>().paltformLoginBack();
                }
                return true;
            case SDKMessageType.ON_NOTIFICATION:
                return true;
            case SDKMessageType.ON_GET_PHONE_INFO:
                SDKInfo.SetPhoneInfo(info);
                return true;
            case SDKMessageType.ON_LOGOUT:
                if (GameLoader.Instance != null)
                    GameLoader.Instance.preDestroy();
                Application.LoadLevel("GameLogin");
                return true;
            case SDKMessageType.ON_CHANGE_USER:
                ServerConfig.userID = "";
                // Given info "abc", this stores "2;abc" for the login scene to pick up.
                ServerConfig.switchingUserInfo = 2 + ";" + info;
                if (GameLoader.Instance != null)
                    GameLoader.Instance.preDestroy();
                Application.LoadLevel("GameLogin");
                return true;
            case SDKMessageType.ON_CLICK_RETRY:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Stops network traffic, frame timers and event listeners before the offline dialog is shown,
    /// so nothing keeps running against a dead connection.
    /// </summary>
    static void beforeReLogin() {
        if (ConnectionManager.getManager() != null && ConnectionManager.getManager().getMainConnection() != null) {
            ConnectionManager.getManager().getMainConnection().close();
        }
        FrameTimerManager.getInstance("default").dispose();
        FrameTimerManager.getTimer("default").dispose();
        FrameTimerManager.getTimer("audioManager").dispose();
        MsgUtil.removeAllEventListener();
    }

    /// <summary>
    /// Runs when the dialog's confirm is pressed. It disposes everything beforeReLogin does, plus
    /// all timers, TimeManager and the game world, then loads the "AutoUpdate" scene.
    /// </summary>
    static void reLogin() {        

        FrameTimerManager.getInstance("default").dispose();
        FrameTimerManager.getTimer("default").dispose();
        FrameTimerManager.getTimer("audioManager").dispose();
        FrameTimerManager.clear();
        TimeManager.dispose();
        MsgUtil.removeAllEventListener();
        if (GlobalVar.gameWorld != null)
        {
            GlobalVar.gameWorld.destroy();
        }
        Application.LoadLevel("AutoUpdate");
        if (SDKInfo.NetState == "null") {
            TipDialog.Show(Lang.getValue("10015"), reLogin, null, Lang.getValue("10002"));
        }
    }
}
