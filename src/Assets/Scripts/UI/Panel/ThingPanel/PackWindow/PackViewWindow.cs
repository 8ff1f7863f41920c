/*
 * Builds a modal pack list window whose contents depend on a window type chosen by the caller, and
 * routes pack notifications to its list through PackViewMediator. OnStart builds the list
 * container before it registers the mediator. When the window is destroyed, it asks three shop
 * modules to reopen, removes the mediator and clears the shared sale list.
 */
using UnityEngine;
using AssemblyCSharp;

public class PackViewWindow : Window
{
    private PackViewMediator mediator;
    private PackListContainer listContainer;

    /// <summary>
    /// The value 0 holds until setWindowType is called, and checkSaleState treats 13 and 14 as
    /// special cases.
    /// </summary>
    private int windowType = 0;

    public float StartPositionX = -0.44f;
    public float EndPositionX = 1.5f;

    public PackViewWindow()
    {
        isModel = true;
    }

    protected override void OnStart()
    {
        setBGStyle("cellbg1");
        initUI();
        name = "packView";
        mediator = new PackViewMediator(this);
        // The list container already exists at this point, so the forwarding methods below, which
        // have no null check, find it set.
        AppFacade.getInstance().RegisterMediator(mediator);

        if (WriteMailPane.instance != null)
            WriteMailPane.instance.pack = this;
    }

    public override void destroy()
    {
        // The shared sale flag is reset before the list is disposed, so the next pack window does
        // not inherit it.
        PackUtil.getInstance().isAllSale = false;
        listContainer.dispose();
        listContainer = null;

        base.destroy();

        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("shop", -1, 2));
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pointsshopwindow", -1, 2));
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionShop", -1, 2));
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);

        if (WriteMailPane.instance != null)
            WriteMailPane.instance.SetLocalPos();

        ShowWin.getInstance().resetTween();
        
        if (PackUtil.getInstance().allSaleList != null)
            PackUtil.getInstance().allSaleList.Clear();
    }

    protected void initUI()
    {
        setSize(510, 520);

        name = "packView";

        GameObject listContainerGameObj = new GameObject();
        listContainer = listContainerGameObj.AddComponent<PackListContainer>();
        listContainerGameObj.name = "listContainer";
        listContainerGameObj.layer = content.layer;
        listContainerGameObj.transform.parent = content.transform;
        listContainer.gameObject.transform.localPosition = new Vector3(75, -15, 0);
        listContainer.StartPositionX = StartPositionX;
        listContainer.EndPositionX = EndPositionX;
        listContainer.setDepth(getParentDepth() + 1);

        checkSaleState();
        // The first load is delayed by 0.1 s, and rPackSort guards against the container having
        // been destroyed by then.
        Invoke("rPackSort", 0.1f);
    }

    private void checkSaleState()
    {
        if (listContainer == null)
            return;
        // All-sale mode is turned off while an auction or mail window is open, or for window types
        // 13 and 14; every other case turns it on.
        if (AuctionWindow.instance != null || WriteMailPane.instance != null || windowType == 13 ||
            windowType == 14)
        {
            listContainer.setIsAllSale(false, true);
        }
        else
        {
            listContainer.setIsAllSale(true, false);
        }
    }

    public void updateItems(UpdateVO vo)
    {
        listContainer.updateItems(vo);
    }

    public void rGetPackInfo()
    {
        // The second argument is fixed at 1, where PackWindow passes the container's current page.
        listContainer.setPackItemsData(windowType, 1);
    }

    public void rPackSort()
    {
        if (listContainer != null)
        {
            listContainer.setPackItemsData(windowType, 1);
        }
    }

    public void updateMoney()
    {
        listContainer.updateMoney();
    }

    public void updateSale(int s)
    {
        listContainer.updateSale(s);
    }

    public void listItemInitOver()
    {
        listContainer.listItemInitOver();
    }

    /// <summary>
    /// If this is called before initUI, the container is still null, so both following calls do
    /// nothing and initUI later applies the stored type itself.
    /// </summary>
    public void setWindowType(int type)
    {
        windowType = type;
        checkSaleState();
        rPackSort();
    }
}
