/*
 * A modal window with two vertical tabs, one for the player panel and one for the pet panel, that
 * shows another player's data. OnStart builds the tabs and creates the mediator. show registers
 * the mediator and selects a tab, and queues the request if the tabs are not built yet. The
 * mediator forwards replies to setPlayerData and setPetMountData, which find their tab panel the
 * first time. destroy restores other windows' state, resets OtherPlayerData and removes the
 * mediator.
 */
using System.Collections;

using UnityEngine;
using Proto;
using AssemblyCSharp;

public class OtherPlayerInfoWinodw : Window
{
    /// <summary>
    /// Set by initUI. Until then, show only records the requested tab.
    /// </summary>
    private bool isHaveCreated = false;

    /// <summary>
    /// Marks a show call that came before initUI, so initUI can replay it with tempIndex.
    /// </summary>
    private bool isWaiting = false;

    private VerticalTabbedPane tabbed;

    public OtherPlayerPanel playerPanel;

    public OtherCutePanel petsPanel;

    private OtherPlayerInfoMediator mediator;

    private int tempIndex;

    public RankModelPanel rankModel;

    protected override void OnStart()
    {
        this.isModel = true;
        if (TreasureWindow.centerFrameEffect != null)
        {
            TreasureWindow.centerFrameEffect.gameObject.SetActive(false);
        }
        this.setSize(1038, 598);
        base.StartCoroutine(this.setWindowCenter());
        base.gameObject.name = "otherPlayerInfo";
        // The mediator is only created here. show registers it and destroy removes it.
        this.mediator = new OtherPlayerInfoMediator(this);
        this.initUI();
        // Hides the rank model 0.2 seconds later. Invoke finds the method by name, so renaming
        // hideRankModel breaks this call.
        Invoke("hideRankModel", 0.2f);
    }

    private void hideRankModel()
    {
        if (RankModelPanel.instance != null)
            RankModelPanel.instance.SetModelVisible(false);
    }

    /// <summary>
    /// Waits one frame, then sets the parent to (50, 5) on every frame. It stops after two frames
    /// on which the parent's x reads 41.
    /// </summary>
    private IEnumerator setWindowCenter()
    {
        int count = 0;
        yield return null;
        while(count < 2){
            base.getParent().localPosition = new Vector3(50, 5);
            yield return null;
            if (base.getParent().localPosition.x == 41) count ++;
        }
    }

    protected void initUI()
    {
        this.z = 0;
        this.tabbed = UICreate.createVerTabbedPane(this.content);
        this.tabbed.setLocation(0, 0);
        this.tabbed.setSize(600, 700);
        // Tab order matters: setPlayerData reads panel 0 and setPetMountData reads panel 1.
        this.tabbed.appendTab<OtherPlayerPanel>();
        this.tabbed.appendTab<OtherCutePanel>();
        this.isHaveCreated = true;
        if (this.isWaiting)
        {
            this.isWaiting = false;
            this.show(this.tempIndex);
        }
    }

    public override void show(int index)
    {
        base.show();
        this.tempIndex = index;
        // A show before initUI is deferred: the index is kept and initUI calls show again.
        if (!this.isHaveCreated)
        {
            this.isWaiting = true;
            return;
        }
        base.transform.localScale = Vector3.one;
        // The mediator is registered on every show after the tabs exist, and only then do reply
        // notifications reach this window.
        AppFacade.getInstance().RegisterMediator(this.mediator);
        this.tabbed.selectedIndex = index;
    }

    public void setPetMountData(Proto50100031 msg)
    {
        // A beast_id of 0 is treated as no pet or mount, and the data is ignored.
        if (msg.beast_id == 0)
            return;
        if (this.petsPanel == null)
        {
            this.petsPanel = this.tabbed.getPanelByIndex(1).GetComponent<OtherCutePanel>();
        }
        this.petsPanel.setDataInfo(msg);
    }

    public void setPlayerData(Proto50100156 infoData)
    {
        // A role_id of 0 is treated as an empty reply, and the data is ignored.
        if (infoData.role_id == 0)
        {
            return;
        }
        if (this.playerPanel == null)
        {
            this.playerPanel = this.tabbed.getPanelByIndex(0).GetComponent<OtherPlayerPanel>();
        }
        this.playerPanel.setPlayerData(infoData);
    }

    public override void destroy()
    {
        if(RankingWindow.rankWindow!=null)
           RankingWindow.rankWindow.SetActive(true);
        if (TreasureWindow.centerFrameEffect != null)
        {
            TreasureWindow.centerFrameEffect.gameObject.SetActive(true);
        }
        base.destroy();
        if (this.rankModel != null)
            this.rankModel.disposeAll();
        // Puts the query settings back to their field defaults, so the next viewer starts from 0,
        // 0 and 2.
        OtherPlayerData.currentWantLookRoleID = 0;
        OtherPlayerData.op_Type = 0;
        OtherPlayerData.lookType = 2;

		if (RankModelPanel.instance != null)
			RankModelPanel.instance.SetModelVisible(true);
        AppFacade.getInstance().SendNotification("showBossModel");

		if (ShuShanWindow.IsOpen)
			ShuShanWindow.Show();
        if(FriendWindow.instance)
			FriendWindow.instance.SetButtonListShow (true);
        if (this.playerPanel != null)
        {
            this.playerPanel.destroy();
            this.playerPanel = null;
        }
        if (this.petsPanel != null)
        {
            this.petsPanel.destroy();
            this.petsPanel = null;
        }
        // Removes the mediator by the name its constructor passed to the base class, so no later
        // replies reach this destroyed window.
        AppFacade.getInstance().RemoveMediator("OtherPetMountMediator");
        PopupUtil.SetTransparentBgZ(490);
    }
}
