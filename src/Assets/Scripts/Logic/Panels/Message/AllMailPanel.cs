/*
 * Tab for the full mail list. Start renames the object and resets its scale. init marks "all" as
 * the current tab, selects index 0 on MailWindow and sends "sMailList", which MailCommand routes
 * to MailProxy.sMailList.
 */
using UnityEngine;

public class AllMailPanel : MonoBehaviour, ITabbed
{
    void Start()
    {
        this.gameObject.name = "AllMailPanel";
        this.transform.localScale = Vector3.one;
    }
    public void init()
    {
        MailDataCenter.currentTabName = "all";
        MailWindow.instance.index = 0;
        PureMVC.Patterns.Facade.Instance.SendNotification("sMailList");
    }
    public void dispose()
    {
    }

    #region
    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(100037);
    }
    public string getEnglishTitle()
    {
        return "AllMail";
    }
    #endregion
}
