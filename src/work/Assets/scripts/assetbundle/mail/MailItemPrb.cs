/*
 * One row of the mail list. It builds its sprites, labels, button and collider on first use, fills
 * them from a ProtoMailInfo in setData and keeps that mail's ID. Clicking the row opens
 * ReadMailPane for the kept ID. Clicking the extract button sends "sSubmitAttachment" with the
 * same ID. SetSelect only swaps the background sprite.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

// 邮件在右边的显示元件
public class MailItemPrb:MonoBehaviour {
		//背景
		private UISprite bg;
		//已读和未读的图标
		private UISprite stateImage;
		//发件人
		private UILabel nameLab;
		//状态
		private UILabel stateLab;
		//时间
		private UILabel timeLab;
		//标题
		private UILabel titleLab;
		//倒计时
		private UILabel lefttime;
		//按钮
		private Button extractBtn;
		//此元件存储的邮件ID
		private long thisMailID;
		BoxCollider bc;
		/// <summary>
		/// Each child is created only while its field is still null, so calling this before every
		/// setData reuses a pooled row's widgets instead of stacking new ones.
		/// </summary>
		private void CreateChildren() {
				if (this.bg == null) {
						// Background is 732x84 around (290, -45); the collider below uses the same
						// size so the whole row takes clicks.
						this.bg = UICreate.createUISprite (this.gameObject, "defaultBaseboard3", 290, -45);
						this.bg.name = "backGround";
						this.bg.type = UISprite.Type.Sliced;
						this.bg.SetDimensions(732,84);
				}
				if (this.stateImage == null) {
						this.stateImage = UICreate.createUISprite (this.gameObject, "haveReadMail", -30f, -49);
						this.stateImage.SetDimensions (51, 48);
						this.stateImage.depth = 1;
				}
				if (this.nameLab == null) {
						this.nameLab = UICreate.createLabel (this.gameObject, "", 22, -27, 100, 30, 20);
						this.nameLab.pivot = UIWidget.Pivot.Center;
						this.nameLab.transform.localPosition = new Vector3 (85, -27f);
						this.nameLab.name = "sendName";
						this.nameLab.depth = 3;
				}
				if (this.stateLab == null) {
						this.stateLab = UICreate.createLabel (this.gameObject, "", 66, -59, 100, 30, 20);
						this.stateLab.name = "stateLab";
						this.stateLab.depth = 3;
				}
				if (this.timeLab == null) {
						this.timeLab = UICreate.createLabel (this.gameObject, "", 170, -27, 100, 30, 20);
						this.timeLab.name = "timeLab";
						this.timeLab.depth = 3;
				}
				if (this.titleLab == null) {
						this.titleLab = UICreate.createLabel (this.gameObject, "", 170, -59, 100, 30, 20);
						this.titleLab.name = "titleLab";
						this.titleLab.overflowMethod = UILabel.Overflow.ClampContent;
						this.titleLab.SetDimensions (250, 20);	
						this.titleLab.depth = 3;
				}
				if (this.lefttime == null) {
						this.lefttime = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
						this.lefttime.name = "lefttime";
						this.lefttime.pivot = UIWidget.Pivot.Center;
						this.lefttime.depth = 3;
						this.lefttime.transform.localPosition = new Vector3 (610, -64f, 0);
				}
				if (this.extractBtn == null) {
						// The button's onClick is assigned with "=", so running this block again
						// would replace the handler, not add a second one.
						this.extractBtn = UICreate.createButton (this.gameObject, LanUtil.getValue(100063), 524, -45, 104, 52, 22);
						this.extractBtn.setDepth(1);
						this.extractBtn.setFontSize(new Vector3(22,22));
						this.extractBtn.name = "extractBtn";
						this.extractBtn.onClick = this.onExtracClick;
						this.extractBtn.setDepth(1);
				}
				if (this.bc == null) {
						// Without this collider the row would never raise the UIEventListener
						// click below, because NGUI click events need a collider.
						this.bc = this.gameObject.AddComponent<BoxCollider> ();
			this.bc.center = new Vector3 (289f, -45f);
			this.bc.size = new Vector3 (732f, 84f);
				}
				// Assigned with "=" on every call, so a reused row keeps a single row-click
				// handler.
				UIEventListener lis = UIEventListener.Get (this.gameObject);
				lis.onClick = this.onMailClick;
		}
		
		
		public void setData (ProtoMailInfo mailInfo) {
				this.CreateChildren();
				// Only has_read == 1 counts as read; every other value takes the unread branch,
				// which also uses a shorter icon (51x34 instead of 51x48).
				if (mailInfo.has_read == 1) {
						//已读
						this.stateImage.spriteName = "haveReadMail";
						this.stateImage.SetDimensions (51, 48);
						this.stateImage.name = "mailIcon";
						this.stateLab.text = LanUtil.getValue(100058);
				} else {
						//未读
						this.stateImage.spriteName = "noReadMail";
						this.stateImage.SetDimensions (51, 34);
						this.stateImage.name = "mailIcon";
						this.stateLab.text = LanUtil.getValue(100059);
				}
				// For mail_type 302 the sender column shows the fixed text from LanUtil key 100060
				// instead of role_name.
				this.nameLab.text = mailInfo.mail_type == 302 ? LanUtil.getValue(100060) : mailInfo.role_name;
				this.timeLab.text = LanUtil.getValue(100061)+ TimeTransform.GetNoralTime(mailInfo.mail_time.ToString());
				this.titleLab.text = LanUtil.getValue(100062) + mailInfo.mail_title;
				//显示倒计时
				this.lefttime.text = "[ff0000]"+TimeTransform.getInstance ().transTimeLeft (mailInfo.left_minute * 60);
				// Both click handlers only receive the clicked GameObject, so they read the mail
				// from this field.
				this.thisMailID = mailInfo.mail_id;
				// The extract button is shown only when has_attach is exactly 1.
				this.extractBtn.gameObject.SetActive (mailInfo.has_attach == 1);
		}
		
		//点击按钮的服务
		private void onExtracClick (GameObject go) {
				AppFacade.getInstance().SendNotification("sSubmitAttachment",this.thisMailID);
		}
		
		//点击邮件信息
		public void onMailClick (GameObject go) {
				//弹出邮件详细界面
				ReadMailPane.getInstance().showWindow(this.thisMailID );
		}
		
		/// <summary>
		/// bg exists only after CreateChildren, so this must not be called before the first
		/// setData.
		/// </summary>
		public void SetSelect(bool Selected) {
				this.bg.spriteName = Selected ? "defaultBaseboard4" : "defaultBaseboard3";
		}
}
