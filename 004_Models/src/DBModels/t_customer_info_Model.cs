/*
 * Holds one record of thirty-nine values, each in a private field whose setter stores the value
 * and then calls the inherited RaisePropertyChanged with the property's name. Nothing is validated
 * or derived: amounts, flags, codes and identifiers are stored exactly as assigned. Pairs such as
 * salesmanid and salesmanname are kept apart, so the caller must fill both. Only ImportErrInfo has
 * an initialiser and only it is virtual; every other member starts at null, zero or
 * default(DateTime).
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_customer_info_Model : NotificationObject
    {
        /// <summary>
        /// advance and initamt are decimals with no sign check, so negative balances such as
        /// -200.50 are stored as given.
        /// </summary>
        private decimal m_advance;
        private string m_address;
        /// <summary>
        /// autocode is an int kept separately from the string code and from custid; assigning one
        /// never generates or changes another.
        /// </summary>
        private int m_autocode;
        private string m_bank;
        private string m_bankaccount;
        private string m_businesslicense;
        private string m_code;
        private DateTime m_createtime;
        private string m_createid;
        private string m_createname;
        /// <summary>
        /// discount has no range: 0.9 and 90 are both stored unchanged, so the scale it uses is
        /// fixed only by the code that reads it.
        /// </summary>
        private decimal m_discount;
        private string m_fax;
        /// <summary>
        /// id is an int, while custid is a string; the two are independent, and either can be set
        /// without the other.
        /// </summary>
        private int m_id;
        private decimal m_initamt;
        /// <summary>
        /// initamtflag is an int stored apart from initamt; changing the amount leaves the flag as
        /// it was.
        /// </summary>
        private int m_initamtflag;
        /// <summary>
        /// m_Settlementdate, m_Settlementdays and m_Settlementmethod back properties whose names
        /// and notification strings begin with a capital S; code addressing them by name must match
        /// that casing.
        /// </summary>
        private int m_Settlementdate;
        private int m_Settlementdays;
        private int m_Settlementmethod;
        /// <summary>
        /// Starts as an empty string rather than null, so ImportErrInfo can be read and its members
        /// called before anything is assigned. The field is spelled with a lower-case i while the
        /// property uses a capital I.
        /// </summary>
        private string m_importErrInfo = "";
        private string m_linkman;
        private string m_mnemoniccode;
        private string m_mobile;
        private string m_name;
        private string m_opername;
        private string m_operid;
        private int m_pricetype;
        private string m_remark;
        private string m_salesmanid;
        private string m_salesmanname;
        private int m_sid;
        private int m_spid;
        private int m_status;
        private int m_stopflag;
        private string m_suparea;
        private string m_suptype;
        private string m_suptypename;
        private string m_taxid;
        /// <summary>
        /// Backs the property udpatetime, whose name and notification string use this spelling.
        /// t_bi_type_Model and t_bi_unit_Model call the same kind of field updatetime, so code that
        /// handles these models by property name needs the spelling of each type.
        /// </summary>
        private DateTime m_udpatetime;
        private string m_custid;

        public decimal advance
        {
            get
            {
                return this.m_advance;
            }
            set
            {
                this.m_advance = value;
                this.RaisePropertyChanged("advance");
            }
        }

        /// <summary>
        /// address, bank, bankaccount, businesslicense, fax, mobile and taxid are stored as free
        /// text; no format or length is checked, and null is accepted.
        /// </summary>
        public string address
        {
            get
            {
                return this.m_address;
            }
            set
            {
                this.m_address = value;
                this.RaisePropertyChanged("address");
            }
        }

        public int autocode
        {
            get
            {
                return this.m_autocode;
            }
            set
            {
                this.m_autocode = value;
                this.RaisePropertyChanged("autocode");
            }
        }

        public string bank
        {
            get
            {
                return this.m_bank;
            }
            set
            {
                this.m_bank = value;
                this.RaisePropertyChanged("bank");
            }
        }

        public string bankaccount
        {
            get
            {
                return this.m_bankaccount;
            }
            set
            {
                this.m_bankaccount = value;
                this.RaisePropertyChanged("bankaccount");
            }
        }

        public string businesslicense
        {
            get
            {
                return this.m_businesslicense;
            }
            set
            {
                this.m_businesslicense = value;
                this.RaisePropertyChanged("businesslicense");
            }
        }

        public string code
        {
            get
            {
                return this.m_code;
            }
            set
            {
                this.m_code = value;
                this.RaisePropertyChanged("code");
            }
        }

        /// <summary>
        /// createtime and udpatetime are never stamped here; both read default(DateTime) until a
        /// caller assigns them.
        /// </summary>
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

        /// <summary>
        /// createid and createname, like operid and opername, are separate strings the caller must
        /// keep matched.
        /// </summary>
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

        public decimal discount
        {
            get
            {
                return this.m_discount;
            }
            set
            {
                this.m_discount = value;
                this.RaisePropertyChanged("discount");
            }
        }

        public string fax
        {
            get
            {
                return this.m_fax;
            }
            set
            {
                this.m_fax = value;
                this.RaisePropertyChanged("fax");
            }
        }

        public int id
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

        public decimal initamt
        {
            get
            {
                return this.m_initamt;
            }
            set
            {
                this.m_initamt = value;
                this.RaisePropertyChanged("initamt");
            }
        }

        public int initamtflag
        {
            get
            {
                return this.m_initamtflag;
            }
            set
            {
                this.m_initamtflag = value;
                this.RaisePropertyChanged("initamtflag");
            }
        }

        /// <summary>
        /// The only virtual member of this class; an override that skips the base setter stores
        /// nothing and raises no notification.
        /// </summary>
        public virtual string ImportErrInfo
        {
            get
            {
                return this.m_importErrInfo;
            }
            set
            {
                // The field is written before RaisePropertyChanged runs, so anything reading
                // ImportErrInfo from within that call gets the new text.
                this.m_importErrInfo = value;
                this.RaisePropertyChanged("ImportErrInfo");
            }
        }

        public string linkman
        {
            get
            {
                return this.m_linkman;
            }
            set
            {
                this.m_linkman = value;
                this.RaisePropertyChanged("linkman");
            }
        }

        /// <summary>
        /// mnemoniccode is not derived from name; it is whatever string the caller assigns.
        /// </summary>
        public string mnemoniccode
        {
            get
            {
                return this.m_mnemoniccode;
            }
            set
            {
                this.m_mnemoniccode = value;
                this.RaisePropertyChanged("mnemoniccode");
            }
        }

        public string mobile
        {
            get
            {
                return this.m_mobile;
            }
            set
            {
                this.m_mobile = value;
                this.RaisePropertyChanged("mobile");
            }
        }

        public string name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
                this.RaisePropertyChanged("name");
            }
        }

        public string opername
        {
            get
            {
                return this.m_opername;
            }
            set
            {
                this.m_opername = value;
                this.RaisePropertyChanged("opername");
            }
        }

        public string operid
        {
            get
            {
                return this.m_operid;
            }
            set
            {
                this.m_operid = value;
                this.RaisePropertyChanged("operid");
            }
        }

        /// <summary>
        /// pricetype is a plain int with no allowed range checked here; any value, including 0 on a
        /// new instance, is kept.
        /// </summary>
        public int pricetype
        {
            get
            {
                return this.m_pricetype;
            }
            set
            {
                this.m_pricetype = value;
                this.RaisePropertyChanged("pricetype");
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

        /// <summary>
        /// salesmanid and salesmanname are set separately; assigning an id does not look up or
        /// clear the name.
        /// </summary>
        public string salesmanid
        {
            get
            {
                return this.m_salesmanid;
            }
            set
            {
                this.m_salesmanid = value;
                this.RaisePropertyChanged("salesmanid");
            }
        }

        public string salesmanname
        {
            get
            {
                return this.m_salesmanname;
            }
            set
            {
                this.m_salesmanname = value;
                this.RaisePropertyChanged("salesmanname");
            }
        }

        /// <summary>
        /// sid and spid start at 0 and are never set by this class.
        /// </summary>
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

        /// <summary>
        /// Settlementdate, Settlementdays and Settlementmethod are independent ints; for example,
        /// setting Settlementdays to 30 does not change Settlementdate.
        /// </summary>
        public int Settlementdate
        {
            get
            {
                return this.m_Settlementdate;
            }
            set
            {
                this.m_Settlementdate = value;
                this.RaisePropertyChanged("Settlementdate");
            }
        }

        public int Settlementdays
        {
            get
            {
                return this.m_Settlementdays;
            }
            set
            {
                this.m_Settlementdays = value;
                this.RaisePropertyChanged("Settlementdays");
            }
        }

        public int Settlementmethod
        {
            get
            {
                return this.m_Settlementmethod;
            }
            set
            {
                this.m_Settlementmethod = value;
                this.RaisePropertyChanged("Settlementmethod");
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

        /// <summary>
        /// status and stopflag are separate ints; setting one neither changes nor notifies the
        /// other.
        /// </summary>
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
            }
        }

        public int stopflag
        {
            get
            {
                return this.m_stopflag;
            }
            set
            {
                this.m_stopflag = value;
                this.RaisePropertyChanged("stopflag");
            }
        }

        public string suparea
        {
            get
            {
                return this.m_suparea;
            }
            set
            {
                this.m_suparea = value;
                this.RaisePropertyChanged("suparea");
            }
        }

        /// <summary>
        /// suptype and suptypename are independent strings; assigning suptype leaves suptypename as
        /// it was.
        /// </summary>
        public string suptype
        {
            get
            {
                return this.m_suptype;
            }
            set
            {
                this.m_suptype = value;
                this.RaisePropertyChanged("suptype");
            }
        }

        public string suptypename
        {
            get
            {
                return this.m_suptypename;
            }
            set
            {
                this.m_suptypename = value;
                this.RaisePropertyChanged("suptypename");
            }
        }

        public string taxid
        {
            get
            {
                return this.m_taxid;
            }
            set
            {
                this.m_taxid = value;
                this.RaisePropertyChanged("taxid");
            }
        }

        public DateTime udpatetime
        {
            get
            {
                return this.m_udpatetime;
            }
            set
            {
                this.m_udpatetime = value;
                this.RaisePropertyChanged("udpatetime");
            }
        }

        /// <summary>
        /// custid is an ordinary string property; nothing here requires it to be unique or
        /// non-empty.
        /// </summary>
        public string custid
        {
            get
            {
                return this.m_custid;
            }
            set
            {
                this.m_custid = value;
                this.RaisePropertyChanged("custid");
            }
        }
    }
}
