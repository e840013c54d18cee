/*
 * Holds one bill header whose rows live in DetailList, a List of t_cg_stockin_detail_Model, plus
 * two display strings derived from numeric codes. Each stored property follows the same pattern:
 * the setter writes the private field and calls the inherited RaisePropertyChanged with the
 * property name. retstatus and status each raise a second notification for their derived text,
 * retstatusdesc and statusdesc. Those getters compute a label from the current code instead of
 * returning a stored value. billamt is stored, not summed from the rows, so it changes only when a
 * caller assigns it.
 */
namespace Models.DBModels
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_cg_stockin_master_Model : NotificationObject
    {
        private decimal m_billamt;
        private string m_billid;
        private string m_billno;
        private int m_billtype;
        private string m_buyerid;
        private string m_buyername;
        private int m_bsid;
        /// <summary>
        /// createtime, paydate and signtime are initialised to new DateTime(), the same value as
        /// default(DateTime), so they read DateTime.MinValue until assigned.
        /// </summary>
        private DateTime m_createtime = new DateTime();
        private string m_createid;
        private string m_createname;
        /// <summary>
        /// No initialiser, so DetailList is null on a new instance; code that adds rows must assign
        /// a list first or it gets a NullReferenceException.
        /// </summary>
        private List<t_cg_stockin_detail_Model> m_DetailList;
        private DateTime m_paydate = new DateTime();
        private long m_id;
        private string m_refbillid;
        private string m_refbillno;
        private string m_remark;
        private int m_retstatus;
        private string m_retstatusdesc;
        private DateTime m_signtime = new DateTime();
        private string m_signid;
        private string m_signname;
        private int m_sid;
        private int m_spid;
        private int m_status;
        private string m_statusdesc;
        private string m_supid;
        private string m_supname;
        private string m_wdtdisbillno;
        private string m_wdtorgcode;

        /// <summary>
        /// billamt is independent of the detail rows: with two rows whose amt are 10 and 5, billamt
        /// still reads 0 until a caller assigns 15.
        /// </summary>
        public decimal billamt
        {
            get
            {
                return this.m_billamt;
            }
            set
            {
                this.m_billamt = value;
                this.RaisePropertyChanged("billamt");
            }
        }

        public string billid
        {
            get
            {
                return this.m_billid;
            }
            set
            {
                this.m_billid = value;
                this.RaisePropertyChanged("billid");
            }
        }

        public string billno
        {
            get
            {
                return this.m_billno;
            }
            set
            {
                this.m_billno = value;
                this.RaisePropertyChanged("billno");
            }
        }

        public int billtype
        {
            get
            {
                return this.m_billtype;
            }
            set
            {
                this.m_billtype = value;
                this.RaisePropertyChanged("billtype");
            }
        }

        /// <summary>
        /// buyerid and buyername, createid and createname, signid and signname, and supid and
        /// supname are pairs set separately; assigning an id never fills the matching name.
        /// </summary>
        public string buyerid
        {
            get
            {
                return this.m_buyerid;
            }
            set
            {
                this.m_buyerid = value;
                this.RaisePropertyChanged("buyerid");
            }
        }

        public string buyername
        {
            get
            {
                return this.m_buyername;
            }
            set
            {
                this.m_buyername = value;
                this.RaisePropertyChanged("buyername");
            }
        }

        /// <summary>
        /// bsid, sid and spid are plain ints starting at 0; nothing in this class assigns or
        /// relates them.
        /// </summary>
        public int bsid
        {
            get
            {
                return this.m_bsid;
            }
            set
            {
                this.m_bsid = value;
                this.RaisePropertyChanged("bsid");
            }
        }

        public DateTime createtime
        {
            get
            {
                return this.m_createtime;
            }
            set
            {
                this.m_createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }

        public string createid
        {
            get
            {
                return this.m_createid;
            }
            set
            {
                this.m_createid = value;
                this.RaisePropertyChanged("createid");
            }
        }

        public string createname
        {
            get
            {
                return this.m_createname;
            }
            set
            {
                this.m_createname = value;
                this.RaisePropertyChanged("createname");
            }
        }

        public List<t_cg_stockin_detail_Model> DetailList
        {
            get
            {
                return this.m_DetailList;
            }
            set
            {
                // The setter stores the list reference it is given, so caller and model share one
                // list. Adding or removing rows through it raises no notification here; only
                // assigning a new list does.
                this.m_DetailList = value;
                this.RaisePropertyChanged("DetailList");
            }
        }

        public DateTime paydate
        {
            get
            {
                return this.m_paydate;
            }
            set
            {
                this.m_paydate = value;
                this.RaisePropertyChanged("paydate");
            }
        }

        public long id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
                this.RaisePropertyChanged("id");
            }
        }

        /// <summary>
        /// refbillid and refbillno are set separately; assigning one does not fill or check the
        /// other.
        /// </summary>
        public string refbillid
        {
            get
            {
                return this.m_refbillid;
            }
            set
            {
                this.m_refbillid = value;
                this.RaisePropertyChanged("refbillid");
            }
        }

        public string refbillno
        {
            get
            {
                return this.m_refbillno;
            }
            set
            {
                this.m_refbillno = value;
                this.RaisePropertyChanged("refbillno");
            }
        }

        public string remark
        {
            get
            {
                return this.m_remark;
            }
            set
            {
                this.m_remark = value;
                this.RaisePropertyChanged("remark");
            }
        }

        public int retstatus
        {
            get
            {
                return this.m_retstatus;
            }
            set
            {
                this.m_retstatus = value;
                this.RaisePropertyChanged("retstatus");
                // retstatusdesc is notified as well because its getter reads m_retstatus, so its
                // value changes here even though nothing assigns retstatusdesc.
                this.RaisePropertyChanged("retstatusdesc");
            }
        }

        public string retstatusdesc
        {
            get
            {
                // The text comes from m_retstatus alone: 2 and 3 each map to their own fixed
                // label. Every other code, including 0, 1 or a negative value, leaves the switch
                // and gets the default label returned below.
                switch (this.m_retstatus)
                {
                    case 2:
                        return "已部分退货";

                    case 3:
                        return "已全部退货";
                }
                return "未退货";
            }
            set
            {
                this.m_retstatusdesc = value;
                this.RaisePropertyChanged("retstatusdesc");
            }
        }

        public DateTime signtime
        {
            get
            {
                return this.m_signtime;
            }
            set
            {
                this.m_signtime = value;
                this.RaisePropertyChanged("signtime");
            }
        }

        public string signid
        {
            get
            {
                return this.m_signid;
            }
            set
            {
                this.m_signid = value;
                this.RaisePropertyChanged("signid");
            }
        }

        public string signname
        {
            get
            {
                return this.m_signname;
            }
            set
            {
                this.m_signname = value;
                this.RaisePropertyChanged("signname");
            }
        }

        public int sid
        {
            get
            {
                return this.m_sid;
            }
            set
            {
                this.m_sid = value;
                this.RaisePropertyChanged("sid");
            }
        }

        public int spid
        {
            get
            {
                return this.m_spid;
            }
            set
            {
                this.m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }

        public int status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
                this.RaisePropertyChanged("status");
                // statusdesc depends on m_status, so it is notified here too; without this line a
                // listener of statusdesc would not learn that its value changed.
                this.RaisePropertyChanged("statusdesc");
            }
        }

        public string statusdesc
        {
            get
            {
                // Only a status of exactly 1 yields the first label. 0, 2 or any other value
                // yields the second, so a status of 2 reads the same as 0.
                if (this.m_status == 1)
                {
                    return "已审核";
                }
                return "未审核";
            }
            set
            {
                this.m_statusdesc = value;
                this.RaisePropertyChanged("statusdesc");
            }
        }

        public string supid
        {
            get
            {
                return this.m_supid;
            }
            set
            {
                this.m_supid = value;
                this.RaisePropertyChanged("supid");
            }
        }

        public string supname
        {
            get
            {
                return this.m_supname;
            }
            set
            {
                this.m_supname = value;
                this.RaisePropertyChanged("supname");
            }
        }

        /// <summary>
        /// wdtdisbillno and wdtorgcode are plain strings with no default and no link to billno or
        /// any other member.
        /// </summary>
        public string wdtdisbillno
        {
            get
            {
                return this.m_wdtdisbillno;
            }
            set
            {
                this.m_wdtdisbillno = value;
                this.RaisePropertyChanged("wdtdisbillno");
            }
        }

        public string wdtorgcode
        {
            get
            {
                return this.m_wdtorgcode;
            }
            set
            {
                this.m_wdtorgcode = value;
                this.RaisePropertyChanged("wdtorgcode");
            }
        }
    }
}
