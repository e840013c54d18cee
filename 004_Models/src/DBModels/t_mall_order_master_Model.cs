/*
 * Holds an order header: store ids, bill ids, member fields, payment, delivery and status codes,
 * money totals, consignee details, express info and timestamps, plus two public lists for detail
 * lines and payment records. Raw int codes are turned into Chinese display text by read-only
 * properties that switch on the backing field every time they are read. Those text properties have
 * no fields, so the setters of paytype, deliverytype, deliveryfee, subtracted, coupons, paidamt,
 * orderstatus, consigneeaddress and consigneearea raise the derived names along with their own.
 * sendTimeLabel reads both orderstatus and deliverytype, so both setters raise it.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    [Serializable]
    public class t_mall_order_master_Model : NotificationObject
    {
        /// <summary>
        /// These are public fields, not properties: they start null, this class never creates them,
        /// and changing them or their contents raises no notification.
        /// </summary>
        public List<t_mall_order_detail_Model> detailList;
        public List<wx_pay_recode_Model> payList;

        /// <summary>
        /// IsSelected can be overridden by a subclass, like the other virtual members here, and its
        /// setter raises only its own name.
        /// </summary>
        private bool m_IsSelected;

        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        private long m_id;
        private int m_spid;
        private int m_sid;
        /// <summary>
        /// billid and billno are separate strings, and the class sets no link or format between
        /// them.
        /// </summary>
        private String m_billid;
        private String m_billno;
        private String m_vipid;
        private String m_vipno;

        public long id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                this.RaisePropertyChanged("id");
            }
        }
        public int spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value;
                this.RaisePropertyChanged("sid");
            }
        }
        public String billid
        {
            get { return m_billid; }
            set
            {
                m_billid = value;
                this.RaisePropertyChanged("billid");
            }
        }
        public String billno
        {
            get { return m_billno; }
            set
            {
                m_billno = value;
                this.RaisePropertyChanged("billno");
            }
        }
        public String vipid
        {
            get { return m_vipid; }
            set
            {
                m_vipid = value;
                this.RaisePropertyChanged("vipid");
            }
        }
        public String vipno
        {
            get { return m_vipno; }
            set
            {
                m_vipno = value;
                this.RaisePropertyChanged("vipno");
            }
        }

        private String m_vipname;

        public String vipname
        {
            get { return m_vipname; }
            set
            {
                m_vipname = value;
                this.RaisePropertyChanged("vipname");
            }
        }
        /// <summary>
        /// wxoperid, ordertype and payoption are raw values with no derived text in this class;
        /// ordertype and payoption start at 0.
        /// </summary>
        private String m_wxoperid;
        private int m_ordertype;
        private int m_payoption;
        public String wxoperid
        {
            get { return m_wxoperid; }
            set
            {
                m_wxoperid = value;
                this.RaisePropertyChanged("wxoperid");
            }
        }
        public int ordertype
        {
            get { return m_ordertype; }
            set
            {
                m_ordertype = value;
                this.RaisePropertyChanged("ordertype");
            }
        }
        public int payoption
        {
            get { return m_payoption; }
            set
            {
                m_payoption = value;
                this.RaisePropertyChanged("payoption");
            }
        }
        /// <summary>
        /// paytype starts at 0, and Formatpaytype maps 0 to the invalid-method text, not to a named
        /// payment method.
        /// </summary>
        private int m_paytype = 0;
        public int paytype
        {
            get { return m_paytype; }
            set
            {
                m_paytype = value;
                this.RaisePropertyChanged("paytype");
                this.RaisePropertyChanged("Formatpaytype");
            }
        }
        public virtual string Formatpaytype
        {
            get
            {
                // Codes 1 to 4 give cash, member card, WeChat and Alipay payment text; any other
                // value, including the initial 0, gives the invalid-payment text.
                switch (m_paytype)
                {
                    case 1:
                        return "现金支付";
                    case 2:
                        return "会员卡支付";
                    case 3:
                        return "微信支付";
                    case 4:
                        return "支付宝支付";
                    default:
                        return "无效支付方式";
                }
            }
        }
        /// <summary>
        /// deliverytype starts at 0, which deliverytypeText shows as undecided.
        /// </summary>
        private int m_deliverytype = 0;
        public int deliverytype
        {
            get { return m_deliverytype; }
            set
            {
                m_deliverytype = value;
                this.RaisePropertyChanged("deliverytype");
                // These four derived labels read m_deliverytype, so each is raised here;
                // sendTimeLabel is also raised by the orderstatus setter because it reads both
                // fields.
                this.RaisePropertyChanged("deliverytypeText");
                this.RaisePropertyChanged("sendTimeLabel");
                this.RaisePropertyChanged("deliverytypeReceiptLabel");
                this.RaisePropertyChanged("sendTimeReceiptLabel");
            }
        }
        public virtual string deliverytypeText
        {
            get
            {
                // Only 0 and 1 have their own text (undecided and self pickup); every other value,
                // including negatives, shows as delivery.
                switch (m_deliverytype)
                {
                    case 0:
                        return "未确定";
                    case 1:
                        return "自提";
                    default:
                        return "配送";
                }
            }
        }
        public virtual string deliverytypeReceiptLabel
        {
            get
            {
                // Unlike deliverytypeText, this does not treat 0 specially: only 1 gives the
                // pickup-info heading, and 0 or any other value gives the delivery-info heading.
                switch (m_deliverytype)
                {
                    case 1:
                        return "取货信息";
                    default:
                        return "配送信息";
                }
            }
        }
        public virtual string sendTimeReceiptLabel
        {
            get
            {
                // This uses the same split as deliverytypeReceiptLabel: 1 gives the pickup-time
                // label and everything else the delivery-time label; unlike sendTimeLabel, it
                // ignores orderstatus.
                switch (m_deliverytype)
                {
                    case 1:
                        return "取货时间：";
                    default:
                        return "送达时间：";
                }
            }
        }
        /// <summary>
        /// goodsamt, payableamt and topayamt are stored exactly as given; nothing in this class
        /// derives them from the detail lines, discounts or fees.
        /// </summary>
        private decimal m_goodsamt;
        public decimal goodsamt
        {
            get { return m_goodsamt; }
            set
            {
                m_goodsamt = value;
                this.RaisePropertyChanged("goodsamt");
            }
        }
        private decimal m_deliveryfee;
        public decimal deliveryfee
        {
            get { return m_deliveryfee; }
            set
            {
                m_deliveryfee = value;
                this.RaisePropertyChanged("deliveryfee");
                this.RaisePropertyChanged("Formatdeliveryfee");
            }
        }
        public virtual string Formatdeliveryfee
        {
            get
            {
                // This gives two fixed decimals after the yuan sign, so a fee of 8 shows as ￥8.00.
                return "￥" + m_deliveryfee.ToString("#0.00");
            }
        }
        private decimal m_subtracted;
        public decimal subtracted
        {
            get { return m_subtracted; }
            set
            {
                m_subtracted = value;
                this.RaisePropertyChanged("subtracted");
                this.RaisePropertyChanged("Formatsubtracted");
                // FromatDiscountAmt is the sum of subtracted and coupons, so changing either one
                // must raise it; the coupons setter does the same.
                this.RaisePropertyChanged("FromatDiscountAmt");
            }
        }
        public virtual string Formatsubtracted
        {
            get
            {
                // The minus sign is a literal prefix, so a stored 3.5 shows as -￥3.50.
                return "-￥" + m_subtracted.ToString("#0.00");
            }
        }
        private decimal m_coupons;
        public decimal coupons
        {
            get { return m_coupons; }
            set
            {
                m_coupons = value;
                this.RaisePropertyChanged("coupons");
                this.RaisePropertyChanged("Formatcoupons");
                this.RaisePropertyChanged("FromatDiscountAmt");
            }
        }
        public virtual string Formatcoupons
        {
            get
            {
                return "-￥" + m_coupons.ToString("#0.00");
            }
        }
        public virtual string FromatDiscountAmt
        {
            get
            {
                // The two discounts are added before formatting: subtracted 3 and coupons 2.5 give
                // ￥5.50. Unlike Formatsubtracted and Formatcoupons, this total has no minus
                // prefix.
                return "￥" + (m_subtracted + m_coupons).ToString("#0.00");
            }
        }
        private decimal m_payableamt;
        public decimal payableamt
        {
            get { return m_payableamt; }
            set
            {
                m_payableamt = value;
                this.RaisePropertyChanged("payableamt");
            }
        }
        private decimal m_paidamt;
        public decimal paidamt
        {
            get { return m_paidamt; }
            set
            {
                m_paidamt = value;
                this.RaisePropertyChanged("paidamt");
                // The literal must match the property name exactly as spelled, Fromatpaidamt.
                this.RaisePropertyChanged("Fromatpaidamt");
            }
        }
        public virtual string Fromatpaidamt
        {
            get
            {
                // The paid amount is shown with two decimals, so 100 gives ￥100.00; topayamt and
                // payableamt have no formatted counterpart.
                return "￥" + m_paidamt.ToString("#0.00");
            }
        }
        private decimal m_topayamt;
        public decimal topayamt
        {
            get { return m_topayamt; }
            set
            {
                m_topayamt = value;
                this.RaisePropertyChanged("topayamt");
            }
        }
        /// <summary>
        /// paystatus has no text property in this class and is passed through as a raw int.
        /// </summary>
        private int m_paystatus;
        public int paystatus
        {
            get { return m_paystatus; }
            set
            {
                m_paystatus = value;
                this.RaisePropertyChanged("paystatus");
            }
        }
        private int m_orderstatus;
        public int orderstatus
        {
            get { return m_orderstatus; }
            set
            {
                m_orderstatus = value;
                this.RaisePropertyChanged("orderstatus");
                // Each of these three names reads m_orderstatus, so each must be raised whenever
                // it changes.
                this.RaisePropertyChanged("sendTimeLabel");
                this.RaisePropertyChanged("sendTimeText");
                this.RaisePropertyChanged("orderstatusText");                
            }
        }
        public virtual string sendTimeLabel
        {
            get
            {
                // Status decides first: 2 forces the pickup-time label, 5 the completion-time
                // label and 7 the cancellation-time label, and only other statuses fall back to
                // deliverytype. For example, status 4 with deliverytype 2 gives the delivery-time
                // label, while status 2 with deliverytype 2 still gives the pickup-time label.
                switch (m_orderstatus)
                {
                    case 2:
                        return "取货时间：";
                    case 5:
                        return "完成时间：";
                    case 7:
                        return "取消时间：";
                    default:
                         // This fallback matches sendTimeReceiptLabel: 1 means pickup and anything
                         // else means delivery.
                         if (m_deliverytype == 1)
                         {
                             return "取货时间：";
                         }
                         else
                        {
                             return "送达时间：";
                        }
                }
            }
        }
        /// <summary>
        /// sendTimeText returns a DateTime value, not a string, so any formatting is left to
        /// whoever reads it.
        /// </summary>
        public virtual DateTime sendTimeText
        {
            get
            {
                // Statuses 5 and 7 show oktime; every other status, including unknown codes, shows
                // sendtime. Either one can be DateTime.MinValue if it was never assigned.
                switch (m_orderstatus)
                {
                    case 5: //完成
                    case 7: //已取消
                        return m_oktime;
                    default:
                        return m_sendtime;
                }
            }
        }
        public virtual string orderstatusText
        {
            get
            {
                // Codes 1 to 10 each have a label (new, awaiting pickup, awaiting delivery,
                // delivering, completed, cancel pending, cancelled, not accepted, refunding,
                // refund failed); 0, negatives and anything above 10 show as unknown.
                switch (m_orderstatus)
                {
                    case 1:
                        return "新订单";
                    case 2:
                        return "待取货";
                    case 3:
                        return "待配送";
                    case 4:
                        return "配送中";
                    case 5:
                        return "已完成";
                    case 6:
                        return "取消待确认";
                    case 7:
                        return "已取消";
                    case 8:
                        return "未接单";
                    case 9:
                        return "退款中";
                    case 10:
                        return "退款失败";
                    default:
                        return "未知";
                }
            }
        }
        private String m_remark;
        /// <summary>
        /// remark
        /// </summary>
        public String remark
        {
            get { return m_remark; }
            set
            {
                m_remark = value;
                this.RaisePropertyChanged("remark");
            }
        }
        /// <summary>
        /// consigneename and consigneemobile are stored without checks; only the area and the
        /// address feed addressNew.
        /// </summary>
        private String m_consigneename;
        /// <summary>
        /// consigneename
        /// </summary>
        public String consigneename
        {
            get { return m_consigneename; }
            set
            {
                m_consigneename = value;
                this.RaisePropertyChanged("consigneename");
            }
        }
       
        private String m_consigneemobile;
        /// <summary>
        /// consigneemobile
        /// </summary>
        public String consigneemobile
        {
            get { return m_consigneemobile; }
            set
            {
                m_consigneemobile = value;
                this.RaisePropertyChanged("consigneemobile");
            }
        }

        private String m_consigneeaddress;
        /// <summary>
        /// Changing either address part raises addressNew, because it is built from both.
        /// </summary>
        public String consigneeaddress
        {
            get { return m_consigneeaddress; }
            set
            {
                m_consigneeaddress = value;
                this.RaisePropertyChanged("consigneeaddress");
                this.RaisePropertyChanged("addressNew");
            }
        }

        public virtual String addressNew
        {
            get
            {
                // This joins area and address with one space; a null part becomes empty, so a null
                // area gives a leading space, and if both are null the result is a single space.
                return m_consigneearea + " " + m_consigneeaddress;
            }
        }
        private String m_consigneearea;
        /// <summary>
        /// consigneearea
        /// </summary>
        public String consigneearea
        {
            get { return m_consigneearea; }
            set
            {
                m_consigneearea = value;
                this.RaisePropertyChanged("consigneearea");
                this.RaisePropertyChanged("addressNew");
            }
        }
       
        /// <summary>
        /// message, remark, cancelreason and sendoutmessage are free strings that start null, and
        /// none of them feeds a derived property.
        /// </summary>
        private String m_message;
        /// <summary>
        /// message
        /// </summary>
        public String message
        {
            get { return m_message; }
            set
            {
                m_message = value;
                this.RaisePropertyChanged("message");
            }
        }
        /// <summary>
        /// expressid is an int that starts at 0, while expressno is a string that starts null.
        /// </summary>
        private int m_expressid;
        /// <summary>
        /// expressid
        /// </summary>
        public int expressid
        {
            get { return m_expressid; }
            set
            {
                m_expressid = value;
                this.RaisePropertyChanged("expressid");
            }
        }
        private String m_expressno;
        /// <summary>
        /// expressno
        /// </summary>
        public String expressno
        {
            get { return m_expressno; }
            set
            {
                m_expressno = value;
                this.RaisePropertyChanged("expressno");
            }
        }
        private String m_sendoutmessage;
        /// <summary>
        /// sendoutmessage
        /// </summary>
        public String sendoutmessage
        {
            get { return m_sendoutmessage; }
            set
            {
                m_sendoutmessage = value;
                this.RaisePropertyChanged("sendoutmessage");
            }
        }
        /// <summary>
        /// takecode is a plain string; nothing here creates it or links it to deliverytype.
        /// </summary>
        private String m_takecode;
        /// <summary>
        /// takecode
        /// </summary>
        public String takecode
        {
            get { return m_takecode; }
            set
            {
                m_takecode = value;
                this.RaisePropertyChanged("takecode");
            }
        }
        /// <summary>
        /// createtime, sendtime and oktime all default to DateTime.MinValue, and this class never
        /// replaces them with the current time.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        /// <summary>
        /// createtime
        /// </summary>
        public DateTime createtime
        {
            get { return m_createtime; }
            set
            {
                m_createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }
        private DateTime m_sendtime = default(DateTime);
        /// <summary>
        /// sendtime
        /// </summary>
        public DateTime sendtime
        {
            get { return m_sendtime; }
            set
            {
                m_sendtime = value;
                this.RaisePropertyChanged("sendtime");
            }
        }
        private DateTime m_oktime = default(DateTime);
        /// <summary>
        /// oktime
        /// </summary>
        public DateTime oktime
        {
            get { return m_oktime; }
            set
            {
                m_oktime = value;
                this.RaisePropertyChanged("oktime");
            }
        }
        /// <summary>
        /// isprint is an int, not a bool, and nothing here limits it to 0 or 1.
        /// </summary>
        private int m_isprint;
        /// <summary>
        /// isprint
        /// </summary>
        public int isprint
        {
            get { return m_isprint; }
            set
            {
                m_isprint = value;
                this.RaisePropertyChanged("isprint");
            }
        }
        private String m_cancelreason;
        /// <summary>
        /// cancelreason
        /// </summary>
        public String cancelreason
        {
            get { return m_cancelreason; }
            set
            {
                m_cancelreason = value;
                this.RaisePropertyChanged("cancelreason");
            }
        }
        /// <summary>
        /// goodsamtori is held separately from goodsamt, and the two are never compared or linked
        /// in this class.
        /// </summary>
        private decimal m_goodsamtori;
        /// <summary>
        /// goodsamtori
        /// </summary>
        public decimal goodsamtori
        {
            get { return m_goodsamtori; }
            set
            {
                m_goodsamtori = value;
                this.RaisePropertyChanged("goodsamtori");
            }
        }
        /// <summary>
        /// nowpoint, nowmoney and allsalemoney are plain stored decimals with no formatted
        /// counterpart.
        /// </summary>
        private decimal m_nowpoint;
        /// <summary>
        /// nowpoint
        /// </summary>
        public decimal nowpoint
        {
            get { return m_nowpoint; }
            set
            {
                m_nowpoint = value;
                this.RaisePropertyChanged("nowpoint");
            }
        }
        private decimal m_nowmoney;
        /// <summary>
        /// nowmoney
        /// </summary>
        public decimal nowmoney
        {
            get { return m_nowmoney; }
            set
            {
                m_nowmoney = value;
                this.RaisePropertyChanged("nowmoney");
            }
        }
        private decimal m_allsalemoney;
        /// <summary>
        /// allsalemoney
        /// </summary>
        public decimal allsalemoney
        {
            get { return m_allsalemoney; }
            set
            {
                m_allsalemoney = value;
                this.RaisePropertyChanged("allsalemoney");
            }
        }
    }
}
