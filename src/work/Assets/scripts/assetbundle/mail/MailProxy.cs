/*
 * Network side of mail. The constructor binds server message codes to handlers. The s* methods
 * build request protos and send them on the "default" connection. The r* handlers decode
 * responses, update MailDataCenter and raise PureMVC notifications. Most successful responses end
 * with sMailList. The resulting "rMailList" notification is what MailMediator turns into a rebuilt
 * list. tempDeleteMail links a delete request to its response.
 */
using PureMVC.Patterns;
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;


// 邮件的代理
public class MailProxy : Proxy {
		public new static string NAME = "MailProxy";
		private IConnection con;
		/// <summary>
		/// Only one pending delete is remembered; a second sDeleteMail before the response
		/// overwrites it, so the response is applied to the latest request.
		/// </summary>
		private deleteMailVO tempDeleteMail;
		public MailProxy ()
				: base(NAME) {
				// The connection is fetched once here and used by every request method.
				con = ConnectionManager.getConnection ("default");
				// Handlers receive the raw ByteCode as an object and cast it themselves.
				MsgUtil.addEventListener ("51400301", rMailList);
				MsgUtil.addEventListener ("51400302", rMailDetailInfo);
				MsgUtil.addEventListener ("51400304", rSubmitAttachment);
				MsgUtil.addEventListener ("51400305", rSubmitAllAttachment);
				MsgUtil.addEventListener ("51400306", rDeleteMail);
				MsgUtil.addEventListener ("51400307", rSendMail);
				MsgUtil.addEventListener ("81400301", newMail);
				MsgUtil.addEventListener ("81400302", serverDeleteMail);
		}
		
		//发送获取邮件列表的请求
		public void sMailList () {
				Proto11400301 pTemp = new Proto11400301 ();
				this.con.sendMsg (pTemp);
		}

