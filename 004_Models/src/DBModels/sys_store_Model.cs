/*
 * Holds one store account as a flat set of properties, each with a private backing field and a
 * setter that assigns the field and then calls RaisePropertyChanged with the property's own name,
 * so bound views refresh whenever any value is set. There is no validation and no derived value:
 * each property returns exactly what was last assigned, or the type default (0, null or
 * DateTime.MinValue) if nothing was. [Serializable] lets DeepClone copy the whole record, which
 * works only while every field stays serializable.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Store (shop account) record, table sys_store; filled from the server login reply.
    /// validtime is the date up to which the account may be used.
    /// </summary>
    [Serializable]
    public class sys_store_Model : NotificationObject
    {
        /// <summary>
        /// id and spid are ints that read 0 until assigned, so a zero can mean either an unset
        /// record or a stored zero; the class itself does not tell them apart.
        /// </summary>
        private int m_id;
        public int id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                this.RaisePropertyChanged("id");
            }
        }
        private int m_spid;
        public int spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        /// <summary>
        /// dbid is kept as a string even though id and spid are ints, so a caller comparing it with
        /// either must convert first.
        /// </summary>
        private string m_dbid;
        public string dbid
        {
            get { return m_dbid; }
            set
            {
                m_dbid = value;
                this.RaisePropertyChanged("dbid");
            }
        }
        private string m_dbname;
        public string dbname
        {
            get { return m_dbname; }
            set
            {
                m_dbname = value;
                this.RaisePropertyChanged("dbname");
            }
        }
        /// <summary>
        /// account, code and name are independent strings; no setter checks that they are non-empty
        /// or unique.
        /// </summary>
        private string m_account;
        public string account
        {
            get { return m_account; }
            set
            {
                m_account = value;
                this.RaisePropertyChanged("account");
            }
        }
        private string m_code;
        public string code
        {
            get { return m_code; }
            set
            {
                m_code = value;
                this.RaisePropertyChanged("code");
            }
        }
        private string m_name;
        public string name
        {
            get { return m_name; }
            set
            {
                m_name = value;
                this.RaisePropertyChanged("name");
            }
        }
        /// <summary>
        /// The three da strings and areaid are stored as given, with no check that they agree with
        /// each other.
        /// </summary>
        private string m_daprovince;
        public string daprovince
        {
            get { return m_daprovince; }
            set
            {
                m_daprovince = value;
                this.RaisePropertyChanged("daprovince");
            }
        }
        private string m_dacity;
        public string dacity
        {
            get { return m_dacity; }
            set
            {
                m_dacity = value;
                this.RaisePropertyChanged("dacity");
            }
        }
        private string m_dacounty;
        public string dacounty
        {
            get { return m_dacounty; }
            set
            {
                m_dacounty = value;
                this.RaisePropertyChanged("dacounty");
            }
        }
        private string m_areaid;
        public string areaid
        {
            get { return m_areaid; }
            set
            {
                m_areaid = value;
                this.RaisePropertyChanged("areaid");
            }
        }
        /// <summary>
        /// The link strings are stored without trimming or format checks, so any formatting must
        /// happen before assignment or when they are displayed.
        /// </summary>
        private string m_linkman;
        public string linkman
        {
            get { return m_linkman; }
            set
            {
                m_linkman = value;
                this.RaisePropertyChanged("linkman");
            }
        }
        private string m_linkaddr;
        public string linkaddr
        {
            get { return m_linkaddr; }
            set
            {
                m_linkaddr = value;
                this.RaisePropertyChanged("linkaddr");
            }
        }
        private string m_linkmobile;
        public string linkmobile
        {
            get { return m_linkmobile; }
            set
            {
                m_linkmobile = value;
                this.RaisePropertyChanged("linkmobile");
            }
        }
        /// <summary>
        /// distprice and distpricerate are strings rather than numbers, so a caller that needs a
        /// numeric value must parse it and handle null, empty or non-numeric text itself, for
        /// example with decimal.TryParse, since decimal.Parse throws on such content.
        /// </summary>
        private string m_distprice;
        public string distprice
        {
            get { return m_distprice; }
            set
            {
                m_distprice = value;
                this.RaisePropertyChanged("distprice");
            }
        }
        private string m_distpricerate;
        public string distpricerate
        {
            get { return m_distpricerate; }
            set
            {
                m_distpricerate = value;
                this.RaisePropertyChanged("distpricerate");
            }
        }
        /// <summary>
        /// mobilepay is a string while paytype just below it is an int; they are separate
        /// properties, and setting one does not change the other.
        /// </summary>
        private string m_mobilepay;
        public string mobilepay
        {
            get { return m_mobilepay; }
            set
            {
                m_mobilepay = value;
                this.RaisePropertyChanged("mobilepay");
            }
        }
        private int m_paytype;
        public int paytype
        {
            get { return m_paytype; }
            set
            {
                m_paytype = value;
                this.RaisePropertyChanged("paytype");
            }
        }
        /// <summary>
        /// vendorcode, acctype and vertype are free strings with no list of allowed values in this
        /// class.
        /// </summary>
        private string m_vendorcode;
        public string vendorcode
        {
            get { return m_vendorcode; }
            set
            {
                m_vendorcode = value;
                this.RaisePropertyChanged("vendorcode");
            }
        }
        private string m_acctype;
        public string acctype
        {
            get { return m_acctype; }
            set
            {
                m_acctype = value;
                this.RaisePropertyChanged("acctype");
            }
        }
        /// <summary>
        /// terminalsn and terminalkey are stored like every other string, in plain form, and are
        /// part of what DeepClone, or any other serialization of this object, writes out.
        /// </summary>
        private string m_terminalsn;
        public string terminalsn
        {
            get { return m_terminalsn; }
            set
            {
                m_terminalsn = value;
                this.RaisePropertyChanged("terminalsn");
            }
        }
        private string m_terminalkey;
        public string terminalkey
        {
            get { return m_terminalkey; }
            set
            {
                m_terminalkey = value;
                this.RaisePropertyChanged("terminalkey");
            }
        }
        /// <summary>
        /// stopflag, status, vipflag and the other int flags default to 0; the class attaches no
        /// meaning to any value, so that meaning lives wholly in the code that reads them.
        /// </summary>
        private int m_stopflag;
        public int stopflag
        {
            get { return m_stopflag; }
            set
            {
                m_stopflag = value;
                this.RaisePropertyChanged("stopflag");
            }
        }
        private string m_vertype;
        public string vertype
        {
            get { return m_vertype; }
            set
            {
                m_vertype = value;
                this.RaisePropertyChanged("vertype");
            }
        }
        /// <summary>
        /// registtime and validtime are non-nullable DateTime, so an unset date reads as
        /// DateTime.MinValue rather than null; a check such as validtime &lt; DateTime.Now is
        /// therefore true for a record whose validtime was never filled.
        /// </summary>
        private DateTime m_registtime;
        public DateTime registtime
        {
            get { return m_registtime; }
            set
            {
                m_registtime = value;
                this.RaisePropertyChanged("registtime");
            }
        }
        private DateTime m_validtime;
        public DateTime validtime
        {
            get { return m_validtime; }
            set
            {
                m_validtime = value;
                this.RaisePropertyChanged("validtime");
            }
        }
        /// <summary>
        /// priceflag, joinflag and addproductflag are strings even though other flags in this class
        /// are ints, so tests on them compare text, not numbers.
        /// </summary>
        private string m_priceflag;
        public string priceflag
        {
            get { return m_priceflag; }
            set
            {
                m_priceflag = value;
                this.RaisePropertyChanged("priceflag");
            }
        }
        private string m_joinflag;
        public string joinflag
        {
            get { return m_joinflag; }
            set
            {
                m_joinflag = value;
                this.RaisePropertyChanged("joinflag");
            }
        }
        private int m_vipflag;
        public int vipflag
        {
            get { return m_vipflag; }
            set
            {
                m_vipflag = value;
                this.RaisePropertyChanged("vipflag");
            }
        }
        /// <summary>
        /// invitecode, advertid and trade are stored exactly as assigned; no setter normalises case
        /// or whitespace.
        /// </summary>
        private string m_invitecode;
        public string invitecode
        {
            get { return m_invitecode; }
            set
            {
                m_invitecode = value;
                this.RaisePropertyChanged("invitecode");
            }
        }
        private string m_advertid;
        public string advertid
        {
            get { return m_advertid; }
            set
            {
                m_advertid = value;
                this.RaisePropertyChanged("advertid");
            }
        }
        private string m_trade;
        public string trade
        {
            get { return m_trade; }
            set
            {
                m_trade = value;
                this.RaisePropertyChanged("trade");
            }
        }
        private string m_fax;
        public string fax
        {
            get { return m_fax; }
            set
            {
                m_fax = value;
                this.RaisePropertyChanged("fax");
            }
        }
        private string m_email;
        public string email
        {
            get { return m_email; }
            set
            {
                m_email = value;
                this.RaisePropertyChanged("email");
            }
        }
        private int m_status;
        public int status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                this.RaisePropertyChanged("status");
            }
        }
        /// <summary>
        /// createtime and updatetime, like the other DateTime properties, get no time-zone handling
        /// here; they keep whatever Kind the assigned value carries.
        /// </summary>
        private DateTime m_createtime;
        public DateTime createtime
        {
            get { return m_createtime; }
            set
            {
                m_createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }
        private DateTime m_updatetime;
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set
            {
                m_updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }
        /// <summary>
        /// operid and opername are two separate strings; changing one does not update the other, so
        /// each must be assigned on its own.
        /// </summary>
        private string m_operid;
        public string operid
        {
            get { return m_operid; }
            set
            {
                m_operid = value;
                this.RaisePropertyChanged("operid");
            }
        }
        private string m_opername;
        public string opername
        {
            get { return m_opername; }
            set
            {
                m_opername = value;
                this.RaisePropertyChanged("opername");
            }
        }
        /// <summary>
        /// accept is an int like the flags above and reads 0 until assigned.
        /// </summary>
        private int m_accept;
        public int accept
        {
            get { return m_accept; }
            set
            {
                m_accept = value;
                this.RaisePropertyChanged("accept");
            }
        }
        private string m_addproductflag;
        public string addproductflag
        {
            get { return m_addproductflag; }
            set
            {
                m_addproductflag = value;
                this.RaisePropertyChanged("addproductflag");
            }
        }
        /// <summary>
        /// colorsizeflag and batchflag are ints; as with every setter here, assigning the same
        /// value again still calls RaisePropertyChanged.
        /// </summary>
        private int m_colorsizeflag;
        public int colorsizeflag
        {
            get { return m_colorsizeflag; }
            set
            {
                m_colorsizeflag = value;
                this.RaisePropertyChanged("colorsizeflag");
            }
        }
        private int m_batchflag;
        public int batchflag
        {
            get { return m_batchflag; }
            set
            {
                m_batchflag = value;
                this.RaisePropertyChanged("batchflag");
            }
        }
        /// <summary>
        /// clearalltime is the last property; like registtime it is a non-nullable DateTime and
        /// reads DateTime.MinValue until set.
        /// </summary>
        private DateTime m_clearalltime;
        public DateTime clearalltime
        {
            get { return m_clearalltime; }
            set
            {
                m_clearalltime = value;
                this.RaisePropertyChanged("clearalltime");
            }
        }
    }
}
