/*
 * Two mail tabs that, on init, record the tab name in MailDataCenter, reset MailWindow's index to
 * 0 and show the cached read or unread list; the unread tab also sends sMailList first. Neither
 * tab holds state, so dispose does nothing and isCreated returns true.
 */
using UnityEngine;
using PureMVC.Patterns;

public class ReadMailPanel : MonoBehaviour, ITabbed
{

    void Start()
    {
        gameObject.name = "ReadMailPanel";
        this.transform.localScale = Vector3.one;
    }
    public void init()
    {
		MailDataCenter.currentTabName = "haveRead";
		MailWindow.instance.index = 0;
		MailWindow.instance.addNewMessage(MailDataCenter.haveRead,0);
    }


    public void dispose()
    {
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(100038);
    }

    public string getEnglishTitle()
    {
        return "ReadMail";
    }


}
public class UnReadMailPanel : MonoBehaviour, ITabbed
{

    void Start()
    {
        gameObject.name = "UnReadMailPanel";
        this.transform.localScale = Vector3.one;
    }
    public void init()
    {
		MailDataCenter.currentTabName = "unRead";
        // Requests a fresh list but shows MailDataCenter.noRead as it stands at this call.
        Facade.Instance.SendNotification("sMailList");
		MailWindow.instance.index = 0;
		MailWindow.instance.addNewMessage(MailDataCenter.noRead,0);
    }


    public void dispose()
    {
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(100039);
    }

    public string getEnglishTitle()
    {
        return "UnReadedMail";
    }


}
