/*
 * Represents one member row as bindable properties, one backing field each, where every setter
 * assigns the field and then calls RaisePropertyChanged with the property's name, even when the
 * value has not changed. Dates that may be absent are DateTime? and read null until set, while
 * createtime and updatetime are plain DateTime and read DateTime.MinValue; money and point totals
 * are decimals starting at 0. MemberInfoModel derives from this class, so any property added or
 * renamed here also appears on it, and [Serializable] lets DeepClone copy both.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Member (VIP card) record, table t_vip_info; one property per column.
    /// </summary>
    [Serializable]
    public class t_vip_info_Model : NotificationObject
    {
        /// <summary>
        /// id, spid and sid are ints defaulting to 0, while vipid further down is a string; they
        /// are separate values, and none is computed from another.
        /// </summary>
        private int m_id;
        public int id
        {
            get { return m_id; }
            set { m_id = value; this.RaisePropertyChanged("id"); }
        }

        private int m_spid;
        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; this.RaisePropertyChanged("spid"); }
        }

        private int m_sid;
        public int sid
        {
            get { return m_sid; }
            set { m_sid = value; this.RaisePropertyChanged("sid"); }
        }

        /// <summary>
        /// typeid is a string; MemberInfoModel keeps typename next to it, and nothing here keeps
        /// the two in step.
        /// </summary>
        private string m_typeid;
        public string typeid
        {
            get { return m_typeid; }
            set { m_typeid = value; this.RaisePropertyChanged("typeid"); }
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

        private string m_mobile;
        public string mobile
        {
            get { return m_mobile; }
            set { m_mobile = value; this.RaisePropertyChanged("mobile"); }
        }

        private string m_address;
        public string address
        {
            get { return m_address; }
            set { m_address = value; this.RaisePropertyChanged("address"); }
        }

        /// <summary>
        /// password is held as an ordinary string property, so it is named in change notifications
        /// and written out by DeepClone like every other field.
        /// </summary>
        private string m_password;
        public string password
        {
            get { return m_password; }
            set { m_password = value; this.RaisePropertyChanged("password"); }
        }

        /// <summary>
        /// birthday is nullable, so a member with no birthday gives null rather than
        /// DateTime.MinValue; callers need HasValue or a null check before using .Value, which
        /// throws InvalidOperationException on null.
        /// </summary>
        private DateTime? m_birthday;
        public DateTime? birthday
        {
            get { return m_birthday; }
            set { m_birthday = value; this.RaisePropertyChanged("birthday"); }
        }

        /// <summary>
        /// birthdaylan is an int kept apart from birthday; setting one does not touch the other.
        /// </summary>
        private int m_birthdaylan;
        public int birthdaylan
        {
            get { return m_birthdaylan; }
            set { m_birthdaylan = value; this.RaisePropertyChanged("birthdaylan"); }
        }

        private string m_sex;
        public string sex
        {
            get { return m_sex; }
            set { m_sex = value; this.RaisePropertyChanged("sex"); }
        }

        private string m_idcardno;
        public string idcardno
        {
            get { return m_idcardno; }
            set { m_idcardno = value; this.RaisePropertyChanged("idcardno"); }
        }

        /// <summary>
        /// The card id strings and wxopenid are stored as assigned, with no check that they are
        /// unique among members.
        /// </summary>
        private string m_rfcardid;
        public string rfcardid
        {
            get { return m_rfcardid; }
            set { m_rfcardid = value; this.RaisePropertyChanged("rfcardid"); }
        }

        private string m_jscardid;
        public string jscardid
        {
            get { return m_jscardid; }
            set { m_jscardid = value; this.RaisePropertyChanged("jscardid"); }
        }

        private string m_wxopenid;
        public string wxopenid
        {
            get { return m_wxopenid; }
            set { m_wxopenid = value; this.RaisePropertyChanged("wxopenid"); }
        }

        /// <summary>
        /// validflag and validdate are independent: a nonzero flag with a null date, or the
        /// reverse, is accepted, so any expiry rule must combine them in the caller.
        /// </summary>
        private int m_validflag;
        public int validflag
        {
            get { return m_validflag; }
            set { m_validflag = value; this.RaisePropertyChanged("validflag"); }
        }

        private DateTime? m_validdate;
        public DateTime? validdate
        {
            get { return m_validdate; }
            set { m_validdate = value; this.RaisePropertyChanged("validdate"); }
        }

        private int m_overflag;
        public int overflag
        {
            get { return m_overflag; }
            set { m_overflag = value; this.RaisePropertyChanged("overflag"); }
        }

        /// <summary>
        /// overmoney, nowpoint, nowmoney and the other totals are decimals, so sums such as 0.1m +
        /// 0.2m come out exactly 0.3m; none of them is recomputed from another when one changes.
        /// </summary>
        private decimal m_overmoney;
        public decimal overmoney
        {
            get { return m_overmoney; }
            set { m_overmoney = value; this.RaisePropertyChanged("overmoney"); }
        }

        private decimal m_nowpoint;
        public decimal nowpoint
        {
            get { return m_nowpoint; }
            set { m_nowpoint = value; this.RaisePropertyChanged("nowpoint"); }
        }

        private decimal m_nowmoney;
        public decimal nowmoney
        {
            get { return m_nowmoney; }
            set { m_nowmoney = value; this.RaisePropertyChanged("nowmoney"); }
        }

        private decimal m_alladdmoney;
        public decimal alladdmoney
        {
            get { return m_alladdmoney; }
            set { m_alladdmoney = value; this.RaisePropertyChanged("alladdmoney"); }
        }

        private decimal m_allsalemoney;
        public decimal allsalemoney
        {
            get { return m_allsalemoney; }
            set { m_allsalemoney = value; this.RaisePropertyChanged("allsalemoney"); }
        }

        private decimal m_pocketmoney;
        public decimal pocketmoney
        {
            get { return m_pocketmoney; }
            set { m_pocketmoney = value; this.RaisePropertyChanged("pocketmoney"); }
        }

        /// <summary>
        /// usedate, refunddate and lastsaledate are nullable and stay null until assigned.
        /// </summary>
        private DateTime? m_usedate;
        public DateTime? usedate
        {
            get { return m_usedate; }
            set { m_usedate = value; this.RaisePropertyChanged("usedate"); }
        }

        private DateTime? m_refunddate;
        public DateTime? refunddate
        {
            get { return m_refunddate; }
            set { m_refunddate = value; this.RaisePropertyChanged("refunddate"); }
        }

        private DateTime? m_lastsaledate;
        public DateTime? lastsaledate
        {
            get { return m_lastsaledate; }
            set { m_lastsaledate = value; this.RaisePropertyChanged("lastsaledate"); }
        }

        /// <summary>
        /// cardstatus and status are two separate ints with no link between them in this class.
        /// </summary>
        private int m_cardstatus;
        public int cardstatus
        {
            get { return m_cardstatus; }
            set { m_cardstatus = value; this.RaisePropertyChanged("cardstatus"); }
        }

        private string m_memo;
        public string memo
        {
            get { return m_memo; }
            set { m_memo = value; this.RaisePropertyChanged("memo"); }
        }

        private int m_status;
        public int status
        {
            get { return m_status; }
            set { m_status = value; this.RaisePropertyChanged("status"); }
        }

        private string m_createid;
        public string createid
        {
            get { return m_createid; }
            set { m_createid = value; this.RaisePropertyChanged("createid"); }
        }

        /// <summary>
        /// createtime and updatetime are non-nullable, so an unset value reads DateTime.MinValue,
        /// which sorts before any real date.
        /// </summary>
        private DateTime m_createtime;
        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; this.RaisePropertyChanged("createtime"); }
        }

        private DateTime m_updatetime;
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; this.RaisePropertyChanged("updatetime"); }
        }

        /// <summary>
        /// operid, opername and createid are stored separately; assigning one does not fill in the
        /// others.
        /// </summary>
        private string m_operid;
        public string operid
        {
            get { return m_operid; }
            set { m_operid = value; this.RaisePropertyChanged("operid"); }
        }

        private string m_opername;
        public string opername
        {
            get { return m_opername; }
            set { m_opername = value; this.RaisePropertyChanged("opername"); }
        }

        private string m_vipid;
        public string vipid
        {
            get { return m_vipid; }
            set { m_vipid = value; this.RaisePropertyChanged("vipid"); }
        }

        /// <summary>
        /// imageurl is only a string and is neither loaded nor checked here.
        /// </summary>
        private string m_imageurl;
        public string imageurl
        {
            get { return m_imageurl; }
            set { m_imageurl = value; this.RaisePropertyChanged("imageurl"); }
        }

        /// <summary>
        /// issuesid is the last column, an int defaulting to 0 like the other ids.
        /// </summary>
        private int m_issuesid;
        public int issuesid
        {
            get { return m_issuesid; }
            set { m_issuesid = value; this.RaisePropertyChanged("issuesid"); }
        }

    }
}
