/*
 * Holds one payment line of an operator record: payment method, sale, payable and paid amounts,
 * transaction type and flags. Each setter stores its value and calls the inherited
 * RaisePropertyChanged with its name. payableamt is computed on read from saleamt and
 * handoverflag, and itypedesc is computed on read from itype.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_sale_jkd_detail_Model : NotificationObject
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
        /// 导购开单主表ID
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
        /// 商品销售单号
        /// 
        /// </summary>
        public string flowno
        {
            get { return m_flowno; }
            set { m_flowno = value; RaisePropertyChanged("flowno"); }
        }
        private string m_paywayid;
        /// <summary>
        /// 付款方式代码
        /// 
        /// </summary>
        public string paywayid
        {
            get { return m_paywayid; }
            set { m_paywayid = value; RaisePropertyChanged("paywayid"); }
        }
        private string m_payway;
        /// <summary>
        /// 付款方式名称
        /// 
        /// </summary>
        public string payway
        {
            get { return m_payway; }
            set { m_payway = value; RaisePropertyChanged("payway"); }
        }
        private decimal m_saleamt;
        /// <summary>
        /// 销售金额
        /// 
        /// </summary>
        public decimal saleamt
        {
            get { return m_saleamt; }
            set { m_saleamt = value; RaisePropertyChanged("saleamt"); }
        }
        private decimal m_payableamt;
        /// <summary>
        /// 应收金额
        /// 
        /// </summary>
        public decimal payableamt
        {
            get {
                // Only handoverflag 1 counts the sale amount as payable. A saleamt of 50 gives 50
                // when the flag is 1, and 0 when the flag is 0 or any other value.
                if (m_handoverflag == 1)
                    return m_saleamt;
                else
                    return 0;
            }
            set { m_payableamt = value; RaisePropertyChanged("payableamt"); }
        }
        private decimal m_payamt;
        /// <summary>
        /// 实收金额
        /// 
        /// </summary>
        public decimal payamt
        {
            get { return m_payamt; }
            set { m_payamt = value; RaisePropertyChanged("payamt"); }
        }
        private int m_itype;
        /// <summary>
        /// 交易类别
        /// 
        /// </summary>
        public int itype
        {
            get { return m_itype; }
            // Also raises itypedesc because that text is looked up from itype on each read.
            set { m_itype = value; RaisePropertyChanged("itype"); RaisePropertyChanged("itypedesc"); }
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
        /// Read by the payableamt getter, where the value 1 makes the sale amount payable.
        /// </summary>
        private int m_handoverflag;
        /// <summary>
        /// 支付标志
        /// </summary>
        public int handoverflag
        {
            get { return m_handoverflag; }
            set { m_handoverflag = value; RaisePropertyChanged("handoverflag"); }
        }
        /// <summary>
        /// Starts at 1, matching appupdateflag in t_sale_jkd_Model.
        /// </summary>
        private int m_appupdateflag =1;
        public virtual int appupdateflag
        {
            get { return this.m_appupdateflag; }
            set { this.m_appupdateflag = value; RaisePropertyChanged("appupdateflag"); }
        }

        private string m_itypedesc;
        public string itypedesc
        {
            get
            {
                // Maps transaction types 1 to 5 to fixed labels; 0, negative numbers and anything
                // above 5 give an empty string.
                switch (m_itype)
                {
                    case 1://消费
                        return "消费";
                    case 2://会员充值
                        return "会员充值";
                    case 3://会员发卡
                        return "会员发卡";
                    case 4://会员退卡
                        return "会员退卡";
                    case 5://会员购买次卡
                        return "会员购买次卡";
                    default:
                        return "";
                }
            }
            set { m_itypedesc = value; RaisePropertyChanged("itypedesc"); }
        }
    }
}
