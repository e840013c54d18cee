/*
 * Holds one operator session summary: operator identity, login and logout times, machine number,
 * counts of sale and return tickets, and sale, payable, paid, return, commission, gift and
 * discount amounts. Each setter stores its value and calls the inherited RaisePropertyChanged with
 * its name. The setters behind the formatted properties also raise formatopername, formatsaleamt
 * or formatpayableamt. Those format properties are read-only and build their display strings from
 * the backing fields on each read.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_sale_jkd_Model : NotificationObject
    {
        private int m_id;
        /// <summary>
        /// ID
        /// 
        /// </summary>
        public int id
        {
            get { return m_id; }
            set { m_id = value; RaisePropertyChanged("id"); }
        }
        private int m_sid;
        /// <summary>
        /// 导购信息主表ID
        /// 
        /// </summary>
        public int sid
        {
            get { return m_sid; }
            set { m_sid = value; RaisePropertyChanged("sid"); }
        }
        private int m_spid;
        /// <summary>
        /// 门店ID
        /// 
        /// </summary>
        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; RaisePropertyChanged("spid"); }
        }
        private string m_flowid;
        /// <summary>
        /// 销售代码
        /// 
        /// </summary>
        public string flowid
        {
            get { return m_flowid; }
            set { m_flowid = value; RaisePropertyChanged("flowid"); }
        }
        private string m_flowno;
        /// <summary>
        /// 销售单号
        /// 
        /// </summary>
        public string flowno
        {
            get { return m_flowno; }
            set { m_flowno = value; RaisePropertyChanged("flowno"); }
        }
        private string m_operid;
        /// <summary>
        /// 收银员ID
        /// 
        /// </summary>
        public string operid
        {
            get { return m_operid; }
            set { m_operid = value; RaisePropertyChanged("operid"); }
        }
        private string m_opercode;
        /// <summary>
        /// 操作员工号
        /// </summary>
        public string opercode
        {
            get { return m_opercode; }
            // Also raises formatopername, which joins the name and this code. Both the opercode
            // and opername setters raise it, so the combined label refreshes whichever part
            // changes.
            set { m_opercode = value; RaisePropertyChanged("opercode"); RaisePropertyChanged("formatopername"); }
        }
        private string m_opername;
        /// <summary>
        /// 收银员
        /// 
        /// </summary>
        public string opername
        {
            get { return m_opername; }
            set { m_opername = value; RaisePropertyChanged("opername"); RaisePropertyChanged("formatopername"); }
        }

        virtual public string formatopername
        {
            // String concatenation treats null as empty: opername "A" with opercode "07" gives
            // "A(07)", and a null code gives "A()".
            get { return m_opername + "(" + m_opercode + ")"; }
        }

        /// <summary>
        /// new DateTime() is DateTime.MinValue, so an unset login, logout or create time reads as
        /// the minimum date rather than null.
        /// </summary>
        private DateTime m_logintime = new DateTime();
        /// <summary>
        /// 登陆时间
        /// 
        /// </summary>
        public DateTime logintime
        {
            get { return m_logintime; }
            set { m_logintime = value; RaisePropertyChanged("logintime"); }
        }
        private DateTime m_logouttime = new DateTime();
        /// <summary>
        /// 退出时间
        /// 
        /// </summary>
        public DateTime logouttime
        {
            get { return m_logouttime; }
            set { m_logouttime = value; RaisePropertyChanged("logouttime"); }
        }
        private string m_machno;
        /// <summary>
        /// 导购员机号
        /// 
        /// </summary>
        public string machno
        {
            get { return m_machno; }
            set { m_machno = value; RaisePropertyChanged("machno"); }
        }
        private int m_salecnt;
        /// <summary>
        /// 销售小票张数
        /// 
        /// </summary>
        public int salecnt
        {
            get { return m_salecnt; }
            set { m_salecnt = value; RaisePropertyChanged("salecnt"); }
        }
        private int m_returncnt;
        /// <summary>
        /// 退换货小票张数
        /// 
        /// </summary>
        public int returncnt
        {
            get { return m_returncnt; }
            set { m_returncnt = value; RaisePropertyChanged("returncnt"); }
        }
        /// <summary>
        /// Kept apart from saleamt; nothing in this class nets returns against sales.
        /// </summary>
        private decimal m_returnamt;
        /// <summary>
        /// 退换货交易金额
        /// 
        /// </summary>
        public decimal returnamt
        {
            get { return m_returnamt; }
            set { m_returnamt = value; RaisePropertyChanged("returnamt"); }
        }
        private decimal m_halfdraw;
        /// <summary>
        /// 半提成
        /// 
        /// </summary>
        public decimal halfdraw
        {
            get { return m_halfdraw; }
            set { m_halfdraw = value; RaisePropertyChanged("halfdraw"); }
        }
        private decimal m_saleamt;
        /// <summary>
        /// 销售金额
        /// 
        /// </summary>
        public decimal saleamt
        {
            get { return m_saleamt; }
            set { m_saleamt = value; RaisePropertyChanged("saleamt"); RaisePropertyChanged("formatsaleamt"); }
        }
        virtual public string formatsaleamt
        {
            // "##0.00" always shows at least one integer digit and two decimals: 0 gives "￥0.00"
            // and 12.5 gives "￥12.50".
            get { return "￥" + m_saleamt.ToString("##0.00"); }
        }

        /// <summary>
        /// Nullable and starts as null, unlike saleamt and payamt, which are plain decimals
        /// starting at 0.
        /// </summary>
        private decimal? m_payableamt = null;
        /// <summary>
        /// 应收金额
        /// 
        /// </summary>
        public decimal? payableamt
        {
            get { return m_payableamt; }
            set { m_payableamt = value; RaisePropertyChanged("payableamt"); RaisePropertyChanged("formatpayableamt"); }
        }
        virtual public string formatpayableamt
        {
            // A null payable amount shows as "￥0.00", the same text as an actual zero.
            get { return m_payableamt == null ? "￥0.00" : "￥" + m_payableamt.Value.ToString("##0.00"); }
        }
        /// <summary>
        /// Non-nullable, so an unset paid amount reads 0 while an unset payableamt reads null.
        /// </summary>
        private decimal m_payamt;
        /// <summary>
        /// 实际金额
        /// 
        /// </summary>
        public decimal payamt
        {
            get { return m_payamt; }
            set { m_payamt = value; RaisePropertyChanged("payamt"); }
        }
        /// <summary>
        /// Starts as "" so the flag string is not null on a new record.
        /// </summary>
        private string m_payamttext = "";
        /// <summary>
        /// 支付方式标识 如 0111 标识 支付宝、微信、银联，现金支付
        /// </summary>
        public string payamttext
        {
            get { return m_payamttext; }
            set { m_payamttext = value; RaisePropertyChanged("payamttext"); }
        }
        private DateTime m_createtime = new DateTime();
        /// <summary>
        /// 开单时间
        /// 
        /// </summary>
        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        }
        private int m_upflag;
        /// <summary>
        /// 备用标志(历史数据是否完全上传)
        /// 
        /// </summary>
        public int upflag
        {
            get { return m_upflag; }
            set { m_upflag = value; RaisePropertyChanged("upflag"); }
        }
        private string m_remark;
        /// <summary>
        /// 备注
        /// 
        /// </summary>
        public string remark
        {
            get { return m_remark; }
            set { m_remark = value; RaisePropertyChanged("remark"); }
        }

        /// <summary>
        /// Starts at 1, unlike upflag, which starts at 0.
        /// </summary>
        private int m_appupdateflag = 1;
        public virtual int appupdateflag
        {
            get { return this.m_appupdateflag; }
            set { this.m_appupdateflag = value; RaisePropertyChanged("appupdateflag"); }
        }

        private decimal m_dutyamt;
        /// <summary>
        /// 销售员提成金额
        /// 
        /// </summary>
        public decimal dutyamt
        {
            get { return m_dutyamt; }
            set { m_dutyamt = value; RaisePropertyChanged("dutyamt"); }
        }
        private decimal m_presentqty;
        /// <summary>
        /// 赠品数量
        /// 
        /// </summary>
        public decimal presentqty
        {
            get { return m_presentqty; }
            set { m_presentqty = value; RaisePropertyChanged("presentqty"); }
        }
        private decimal m_presentamt;
        /// <summary>
        /// 赠品金额
        /// 
        /// </summary>
        public decimal presentamt
        {
            get { return m_presentamt; }
            set { m_presentamt = value; RaisePropertyChanged("presentamt"); }
        }
        private decimal m_discountamt;
        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal discountamt
        {
            get { return m_discountamt; }
            set { m_discountamt = value; RaisePropertyChanged("discountamt"); }
        }

    }
}
