/*
 * Shows a two-tab popup with InvitePanel at index 0 and RequestPanel at index 1. OnStart builds
 * the tabs and registers the mediator, whose rPeakRequestList message setData passes to the
 * RequestPanel tab. OnLaterStart moves the parent panel onto an explicit render queue, and destroy
 * unregisters the mediator.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVsRequestWindow : Window {
    private TabbedPane tabbed;
    private RequestPanel requestPanel;
    private PeakVsRequestMediator mediator;

    protected override void OnStart() {
        initUI();
        mediator = new PeakVsRequestMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    protected override void OnLaterStart() {
        base.OnLaterStart();
        // With RenderQueue.StartAt, the parent panel's draw calls begin at startingRenderQueue,
        // here 3500 and up, so the popup sorts by that fixed queue.
        getParent().gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        getParent().gameObject.GetComponent<UIPanel>().startingRenderQueue = 3500;
    }

    private void initUI() {
        z = -500;
        setSize(682, 411);
        er.depth = -1;
        setBGStyle("cellbg1");
        tabbed = UICreate.createTabbedPane(content);
        tabbed.setDepth(0);
        tabbed.setLocation(23, 25);
        tabbed.setSize(652, 328);
        tabbed.setBgVisible(true);
        // The append order fixes the tab indices; setData depends on RequestPanel being at index
        // 1.
        tabbed.appendTab<InvitePanel>();
        tabbed.appendTab<RequestPanel>();
    }

    public void setData(Proto50101505 body) {
        // Looks the panel up through the tab control by index.
        tabbed.getPanelByIndex(1).GetComponent<RequestPanel>().setData(body);
    }

    public override void destroy() {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(PeakVsRequestMediator.NAME);
    }
}
