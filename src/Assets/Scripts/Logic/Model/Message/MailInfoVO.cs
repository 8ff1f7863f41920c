/*
 * Carries the fields of one mail; mail_type matches MailDataCenter's 301 and 302 constants. The
 * constructor creates both item lists, so callers can add to them at once, and "sSendMail" hands
 * the object to MailProxy.sSendMail.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
public class MailInfoVO
{
    public long mail_id;
    public int mail_type;//邮件类型,301个人邮件,302系统邮件
    public string role_name;
    public int roleVipType;//1白银贵族2黄金贵族3白金贵族
    public string mail_title;
    public string mail_content;
    public int gold;
    public int coupon;
    public int copper;
    public int bind_copper;//绑定铜钱
    public List<ProtoItem> goods_list;
    public List<MailAttach> sendGood_list;
    public int left_minute;//在阅读后剩余多长时间
    public MailInfoVO()
    {
        goods_list = new List<ProtoItem>();
        sendGood_list = new List<MailAttach>();
    }
}
