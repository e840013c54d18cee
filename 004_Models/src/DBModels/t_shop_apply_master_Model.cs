/*
 * Holds one headquarters allocation request: the bill header, who created and audited it, its
 * validity date, its transfer progress, its total amount and a list of detail rows. Every setter
 * stores the value and calls RaisePropertyChanged with the property's own name. status and dhflag
 * also raise the names of showstatus and dhflagdesc, whose text is worked out from those two
 * integers on every read. billamt is a stored value and is not summed from DetailList here.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// 总部配货申请单_主表
    /// </summary>
    [Serializable]
    public class t_shop_apply_master_Model : NotificationObject
    {
        #region 变量

        private long m_id;
        private int m_spid;
        private int m_sid;
        private int m_sendsid;
        private string m_sendname;
        private int m_applysid;
        private string m_billid;
        private string m_billno;
        private String m_createid;
        private String m_createname;
        /// <summary>
        /// Dates start at DateTime.MinValue, which is also what default(DateTime) gives. A bill
        /// that was never audited therefore reads MinValue in signtime, and a caller can test for
        /// "not set" by comparing with DateTime.MinValue.
        /// </summary>
        private DateTime m_createtime = DateTime.MinValue;
        private string m_signid;
        private string m_signname;
        private DateTime m_signtime = DateTime.MinValue;
        private int m_status;
        private string m_showstatus = "";
        private DateTime m_validdate = DateTime.MinValue;
        private int m_dhflag;
        private string m_dhflagdesc = "";
        private decimal m_billamt;
        private string m_remark;
        /// <summary>
        /// Starts as null and no code in this class creates it, so a caller must assign a list
        /// before adding detail rows.
        /// </summary>
        private List<t_shop_apply_detail_Model> m_DetailList;
        #endregion

        #region 构造函数

        /// <summary>
        /// Leaves every field at its initializer: the dates at MinValue, the display strings empty,
        /// the numbers at zero and the other strings and the list at null.
        /// </summary>
        public t_shop_apply_master_Model()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public long id
        {
            get => m_id;
            set
            {
                m_id = value;
                RaisePropertyChanged("id");
            }
        }

        /// <summary>
        /// 总店编号
        /// </summary>
        public int spid
        {
            get => m_spid;
            set
            {
                m_spid = value;
                RaisePropertyChanged("spid");
            }
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public int sid
        {
            get => m_sid;
            set
            {
                m_sid = value;
                RaisePropertyChanged("sid");
            }
        }


        /// <summary>
        /// 来源门店
        /// </summary>
        public int sendsid
        {
            get => m_sendsid;
            set
            {
                // sendsid and sendname are separate fields, and setting one does not change or
                // check the other.
                m_sendsid = value;
                RaisePropertyChanged("sendsid");
            }
        }

        /// <summary>
        /// 来源门店
        /// </summary>
        public string sendname
        {
            get => m_sendname;
            set
            {
                m_sendname = value;
                RaisePropertyChanged("sendname");
            }
        }

        /// <summary>
        /// 申请门店编号
        /// </summary>
        public int applysid
        {
            get => m_applysid;
            set
            {
                // applysid is kept apart from sid; nothing here ties the two numbers together.
                m_applysid = value;
                RaisePropertyChanged("applysid");
            }
        }

        /// <summary>
        /// 单据ID
        /// </summary>
        public string billid
        {
            get => m_billid;
            set
            {
                m_billid = value;
                RaisePropertyChanged("billid");
            }
        }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string billno
        {
            get => m_billno;
            set
            {
                m_billno = value;
                RaisePropertyChanged("billno");
            }
        }

        /// <summary>
        /// 制单人ID
        /// </summary>
        public string createid
        {
            get => m_createid;
            set
            {
                m_createid = value;
                RaisePropertyChanged("createid");
            }
        }

        /// <summary>
        /// 制单人名称
        /// </summary>
        public string createname
        {
            get => m_createname;
            set
            {
                m_createname = value;
                RaisePropertyChanged("createname");
            }
        }

        /// <summary>
        /// 制单时间
        /// </summary>
        public DateTime createtime
        {
            get => m_createtime;
            set
            {
                m_createtime = value;
                RaisePropertyChanged("createtime");
            }
        }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public string signid
        {
            get => m_signid;
            set
            {
                m_signid = value;
                RaisePropertyChanged("signid");
            }
        }

        /// <summary>
        /// 审核人名称
        /// </summary>
        public string signname
        {
            get => m_signname;
            set
            {
                m_signname = value;
                RaisePropertyChanged("signname");
            }
        }

        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime signtime
        {
            get => m_signtime;
            set
            {
                m_signtime = value;
                RaisePropertyChanged("signtime");
            }
        }

        /// <summary>
        /// 状态(0未审1已审)
        /// </summary>
        public int status
        {
            get => m_status;
            set
            {
                // The showstatus name is raised as well, because showstatus has no stored source
                // of its own and its getter reads m_status.
                m_status = value;
                RaisePropertyChanged("status");
                RaisePropertyChanged("showstatus");
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string showstatus
        {
            get
            {
                // Only 1 maps to 已审核 (audited). 0, the value of a new model, and any other number
                // such as 2 or -1 fall to default and show 未审核 (not audited).
                switch (m_status)
                {
                    case 1:
                        return "已审核";
                    default:
                        return "未审核";
                }
            }
            set
            {
                m_showstatus = value;
                RaisePropertyChanged("showstatus");
            }
        }

        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime validdate
        {
            get => m_validdate;
            set
            {
                m_validdate = value;
                RaisePropertyChanged("validdate");
            }
        }

        /// <summary>
        /// 调货标志(1未完成2部分完成3已完成)
        /// </summary>
        public int dhflag
        {
            get => m_dhflag;
            set
            {
                // The dhflagdesc name is raised as well, because its text is derived from m_dhflag
                // on each read.
                m_dhflag = value;
                RaisePropertyChanged("dhflag");
                RaisePropertyChanged("dhflagdesc");
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string dhflagdesc
        {
            get
            {
                // 2 gives 部分完成 (partly done) and 3 gives 已完成 (done). 1, the unset 0 and any other
                // number show 未完成 (not done), so a freshly created model reads as not done.
                switch (m_dhflag)
                {
                    case 2:
                        return "部分完成";
                    case 3:
                        return "已完成";
                    default:
                        return "未完成";
                }
            }
            set
            {
                m_dhflagdesc = value;
                RaisePropertyChanged("dhflagdesc");
            }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal billamt
        {
            get => m_billamt;
            set
            {
                // Kept exactly as assigned. Changing DetailList or its rows does not recalculate
                // this total.
                m_billamt = value;
                RaisePropertyChanged("billamt");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            get => m_remark;
            set
            {
                m_remark = value;
                RaisePropertyChanged("remark");
            }
        }

        /// <summary>
        /// t_shop_apply_detail配货申请单_情表集合
        /// </summary>
        public List<t_shop_apply_detail_Model> DetailList
        {
            get => m_DetailList;
            set
            {
                // Assigning a new list raises DetailList, but adding or removing items in the same
                // List<T> raises nothing, since List<T> has no change events.
                m_DetailList = value;
                RaisePropertyChanged("DetailList");
            }
        }
        #endregion


    }
}