		//收到邮件列表的请求
		private void rMailList (object bc) {
				Proto51400301 pTemp = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400301)) as Proto51400301;
				// The list is stored in MailDataCenter before the notification, because
				// MailMediator reads it from there when handling "rMailList".
				MailDataCenter.arrSortAll (pTemp.mail_list);
				AppFacade.getInstance ().SendNotification ("rMailList", pTemp.deposit_mail_amount);
		}

		//服务器删除邮件的通知
		private void serverDeleteMail (object bc) {
				// An error code of 0 is treated as success here and in every other handler that
				// checks it.
				if (((ByteCode)bc).getErrorCode () == 0) {
						sMailList ();
				}
		}
		
		//发送邮件详细
		public void sMailDetailInfo (long mailID) {
				Proto11400302 pTemp = new Proto11400302 ();
				pTemp.mail_id = mailID;
				this.con.sendMsg (pTemp);
				
		}

		//收到邮件详细信息
		private void rMailDetailInfo (object bc) {
				Proto51400302 pTemp = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400302)) as Proto51400302;
				// The proto is copied field by field into a MailInfoVO; sender_vip is stored as
				// roleVipType.
				MailInfoVO info = new MailInfoVO ();
				info.copper = pTemp.copper;
				info.coupon = pTemp.coupon;
				info.gold = pTemp.gold;
				info.bind_copper = pTemp.bind_copper;
				info.goods_list = pTemp.goods_list;
				info.mail_content = pTemp.mail_content;
				info.mail_id = pTemp.mail_id;
				info.mail_type = pTemp.mail_type;
				info.mail_title = pTemp.mail_title;
				info.role_name = pTemp.role_name;
				info.left_minute = pTemp.left_minute;
				info.roleVipType = pTemp.sender_vip;
				// Local read state and remaining time are updated before the popup is notified,
				// and the list is then re-requested.
				MailDataCenter.readMail (pTemp.mail_id, pTemp.left_minute);
				AppFacade.getInstance ().SendNotification ("rMailDetailInfo", info);
				sMailList ();//重新获取列表。以更新倒计时时间
		}
		
		//发送提取附件
		public void sSubmitAttachment (long mailID) {
				Proto11400304 pTemp = new Proto11400304 ();
				pTemp.mail_id = mailID;
				this.con.sendMsg (pTemp);
		}

		//收到提取附件的信息
		private void rSubmitAttachment (object bc) {
				
				// On success the list is re-requested; the notification lets MailMediator
				// re-request details if ReadMailPane is open.
				if (((ByteCode)bc).getErrorCode () == 0) {
						sMailList ();
						AppFacade.getInstance ().SendNotification ("rSubmitAttachment");
				}
		}
		
		//发送一键提取全部邮件
		public void sSubmitAllAttachment () {
				// This request carries only the command code, no fields.
				BaseCmd pTemp = new BaseCmd (11400305);
				this.con.sendMsg (pTemp);
		}

		//收到一键提取全部邮件反馈
		private void rSubmitAllAttachment (object bc) {
				if (((ByteCode)bc).getErrorCode () == 0) {
						sMailList ();
				}
		}

		//发送删除邮件
		public void sDeleteMail (deleteMailVO vo) {
				Proto11400306 pTemp = new Proto11400306 ();
				// A null del_list sends an empty list, with only del_type set.
				if (vo.del_list != null) {
						int i = vo.del_list.Count;
						for (int j = 0; j < i; j++) {
								pTemp.del_list.Add (vo.del_list [j]);
						}
				}
				pTemp.del_type = vo.del_type;
				tempDeleteMail = vo;
				this.con.sendMsg (pTemp);
		}

		//收到删除邮件的反馈
		private void rDeleteMail (object bc) {
				if (((ByteCode)bc).getErrorCode () == 0) {
						if (tempDeleteMail != null) {
								// del_type 1 calls deleteAllMail, 2 calls deleteReadMail, and 3
								// removes del_list[0], so type 3 needs at least one ID. Any other
								// type changes nothing locally but still clears the pending
								// request and notifies.
								switch (tempDeleteMail.del_type) {
										case 1:
												MailDataCenter.deleteAllMail ();
												break;
										case 2:
												MailDataCenter.deleteReadMail ();
												break;
										case 3:
												MailDataCenter.delteOneMail (tempDeleteMail.del_list [0]);
												break;
								}
								// Cleared only on success; a failed response leaves the request
								// stored until the next sDeleteMail replaces it.
								tempDeleteMail = null;
								SendNotification ("rDeleteMail");
						}
				}
		}

		//发送邮件请求
		public void sSendMail (MailInfoVO vo) {
				Proto11400307 pTemp = new Proto11400307 ();
				if (vo.sendGood_list != null) {
						int i = vo.sendGood_list.Count;
						for (int j = 0; j < i; j++) {
								// Each outgoing attachment is rebuilt as a MailAttach from its
								// mail slot, pack slot and amount.
								MailAttach attach = new MailAttach ();
								attach.mail_index = vo.sendGood_list [j].mail_index;
								attach.pack_index = vo.sendGood_list [j].pack_index;
								attach.pack_amount = vo.sendGood_list [j].pack_amount;
								pTemp.attach_list.Add (attach);
						}
				}
				pTemp.mail_content = vo.mail_content;
				pTemp.mail_copper = vo.copper;
				pTemp.mail_title = vo.mail_title;
				pTemp.mail_gold = vo.gold;
				// role_name of the VO is used as the receiver's name.
				pTemp.receiver_name = vo.role_name;
				this.con.sendMsg (pTemp);
		}

		//收到邮件发送的反馈
		private void rSendMail (object bc) {
				if (((ByteCode)bc).getErrorCode () == 0) {
						// The notification body is 1 for success and 0 for any non-zero error
						// code.
						AppFacade.getInstance ().SendNotification ("rSendMail", 1);
				} else {
						AppFacade.getInstance ().SendNotification ("rSendMail", 0);
				}
		}

		//收到新的邮件通知
		private void newMail (object bc) {
				if (((ByteCode)bc).getErrorCode () == 0) {
						// The notification is raised before the list request, so listeners see it
						// before the refreshed list arrives.
						AppFacade.getInstance ().SendNotification ("haveNewMail");
						sMailList ();
				}
		}
}
