/*
 * Holds one sale bill header as a change-notifying object: each setter stores its field and raises
 * notices through RaisePropertyChanged, and several getters derive amounts from other fields
 * instead of returning what was assigned. Money flows from retailamt, amt, payment, RemoveZero,
 * roundamt and rate into the derived discountamt, Dueinamt and the rate-divided Show values.
 * Setters of these inputs raise notices for the derived names so listeners re-read them. Some
 * getters write their result back into the backing field, so the order in which properties are
 * read can change what later reads return.
 */
using System;
 
namespace Models.DBModels
{
    [Serializable]

    public class t_sale_master_Model : NotificationObject {

        #region Model
        private int m_id ;
        private int m_spid ;
        private int m_sid ;
        private bool m_IsSelected ;
        private string m_saleid  ;
        private string m_billno  ;
        /// <summary>
        /// billdate, createtime and updatetime are not nullable, so an unassigned date reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime m_billdate = default(DateTime) ;
        /// <summary>
        /// cashid and BillWxTrade start as empty strings, while the other string fields start null.
        /// </summary>
        private string m_cashid  = "" ;
        private string m_cashname  ;
        private string m_cashcode  ;
        private string m_vipid  ;
        private string m_vipno  ;
        private string m_vipname  ;
        private string m_machno  ;
        private string m_tableno  ;
        private int m_personnum ;
        private string m_billflow  ;
        private decimal m_retailamt ;
        private decimal m_discountamt ;
        private decimal m_amt ;
        private decimal m_RemoveZero ;
        private decimal m_Showamt ;
        private decimal m_payment ;
        private decimal m_Showpayment ;
        private decimal m_ShowDueinamt ;
        private decimal m_Dueinamt ;
        /// <summary>
        /// rate starts at 1, so every Show value equals its base amount until a rate is assigned; a
        /// rate of 0 makes those getters skip the division.
        /// </summary>
        private decimal m_rate =1 ;
        private decimal m_roundamt ;
        private decimal m_change ;
        private string m_mallbill  ;
        private int m_saletype ;
        private string m_memo  ;
        private int m_makedataflag ;
        private int m_upflag ;
        /// <summary>
        /// status starts at 1 for a new object, while the other int flags start at 0.
        /// </summary>
        private int m_status =1 ;
        private DateTime m_createtime = default(DateTime) ;
        private DateTime m_updatetime = default(DateTime) ;
        private int m_billflag ;
        private string m_returnbillno  ;
        private string m_BillWxTrade = "";
        private decimal m_Billdiscountamt;
        private decimal m_deliveryfee;
        private string m_deliveryinfo;

