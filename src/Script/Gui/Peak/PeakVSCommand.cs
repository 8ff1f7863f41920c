/*
 * Turns the peak notifications sent by the views into calls on PeakVSProxy. The proxy is looked up
 * once when the command is constructed, and each case unpacks the body into the arguments its
 * proxy method takes. A single value may be any object whose ToString parses as a number, and
 * several values come as a list; a missing or non-numeric value throws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class PeakVSCommand : SimpleCommand
{
    private PeakVSProxy proxy;

    public PeakVSCommand()
    {
        // If no PeakVSProxy is registered under NAME, proxy is null and every case except the
        // default throws.
        this.proxy = this.Facade.RetrieveProxy(PeakVSProxy.NAME) as PeakVSProxy;
    }
    public override void Execute(INotification notification)
    {
        object body = notification.Body;

        switch (notification.Name)
        {
            case "sPeakEnroll":
                this.proxy.enroll();
                break;
            case "sPeakEnter":
                this.proxy.enter();
                break;
            case "sPeakCreateTeam":
                {
                    // The body is {icon, name} from the create window, e.g. {"3", name} gives icon
                    // 3.
                    List<string> value = body as List<string>;
                    this.proxy.createTeam(int.Parse(value[0]), value[1]);
                }
                break;
            case "sPeakTeamInfo":
                this.proxy.getTeamInfo(long.Parse(body.ToString()));
                break;
            case "sPeakMyTeamInfo":
                this.proxy.getMyTeamInfo();
                break;
            case "sPeakTeamList":
                {
                    List<object> value = body as List<object>;
                    // Values go through ToString before parsing, so boxed ints such as the join
                    // window's {0, 0} or {1, 1} work as well as strings.
                    this.proxy.getTeamList(int.Parse(value[0].ToString()), int.Parse(value[1].ToString()));
                }
                break;
            case "sPeakJoinTeam":
                this.proxy.joinTeam(long.Parse(body.ToString()));
                break;
            case "sPeakRequestList":
                this.proxy.getRequestList();
                break;
            // Listed under an "r" name, unlike the other requests routed here.
            case "rPeakResponseRequest":
                {
                    List<object> value = body as List<object>;
                    this.proxy.responseJoinTeam(long.Parse(value[0].ToString()), int.Parse(value[1].ToString()));
                }
                break;
            case "sPeakKickedTeam":
                this.proxy.kickedTeamer(long.Parse(body.ToString()));
                break;
            case "sPeakAssignTeamer":
                this.proxy.assignmentTeamer(long.Parse(body.ToString()));
                break;
            case "sPeakDivisionInfo":
                this.proxy.getDivision(int.Parse(body.ToString()));
                break;
            case "sPeakInvite":
                this.proxy.invite(body.ToString());
                break;
            case "sPeakResponseInvite":
                {
                    List<object> value = body as List<object>;
                    // Convert accepts any numeric type or numeric string in the list.
                    this.proxy.responseInvite(Convert.ToInt64(value[0]), Convert.ToInt32(value[1]));
                }
                break;
            case "sPeakDissolutionTeam":
                this.proxy.dissolutionTeam();
                break;
            case "sPeakExitTeam":
                this.proxy.exitTeam();
                break;
            case "sPeakWorthRank":
                this.proxy.getWorthRank(int.Parse(body.ToString()));
                break;
            case "sPeakVsSchemeList":
                this.proxy.getSchemeList();
                break;
            case "sPeakMyRecord":
                this.proxy.getMyRecord();
                break;
            case "sPeakBidList":
                this.proxy.getBidList(int.Parse(body.ToString()));
                break;
            case "sPeakBid":
                {
                    List<object> value = body as List<object>;
                    // Three values in order: an int, a long, then an int.
                    this.proxy.bid(Convert.ToInt32(value[0]), Convert.ToInt64(value[1]), Convert.ToInt32(value[2]));
                }
                break;
            case "sPeakMyBidInfo":
                this.proxy.getMyBidInfo();
                break;
            case "sPeakCombatResult":
                {
                    List<object> value = body as List<object>;
                    this.proxy.getCombatResultList(Convert.ToInt32(value[0]), Convert.ToInt64(value[1]), Convert.ToInt64(value[2]));
                }
                break;
            default:
                break;
        }
    }
}
