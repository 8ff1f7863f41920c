/*
 * Opens the fund window: it builds the layout, registers the mediator and then requests fund info.
 * The mediator is registered first so the reply's R_FundInformation finds a listener.
 */
using AssemblyCSharp;

public class FundWindow :Window
{
    public FundRootView rootView;

    protected override void OnStart()
    {
        base.OnStart();
        InitUI();
        AppFacade.getInstance().RegisterMediator(new FundMediator(this));
        AppFacade.getInstance().SendNotification("S_FundInformation");
    }

    private void InitUI()
    {
        this.setSize(517, 546);
        bg.atlas = MyUISettings.atlas3;
        bg.spriteName = "cellbg1";
        gameObject.name = "FundWindow";

        rootView = UICreate.create<FundRootView>(content, 260, -200, 0);
        rootView.name = "FundRootView";
        rootView.CreateSubviews();
    }

    public override void destroy()
    {
        rootView.DestroySubviews();
        AppFacade.getInstance().RemoveMediator("FundMediator");
        // After the views are torn down and the mediator removed, the fund atlas resource is
        // released.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("fund", "uiatlas"));
        base.destroy();
    }
}
