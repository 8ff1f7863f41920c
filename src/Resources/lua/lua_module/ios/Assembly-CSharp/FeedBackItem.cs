/*
 * Shows one customer-service record as a clickable list cell. createChildren builds a background,
 * a title strip and three labels, and setData fills them from a ProtoCustomerSVCRecord. A click
 * hands the record to ReplyPanel's single instance. The first cell bound while ReplyPanel has no
 * selection becomes that selection, so a record is shown before any click.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;using AssemblyCSharp;using  Proto ;using System;
public class FeedBackItem:DragListCell {
	private UISprite bg;
	private UISprite titleBg;
	private UILabel timeLabel;
	private UILabel titleLabel;
	private UILabel typeLabel;	
	private UIDragPanelContents uidPanel;
	public ProtoCustomerSVCRecord vo;//反馈信息


	protected override void createChildren() {
		onClick = OnThisClick;
		base.createChildren ();
		vo = new ProtoCustomerSVCRecord ();
		// Each widget is built only while its field is still null, so a second createChildren call
		// keeps the existing children instead of stacking duplicates.
		if (bg == null) {//背景图片
			bg = UICreate.createUISprite(gameObject, "defaultBaseboard5", 0 , 0, null, null);
			bg.SetDimensions(254, 133);
			bg.name="bg";
		}
		if (titleBg == null) {//细边底
			titleBg =  UICreate.createUISprite(gameObject, "titleBg8", 0 , 40, null, null);
			titleBg.SetDimensions(250, 33);
			titleBg.depth=1;
			titleBg.name="TitleBg";
		}
		//消息时间
		if (timeLabel == null) {
			timeLabel = UICreate.createLabel (gameObject, System.DateTime.Today.ToShortDateString(), -100, 40, 100, 30);
			timeLabel.pivot =UIWidget.Pivot.Left;
			timeLabel.name="timeLabel";
			timeLabel.depth = 3;
			timeLabel.effectStyle = UILabel.Effect.None;
			timeLabel.color = new Color(0.8117647f, 0.7137255f, 0.73333335f);
		}
		//消息标题
		if (titleLabel == null) {
			titleLabel =UICreate.createBlackLabel(gameObject,"", -112, 12, 100, 30);
			titleLabel.pivot =UIWidget.Pivot.TopLeft;
			titleLabel.name="titleLabel";
			titleLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
			titleLabel.SetDimensions (230, 10);
			titleLabel.depth = 3;
			titleLabel.color = Color.white;
		}
		//留言类型
		if (typeLabel == null) {
			typeLabel = UICreate.createBlackLabel (gameObject, LanUtil.getValue(106688), -112, -40, 100, 30);
			typeLabel.name="typeLabel";
			typeLabel.depth = 3;
			typeLabel.color =  Color.white;
		}
	}

	private void OnThisClick(GameObject go){
		Hashtable data = new Hashtable ();
		data["type"] = vo.record_type;
		data["content"] = vo.content;
		data["reply"] = vo.replay_content;
		data["isReply"] = vo.record_status;
		data["id"] = vo.record_id;
		// Makes this cell the current selection and loads its record; ReadData receives the record
		// through currentSelect, which is this cell by then.
		ReplyPanel.instance.currentSelect = this;
		ReplyPanel.instance.ReadData (ReplyPanel.instance.currentSelect.vo);
	}
	
	protected override void setData(object data){
		vo = data as ProtoCustomerSVCRecord;
		if (ReplyPanel.instance.currentSelect == null) {
			ReplyPanel.instance.currentSelect = this;
			ReplyPanel.instance.ReadData (ReplyPanel.instance.currentSelect.vo);
		}
		// send_tick is turned into a string before TimeTransform formats it for display.
		timeLabel.text = TimeTransform.GetNoralTime (vo.send_tick.ToString ());
		titleLabel.text = LanUtil.getValue(106690)+vo.title.ToString ();
		// Status 1 shows text 106688, the same text the label starts with; any other status shows
		// 106689.
		typeLabel.text = vo.record_status == 1 ? LanUtil.getValue(106688) :LanUtil.getValue(106689);
	}
}
