/*
 * Adds to the payment method row the data of one payment made with it: a selection flag, three
 * amounts, the member's vipid, vipno, vipname, viptypeid and vipnowmoney, a voucher, and three wx
 * strings. Inherited columns come from t_payway_info_Model. Each setter here, as there, saves the
 * field and passes its exact property name to RaisePropertyChanged. Being [Serializable], a whole
 * payment with these fields can be copied by DeepClone.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Payment method as offered on the pay screen: the t_bi_payway row plus the amount and the member or online-pay details of one payment.
    /// </summary>
    [Serializable]
    public class PaywayinfoModel : t_payway_info_Model
    {
        private bool m_IsSelected;
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; this.RaisePropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// payamt, rramt and faceamt are three separate decimals with no link between them in this
        /// class; each starts at 0 and changes only when a caller assigns it.
        /// </summary>
        private decimal m_payamt;
        public decimal payamt
        {
            get { return m_payamt; }
            set { m_payamt = value; this.RaisePropertyChanged("payamt"); }
        }

        private decimal m_rramt;
        public decimal rramt
        {
            get { return m_rramt; }
            set { m_rramt = value; this.RaisePropertyChanged("rramt"); }
        }

        private decimal m_faceamt;
        public decimal faceamt
        {
            get { return m_faceamt; }
            set { m_faceamt = value; this.RaisePropertyChanged("faceamt"); }
        }

        /// <summary>
        /// vipid through vipnowmoney are plain values set by callers; nothing in this class ties
        /// them to a t_vip_info_Model, so they keep whatever was last assigned.
        /// </summary>
        private string m_vipid;
        public string vipid
        {
            get { return m_vipid; }
            set { m_vipid = value; this.RaisePropertyChanged("vipid"); }
        }

        private string m_vipno;
        public string vipno
        {
            get { return m_vipno; }
            set { m_vipno = value; this.RaisePropertyChanged("vipno"); }
        }

        private string m_vipname;
        public string vipname
        {
            get { return m_vipname; }
            set { m_vipname = value; this.RaisePropertyChanged("vipname"); }
        }

        private string m_viptypeid;
        public string viptypeid
        {
            get { return m_viptypeid; }
            set { m_viptypeid = value; this.RaisePropertyChanged("viptypeid"); }
        }

        private decimal m_vipnowmoney;
        public decimal vipnowmoney
        {
            get { return m_vipnowmoney; }
            set { m_vipnowmoney = value; this.RaisePropertyChanged("vipnowmoney"); }
        }

        private string m_voucher;
        public string voucher
        {
            get { return m_voucher; }
            set { m_voucher = value; this.RaisePropertyChanged("voucher"); }
        }

        /// <summary>
        /// The three wx strings are null until assigned and, like every property here, are
        /// serialized by DeepClone with the rest of the payment.
        /// </summary>
        private string m_wxtrade;
        public string wxtrade
        {
            get { return m_wxtrade; }
            set { m_wxtrade = value; this.RaisePropertyChanged("wxtrade"); }
        }

        private string m_wxrefund;
        public string wxrefund
        {
            get { return m_wxrefund; }
            set { m_wxrefund = value; this.RaisePropertyChanged("wxrefund"); }
        }

        private string m_wxclientid;
        public string wxclientid
        {
            get { return m_wxclientid; }
            set { m_wxclientid = value; this.RaisePropertyChanged("wxclientid"); }
        }

    }
}