        /// <summary>
        /// 主键ID
        /// </summary>
        public int id
        {
            set { m_id = value;
            RaisePropertyChanged("id");
            }
            get { return m_id; }
        }
        /// <summary>
        /// 商户ID
        /// </summary>
        public int spid
        {
            set { m_spid = value;
            RaisePropertyChanged("spid");
            }
            get { return m_spid; }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public int sid
        {
            set { m_sid = value;
            RaisePropertyChanged("sid");
            }
            get { return m_sid; }
        }
        /// <summary>
        /// IsSelected is virtual, so a derived class can change how selection is stored or
        /// announced.
        /// </summary>
        public virtual bool IsSelected
        {
            set { m_IsSelected = value;
            RaisePropertyChanged("IsSelected");
            }
            get { return m_IsSelected; }
        }
        /// <summary>
        /// 主键ID，UID
        /// </summary>
        public string saleid
        {
            set { m_saleid = value;
            RaisePropertyChanged("saleid");
            }
            get { return m_saleid; }
        }
        /// <summary>
        /// 销售单号
        /// </summary>
        public string billno
        {
            set { m_billno = value;
            RaisePropertyChanged("billno");
            }
            get { return m_billno; }
        }
        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime billdate
        {
            set { m_billdate = value;
            RaisePropertyChanged("billdate");
            }
            get { return m_billdate; }
        }
        /// <summary>
        /// 收银员ID
        /// </summary>
        public string cashid
        {
            set { m_cashid = value;
            RaisePropertyChanged("cashid");
            }
            get { return m_cashid; }
        }
        /// <summary>
        /// 收银员名称
        /// </summary>
        public string cashname
        {
            set { m_cashname = value;
            RaisePropertyChanged("cashname");
            }
            get { return m_cashname; }
        }
        /// <summary>
        /// 收银员工号
        /// </summary>
        public string cashcode
        {
            set { m_cashcode = value;
            RaisePropertyChanged("cashcode");
            }
            get { return m_cashcode; }
        }
        /// <summary>
        /// 会员ID
        /// </summary>
        public string vipid
        {
            set { m_vipid = value;
            RaisePropertyChanged("vipid");
            }
            get { return m_vipid; }
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vipno
        {
            set { m_vipno = value;
            RaisePropertyChanged("vipno");
            }
            get { return m_vipno; }
        }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vipname
        {
            set { m_vipname = value;
            RaisePropertyChanged("vipname");
            }
            get { return m_vipname; }
        }
        /// <summary>
        /// 机台号
        /// </summary>
        public string machno
        {
            set { m_machno = value;
            RaisePropertyChanged("machno");
            }
            get { return m_machno; }
        }
        /// <summary>
        /// 桌台号
        /// </summary>
        public string tableno
        {
            set { m_tableno = value;
            RaisePropertyChanged("tableno");
            }
            get { return m_tableno; }
        }
        /// <summary>
        /// 人数
        /// </summary>
        public int personnum
        {
            set { m_personnum = value;
            RaisePropertyChanged("personnum");
            }
            get { return m_personnum; }
        }
        /// <summary>
        /// 销售流水号
        /// </summary>
        public string billflow
        {
            set { m_billflow = value;
            RaisePropertyChanged("billflow");
            }
            get { return m_billflow; }
        }
        /// <summary>
        /// 零售金额
        /// </summary>
        public decimal retailamt
        {
            set { m_retailamt = value;
            RaisePropertyChanged("retailamt");
            }
            get { return m_retailamt; }
        }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal discountamt
        {
            // The assigned value is kept in m_discountamt, which the Billdiscountamt getter reads,
            // so a Billdiscountamt notice is raised here as well.
            set { m_discountamt = value;
                RaisePropertyChanged("discountamt");
                RaisePropertyChanged("Billdiscountamt");
            }
            // The getter derives the discount rather than returning the stored field: retailamt
            // minus amt minus roundamtbydetail, e.g. 120 - 100 - 0.4 = 19.6.
            get { return m_retailamt - m_amt - m_roundamtbydetail; }
        }

        /// <summary>
        /// m_roundamtbydetail is subtracted in the discountamt getter, so its setter also raises a
        /// discountamt notice.
        /// </summary>
        private decimal m_roundamtbydetail;

        public decimal roundamtbydetail
        {
            get { return m_roundamtbydetail; }
            set { m_roundamtbydetail = value; RaisePropertyChanged("roundamtbydetail");
            RaisePropertyChanged("discountamt");
            }
        }

        /// <summary>
        /// 实售金额
        /// </summary>
        public decimal amt
        {
            // Dueinamt, ShowDueinamt and Showamt all read m_amt, so changing amt raises their
            // notices too.
            set { m_amt = value;
            RaisePropertyChanged("amt");
            RaisePropertyChanged("Dueinamt");
            RaisePropertyChanged("ShowDueinamt");
            RaisePropertyChanged("Showamt");
            }
            // Reading amt rounds m_amt to two places in place with to-even rounding, e.g. 12.345
            // becomes 12.34; getters that read m_amt directly see the unrounded value until amt
            // has been read once.
            get { m_amt = Math.Round(m_amt, 2);
                return m_amt; }
        }

        public decimal RemoveZero {
            // RemoveZero is subtracted in both Showamt and Dueinamt, so changing it raises notices
            // for those and for ShowDueinamt.
            set { m_RemoveZero = value;
            RaisePropertyChanged("RemoveZero");
            RaisePropertyChanged("Showamt");
            RaisePropertyChanged("Dueinamt");
            RaisePropertyChanged("ShowDueinamt");
            }
            get { return m_RemoveZero; }
        }

        public decimal Showamt {
            set { m_Showamt = value;
            RaisePropertyChanged("Showamt");
            }
            get {
                // Showamt divides both amt and RemoveZero by rate and stores the result in
                // m_Showamt, e.g. amt 100, RemoveZero 0.5 and rate 2 give 50 - 0.25 = 49.75; with
                // rate 0 the last stored value is returned.
                if (m_rate != 0)
                {
                    m_Showamt = m_amt / m_rate - m_RemoveZero / m_rate;
                }
                return m_Showamt; }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal payment
        {
            // payment feeds Dueinamt and Showpayment, so notices for both are raised with it.
            set { m_payment = value;
            RaisePropertyChanged("payment");
            RaisePropertyChanged("Dueinamt");
            RaisePropertyChanged("Showpayment");
            }
            get { return m_payment; }
        }

        public decimal Showpayment
        {
            set { m_Showpayment = value;
            RaisePropertyChanged("Showpayment");
            }
            get {
                // With a non-zero rate Showpayment is payment divided by rate, e.g. payment 50 at
                // rate 0.5 gives 100; otherwise the last stored m_Showpayment is returned.
                if (m_rate != 0)
                {
                    m_Showpayment = m_payment / m_rate;
                }
                return m_Showpayment; }
        }

        public decimal ShowDueinamt
        {
            set { m_ShowDueinamt = value;
            RaisePropertyChanged("ShowDueinamt");
            }
            // ShowDueinamt reads the field m_Dueinamt, not the Dueinamt property, so it reflects
            // the value last computed by the Dueinamt getter or given to its setter; reading
            // Dueinamt first yields a current figure. With rate 2 a due of 30 shows as 15, and
            // with rate 0 the due is returned undivided.
            get { m_ShowDueinamt = m_Dueinamt;
                if (m_rate!= 0)
                {
                    m_ShowDueinamt = m_Dueinamt / m_rate;
                }
                
            return m_ShowDueinamt; }
        }

        public decimal Dueinamt
        {
            set { m_Dueinamt = value;
            RaisePropertyChanged("Dueinamt");
            RaisePropertyChanged("ShowDueinamt");
            }
            get {
                
                // With billflag 0 a negative remainder is clamped to 0: amt 100, payment 120 and
                // RemoveZero 0 give -20, which is reported as 0.
                if (m_billflag == 0)
                {
                    m_Dueinamt = m_amt - m_payment - m_RemoveZero < 0 ? 0 : Math.Round((m_amt - m_payment - m_RemoveZero), 2);
                }
                else {
                    // Any other billflag keeps the sign, so the same inputs give -20.
                    m_Dueinamt = Math.Round((m_amt - m_payment - m_RemoveZero), 2);
                }
                
                // Any result under one cent in either direction is reported as exactly 0, and the
                // result is stored in m_Dueinamt for ShowDueinamt to read.
                if (Math.Abs(m_Dueinamt) < 0.01M)
                {
                    m_Dueinamt = 0;
                }
                return m_Dueinamt;
            }

        }

        /// <summary>
        /// 汇率
        /// </summary>
        public decimal rate
        {
            // rate divides every Show value, so all three of their notices are raised when it
            // changes.
            set { m_rate = value;
                RaisePropertyChanged("rate");
                RaisePropertyChanged("ShowDueinamt");
                RaisePropertyChanged("Showpayment");
                RaisePropertyChanged("Showamt");
            }
            get { return m_rate; }
        }

        public decimal Billdiscountamt
        {
            set { m_Billdiscountamt = value;
            RaisePropertyChanged("Billdiscountamt");
            }
            // Sums the value last assigned to discountamt, held in m_discountamt and not the
            // derived discountamt getter, with roundamt, e.g. 19.6 + 0.4 = 20.
            get { return m_discountamt +m_roundamt; }
        }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal roundamt
        {
            // roundamt is part of Billdiscountamt, so changing it raises that notice as well.
            set { m_roundamt = value;
            RaisePropertyChanged("roundamt");
            RaisePropertyChanged("Billdiscountamt");
            }
            get { return m_roundamt; }
        }
        /// <summary>
        /// 现金找回金额
        /// </summary>
        public decimal change
        {
            set { m_change = value;
            RaisePropertyChanged("change");
            }
            get { return m_change; }
        }
        /// <summary>
        /// 商场小票号
        /// </summary>
        public string mallbill
        {
            set { m_mallbill = value;
            RaisePropertyChanged("mallbill");
            }
            get { return m_mallbill; }
        }
        /// <summary>
        /// 销售类型
        /// </summary>
        public int saletype
        {
            set { m_saletype = value;
            RaisePropertyChanged("saletype");
            }
            get { return m_saletype; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { m_memo = value;
            RaisePropertyChanged("memo");
            }
            get { return m_memo; }
        }
        /// <summary>
        /// 处理标志
        /// </summary>
        public int makedataflag
        {
            set { m_makedataflag = value;
            RaisePropertyChanged("makedataflag");
            }
            get { return m_makedataflag; }
        }
        /// <summary>
        /// 上传标志
        /// </summary>
        public int upflag
        {
            set { m_upflag = value;
            RaisePropertyChanged("upflag");
            }
            get { return m_upflag; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int status
        {
            set { m_status = value;
            RaisePropertyChanged("status");
            }
            get { return m_status; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createtime
        {
            set { m_createtime = value;
            RaisePropertyChanged("createtime");
            }
            get { return m_createtime; }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime updatetime
        {
            set { m_updatetime = value;
            RaisePropertyChanged("updatetime");
            }
            get { return m_updatetime; }
        }
        /// <summary>
        /// 票据标志
        /// </summary>
        public int billflag
        {
            // billflag selects how the Dueinamt getter treats a negative remainder; only
            // billflag's own notice is raised here.
            set { m_billflag = value;
            RaisePropertyChanged("billflag");
            }
            get { return m_billflag; }
        }
        /// <summary>
        /// 退货时被退时的单号
        /// </summary>
        public string returnbillno
        {
            set { m_returnbillno = value;
            RaisePropertyChanged("returnbillno");
            }
            get { return m_returnbillno; }
        }

        public string BillWxTrade
        {
            get { return m_BillWxTrade; }
            set { m_BillWxTrade = value;
            RaisePropertyChanged("BillWxTrade");
            }
        }

        /// <summary>
        /// 送货费
        /// </summary>
        public decimal deliveryfee
        {
            get { return m_deliveryfee; }
            set { m_deliveryfee = value; RaisePropertyChanged("deliveryfee"); }
        }
        /// <summary>
        /// 送货地址
        /// </summary>
        public string deliveryinfo
        {
            get { return m_deliveryinfo; }
            set { m_deliveryinfo = value; RaisePropertyChanged("deliveryinfo"); }
        }

        #endregion Model
    }
}
