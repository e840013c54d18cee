/*
 * Holds one payment record: billno, three decimal amounts (amt, sendamt, payamt), status and
 * billtype, the member's vipid and vipname with an openid, a memo, timestamps, leshua_order_id,
 * mbillid, the payment method's id and name, and fid and fno. Each setter stores its value and
 * calls RaisePropertyChanged with its own name. Nothing here computes one amount from another or
 * checks that they add up.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    /// <summary>
    /// 微信支付记录表数据实体类
    /// </summary>
    [Serializable]
    public class wx_pay_recode_Model : NotificationObject
    {
        #region 属性
        #region 公有属性

        /// <summary>
        /// id is an int, while billno is a separate string, and nothing in this class ties the two.
        /// </summary>
        private int m_id = default(int);

        public int id
        {
            get { return m_id; }
            set { m_id = value; RaisePropertyChanged("id"); }
        }

        private int m_spid = default(int);

        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; RaisePropertyChanged("spid"); }
        }

        private int m_sid = default(int);

        public int sid
        {
            get { return m_sid; }
            set { m_sid = value; RaisePropertyChanged("sid"); }
        }
        private string m_billno = default(string);

        public string billno
        {
            get { return m_billno; }
            set { m_billno = value; RaisePropertyChanged("billno"); }
        }
        /// <summary>
        /// amt, sendamt and payamt are independent decimals starting at 0. No setter recomputes or
        /// validates one against another.
        /// </summary>
        private decimal m_amt = default(decimal);

        public decimal amt
        {
            get { return m_amt; }
            set { m_amt = value; RaisePropertyChanged("amt"); }
        }
        private decimal m_sendamt = default(decimal);

        public decimal sendamt
        {
            get { return m_sendamt; }
            set { m_sendamt = value; RaisePropertyChanged("sendamt"); }
        }
        private decimal m_payamt = default(decimal);

        public decimal payamt
        {
            get { return m_payamt; }
            set { m_payamt = value; RaisePropertyChanged("payamt"); }
        }
        /// <summary>
        /// status and billtype are int codes with no constants or checks in this class, and both
        /// start at 0.
        /// </summary>
        private int m_status = default(int);

        public int status
        {
            get { return m_status; }
            set { m_status = value; RaisePropertyChanged("status"); }
        }
        private int m_billtype = default(int);

        public int billtype
        {
            get { return m_billtype; }
            set { m_billtype = value; RaisePropertyChanged("billtype"); }
        }
        private string m_vipid = default(string);

        public string vipid
        {
            get { return m_vipid; }
            set { m_vipid = value; RaisePropertyChanged("vipid"); }
        }

        private string m_vipname = default(string);

        public string vipname
        {
            get { return m_vipname; }
            set { m_vipname = value; RaisePropertyChanged("vipname"); }
        }

        /// <summary>
        /// openid is a string stored beside vipid and vipname, with no link enforced between them.
        /// </summary>
        private string m_openid = default(string);

        public string openid
        {
            get { return m_openid; }
            set { m_openid = value; RaisePropertyChanged("openid"); }
        }
        private string m_memo = default(string);

        public string memo
        {
            get { return m_memo; }
            set { m_memo = value; RaisePropertyChanged("memo"); }
        }
        /// <summary>
        /// updatetime is declared before createtime here. Both are non-nullable and read as
        /// DateTime.MinValue until set.
        /// </summary>
        DateTime m_updatetime = default(DateTime);

        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; RaisePropertyChanged("updatetime"); }
        }
        DateTime m_createtime = default(DateTime);

        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        }
        /// <summary>
        /// Stored as given. The change notice uses the exact name leshua_order_id, underscores
        /// included.
        /// </summary>
        private string m_leshua_order_id = default(string);

        public string leshua_order_id
        {
            get { return m_leshua_order_id; }
            set { m_leshua_order_id = value; RaisePropertyChanged("leshua_order_id"); }
        }
        /// <summary>
        /// mbillid is a string separate from billno, and nothing here keeps them consistent.
        /// </summary>
        private string m_mbillid = default(string);

        public string mbillid
        {
            get { return m_mbillid; }
            set { m_mbillid = value; RaisePropertyChanged("mbillid"); }
        }
        /// <summary>
        /// payid and payname are set separately, so nothing keeps the name matched to the id.
        /// </summary>
        private string m_payid = default(string);

        public string payid
        {
            get { return m_payid; }
            set { m_payid = value; RaisePropertyChanged("payid"); }
        }

        private string m_payname = default(string);

        public string payname
        {
            get { return m_payname; }
            set { m_payname = value; RaisePropertyChanged("payname"); }
        }
        /// <summary>
        /// fid and fno are plain strings, both null until set, and each raises its notice under its
        /// own name.
        /// </summary>
        private string m_fid = default(string);

        public string fid
        {
            get { return m_fid; }
            set { m_fid = value; RaisePropertyChanged("fid"); }
        }

        private string m_fno = default(string);

        public string fno
        {
            get { return m_fno; }
            set { m_fno = value; RaisePropertyChanged("fno"); }
        }



        #endregion
        #region 辅助属性

        #endregion
        #endregion
    }
}
