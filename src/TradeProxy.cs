/*
 * Carries the trade protocol between this client and the server. Outgoing calls build a request
 * message and send it on the default connection. The constructor registers one handler per
 * incoming message id with MsgUtil. Each handler drops messages whose error code is nonzero,
 * deserializes the body, updates the shared TradeUtil state and raises facade notifications that
 * the trade windows, the mediator and the menu react to. Item lists from the server are turned
 * into ToolVO objects for display.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class TradeProxy : Proxy {
        public static string NAME = "TradeProxy";
        IConnection con;
        public TradeProxy()
            : base(NAME)
        {
            // The connection is taken once at construction and shared by every send method below.
            this.con = ConnectionManager.getConnection("default");
            // Handlers are registered in the constructor, so incoming trade messages are handled
            // only once this proxy has been created.
            MsgUtil.addEventListener("51402402", rInviteeOpenTrade);
            MsgUtil.addEventListener("51402403", rPutInTrade);
            MsgUtil.addEventListener("51402404", rTakeOutTrade);
            MsgUtil.addEventListener("51402405", rLockTrade);
            MsgUtil.addEventListener("80400241", aNoticeTradeInvitee);
            MsgUtil.addEventListener("80400242", aNoticeTradeInviter);
            MsgUtil.addEventListener("80400243", aTradeRequestIsRejected);
            MsgUtil.addEventListener("80400244", aDisappearTradeIcon);
            MsgUtil.addEventListener("80400245", aCancelTrade);
            MsgUtil.addEventListener("80400246", aPutInTrade);
            MsgUtil.addEventListener("80400247", aTakeOutTrade);
            MsgUtil.addEventListener("80400249", aAtivateTradeButton);
            MsgUtil.addEventListener("80400250", aTradeSuccess);
            MsgUtil.addEventListener("80400251", aOppositeLock);


        }

        internal void sRequestTrade(long id)
        {
            Proto11402401 msg = new Proto11402401();
            msg.role_id = id;
            con.sendMsg<Proto11402401>(msg);
        }

        /// <summary>
        /// op is sent as the response type. The role id comes from TradeUtil.traderId, which
        /// aNoticeTradeInvitee sets when the invitation arrives, so that handler must have run
        /// first.
        /// </summary>
        internal void sRespondTradeRequest(int op){
            Proto11402402 msg = new Proto11402402();
            msg.respone_type = op;
            msg.role_id = TradeUtil.traderId;
            con.sendMsg<Proto11402402>(msg);

        }

        /// <summary>
        /// Expects a Hashtable with the keys id, index and count. index and count are unboxed with
        /// direct casts and must be boxed ints. id goes through Convert.ToInt32, so it also accepts
        /// other numeric or numeric-string values.
        /// </summary>
        internal void sPutInTrade(System.Object body)
        {
            Hashtable hash = body as Hashtable;
            Proto11402403 msg = new Proto11402403();
            msg.item_id = Convert.ToInt32(hash["id"]);
            msg.pack_index = (int)hash["index"];
            msg.item_amount = (int)hash["count"];
            con.sendMsg<Proto11402403>(msg);
        }

        internal void sTakeOutTrade(System.Object body)
        {
            Hashtable hash = body as Hashtable;
            Proto11402404 msg = new Proto11402404();
            msg.item_id = Convert.ToInt32(hash["id"]);
            msg.pack_index = (int)hash["index"];
            msg.item_amount = (int)hash["count"];
            con.sendMsg<Proto11402404>(msg);

        }

        /// <summary>
        /// Lock, apply and cancel carry no payload, so only a bare BaseCmd with the command id is
        /// sent.
        /// </summary>
        internal void sLockTrade()
        {
            BaseCmd msg = new BaseCmd(11402405);
            con.sendMsg<BaseCmd>(msg);
        }

        internal void sApplyTrade()
        {
            BaseCmd msg = new BaseCmd(11402406);
            con.sendMsg<BaseCmd>(msg);
        }

        internal void sCancelTrade()
        {
            BaseCmd msg = new BaseCmd(11402407);
            con.sendMsg<BaseCmd>(msg);
        }
        private void rInviteeOpenTrade(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            Proto51402402 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51402402)) as Proto51402402;
            // Opens the trade module only when condition is nonzero, closing every open popup
            // first. The third ModuleParam value is 1 here, 0 in aNoticeTradeInviter, and 2 in
            // aCancelTrade and aTradeSuccess.
            if (msg.condition != 0)
            {
                PopupUtil.closeAllWin();
                // 打开面板
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Trade", 0, 1, null));
            }

        }

        private void rPutInTrade(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            Proto51402403 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51402403)) as Proto51402403;
            AppFacade.getInstance().SendNotification("rPutInTrade", getVoListFromProtoItemList(msg.item_list));
           

        }

        private void rTakeOutTrade(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            Proto51402404 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51402404)) as Proto51402404;
            AppFacade.getInstance().SendNotification("rTakeOutTrade", getVoListFromProtoItemList(msg.item_list));

        }

        /// <summary>
        /// TradeUtil.isLock is set only after the notification is sent, so handlers of rLockTrade
        /// still see the earlier value.
        /// </summary>
        private void rLockTrade(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            AppFacade.getInstance().SendNotification("rLockTrade");
            TradeUtil.isLock = true;
        }

        /// <summary>
        /// Stores the inviting role's id and name in TradeUtil, then asks the icon panel to show a
        /// trade icon carrying that name. sRespondTradeRequest later reads the stored id.
        /// </summary>
        private void aNoticeTradeInvitee(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            Proto80400241 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400241)) as Proto80400241;
            IconVo icon = new IconVo();
            icon.type = IconPanel.ICON_TRADE;
            icon.isRemove = true;
            icon.data = msg.role_name;
            TradeUtil.traderId = msg.role_id;
            TradeUtil.traderName = msg.role_name;
            AppFacade.getInstance().SendNotification("sShowIcon", icon);
        }

        private void aNoticeTradeInviter(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            Proto80400242 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400242)) as Proto80400242;
            // A response type of 0 clears the stored partner. Any other value closes all popups,
            // opens the trade module and stores the partner's id and name.
            if (msg.respone_type == 0)
            {
                TradeUtil.traderId = 0;
                TradeUtil.traderName = "";
            }
            else
            {
                PopupUtil.closeAllWin();
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Trade", 0, 0, null));
                TradeUtil.traderId = msg.role_id;
                TradeUtil.traderName = msg.role_name;
            }
     
        }

        private void aTradeRequestIsRejected(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0)
            {
            }
        }

        private void aDisappearTradeIcon(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            AppFacade.getInstance().SendNotification("sRemoveIcon",IconPanel.ICON_TRADE);
          


        }

        private void aCancelTrade(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Trade", 0, 2, null));
        }

        /// <summary>
        /// The a-prefixed item handlers raise their own notification names, so the mediator can
        /// fill the other side's slots rather than the player's.
        /// </summary>
        private void aPutInTrade(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            Proto80400246 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400246)) as Proto80400246;
            AppFacade.getInstance().SendNotification("aPutInTrade", getVoListFromProtoItemList(msg.item_list));
        }

        private void aTakeOutTrade(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            Proto80400247 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400247)) as Proto80400247;
            AppFacade.getInstance().SendNotification("aTakeOutTrade", getVoListFromProtoItemList(msg.item_list));
        }

        private void aAtivateTradeButton(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            AppFacade.getInstance().SendNotification("aAtivateTradeButton");
        }

        /// <summary>
        /// On success the pack info is requested again with argument 2, the mediator receives
        /// aTradeSuccess, and menuOpen is sent with the same parameter that aCancelTrade uses.
        /// </summary>
        private void aTradeSuccess(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
            AppFacade.getInstance().SendNotification("aTradeSuccess");
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Trade", 0, 2, null));
        }

        private void aOppositeLock(System.Object evt)
        {
            if (((ByteCode)evt).getErrorCode() != 0) return;
            AppFacade.getInstance().SendNotification("aOppositeLock");
        }

        /// <summary>
        /// Converts items in order, one ToolVO per item. Entries can be null for pack types
        /// getVoFromProtoItem does not handle, and an empty input gives an empty list.
        /// </summary>
        public List<ToolVO> getVoListFromProtoItemList(List<ProtoItem> itemList)
        {
            List<ToolVO> list = new List<ToolVO>();
            for (int i = 0; i < itemList.Count; i++)
            {
                list.Add(getVoFromProtoItem(itemList[i]));
            }
            return list;
        }
        /// <summary>
        /// Chooses the VO by ToolUtil.getItemPackType. Type 1 builds an equipment VO with instance
        /// and extra attribute data, type 2 builds a props VO, and any other type returns null.
        /// Both branches set packType to 6 and copy the index, amount and bind flag from the
        /// message item.
        /// </summary>
        public ToolVO getVoFromProtoItem(ProtoItem item)
        {
            switch (ToolUtil.getItemPackType(item.id.ToString()))
            {
                case 1:
                    EquipVO vo = MoreUtil.PackVo(item.id.ToString()) as EquipVO;
                    vo = vo.getInstanceEquipVo(vo, item.id.ToString());
                    vo.packType = 6;
                    vo.index = item.index;
                    vo.counts = item.amount;
                    vo.bind = item.bind;
                    PackUtil.SetEquipWashInfo(vo, item.equipment); //装备附加属性加成
                    return vo;
                case 2:
                    PropsVO propsvo = MoreUtil.PackVo(item.id.ToString()) as PropsVO;
                    propsvo.packType = 6;
                    propsvo.index = item.index;
                    propsvo.counts = item.amount;
                    propsvo.bind = item.bind;
                    return propsvo;
                default:
                    return null;
            }
        }
}
