/*
 * A test window that registers a TestMediator for itself when it starts. It builds a 500×300
 * vertical tabbed pane with two test tabs and selects the second one. Two seconds later it turns
 * on a notice mark on that tab. destroy removes the mediator after the base teardown.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

public class TestWindow : Window
{
    VerticalTabbedPane tabbed;
    private ScrollContainer container;

    protected override void OnStart()
	{
        // The mediator holds this window as its view, and TestMediator.getView returns it.
        AppFacade.getInstance().RegisterMediator(new TestMediator(this));
        initUI();

    }

    protected void initUI()
    {
        this.setSize(500, 300);
        Style.init();
        container = UICreate.createScrollContainer(this.content);
        tabbed = UICreate.createVerTabbedPane(this.content);
        tabbed.setLocation(0, 0);
        tabbed.setSize(500, 300);
        tabbed.appendTab<TabbedTest>();
        tabbed.appendTab<TabbedTest2>();

        // Index 1 is the second tab, TabbedTest2.
        tabbed.selectedIndex = 1;
        // Invoke looks the method up by name, so renaming delayfun breaks this call without any
        // compile error.
        this.Invoke("delayfun", 2);
    }

    private void delayfun()
    {
        // Turns on the notice for tab 1; the value 3 is passed through unchanged.
        tabbed.setTabNoticeSHow(1, true, 3);
    }

	public void addChild(GameObject gameobject)
    {
        Button btn = UICreate.createButton(container.content.gameObject, "button",
                 0, 0, 125, 54, 22);
        btn.setText("button");
        btn.setSize(100, 30);
        UISlicedSprite bgSprite;
        bgSprite = NGUITools.AddWidget<UISlicedSprite>(container.content.gameObject);
        bgSprite.name = "Background";
        bgSprite.atlas = MyUISettings.atlas;
        bgSprite.spriteName = "TabbedPane_top_contentRoundImage";
        bgSprite.gameObject.AddComponent<BoxCollider>();
        bgSprite.transform.localScale = new Vector3(150, 360, 1);
        // Connects the background sprite to the container's drag panel, so dragging it scrolls the
        // container.
        UIDragPanelContents dragc = bgSprite.gameObject.AddComponent<UIDragPanelContents>();
        dragc.draggablePanel = container.dragPanel;

    }
    private void onCheckBoxChange(bool state)
    {

    }
    private void OnSelectionChange(int index, Component c)
    {

    }
    private void OnInputChanged(GameObject gameObject)
    {

    }
    private void onBtnClick(GameObject gameObject)
    {

    }
    public override void destroy()
    {
        base.destroy();
        // Removing the mediator by name unregisters the one added in OnStart.
        AppFacade.getInstance().RemoveMediator(TestMediator.NAME);
    }


}
