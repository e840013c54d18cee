/*
 * Holds one user record as notifying properties and can also build a button-ready copy of another
 * record. The parameterless constructor leaves every field at its declared default. The second
 * constructor wraps the given action in a DelegateCommand and then copies all stored properties
 * from the source model through Voluation, so each copied value raises its own change
 * notification. Each setter stores the value and then calls RaisePropertyChanged with the matching
 * name.
 */
using System;
using Models.Commands;

namespace Models.DBModels
{
    [Serializable]
    public class sys_user_Model : NotificationObject
    {
        /// <summary>
        /// Leaves SalesClerkbtClickCommand null and keeps the declared defaults, such as dsc 100,
        /// rechargeflag 1 and status 1.
        /// </summary>
        public sys_user_Model()
        {

        }

        /// <summary>
        /// Builds a new object instead of wrapping the source, so later edits to either object do
        /// not reach the other, apart from string references, which are immutable.
        /// </summary>
        public sys_user_Model(Action<object> _ExecuteAction, sys_user_Model model)
        {
            // The command is created before the copy, and Voluation never touches it, so a null
            // model still produces an object with a working command and default field values.
            SalesClerkbtClickCommand = new DelegateCommand(_ExecuteAction);
            Voluation(model);
        }
       
        /// <summary>
        /// An auto-property with a public setter and no change notification; replacing the command
        /// after binding does not notify the view.
        /// </summary>
        public DelegateCommand SalesClerkbtClickCommand { get; set; }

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

        private int m_sid;
        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value;
                this.RaisePropertyChanged("sid");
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

        private string m_userid;
        public string userid
        {
            get { return m_userid; }
            set
            {
                m_userid = value;
                this.RaisePropertyChanged("userid");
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

        private string m_mobile;
        public string mobile
        {
            get { return m_mobile; }
            set
            {
                m_mobile = value;
                this.RaisePropertyChanged("mobile");
            }
        }

        private string m_pwd;
        public string pwd
        {
            get { return m_pwd; }
            set
            {
                m_pwd = value;
                this.RaisePropertyChanged("pwd");
            }
        }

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

        /// <summary>
        /// Starts at 100 rather than 0.
        /// </summary>
        private int m_dsc = 100;
        public int dsc
        {
            get { return m_dsc; }
            set
            {
                m_dsc = value;
                this.RaisePropertyChanged("dsc");
            }
        }

        private int m_inpriceflag;
        public int inpriceflag
        {
            get { return m_inpriceflag; }
            set
            {
                m_inpriceflag = value;
                this.RaisePropertyChanged("inpriceflag");
            }
        }

        /// <summary>
        /// Starts at 1 rather than 0.
        /// </summary>
        private int m_rechargeflag = 1;
        public int rechargeflag
        {
            get { return m_rechargeflag; }
            set
            {
                m_rechargeflag = value;
                this.RaisePropertyChanged("rechargeflag");
            }
        }

        private int m_cashflag;
        public int cashflag
        {
            get { return m_cashflag; }
            set
            {
                m_cashflag = value;
                this.RaisePropertyChanged("cashflag");
            }
        }


        private string m_cashprvi = "00000000000000000000000000000000000";
        public string cashprvi
        {
            get { return m_cashprvi; }
            set
            {
                m_cashprvi = value;
                this.RaisePropertyChanged("cashprvi");
            }
        }

        private string m_rfid;
        public string rfid
        {
            get { return m_rfid; }
            set
            {
                m_rfid = value;
                this.RaisePropertyChanged("rfid");
            }
        }

        /// <summary>
        /// new DateTime() is DateTime.MinValue, so lastlogin, createtime and updatetime all read as
        /// that minimum until they are set.
        /// </summary>
        private DateTime m_lastlogin = new DateTime();
        public DateTime lastlogin
        {
            get { return m_lastlogin; }
            set
            {
                m_lastlogin = value;
                this.RaisePropertyChanged("lastlogin");
            }
        }

        private DateTime m_createtime = new DateTime();
        public DateTime createtime
        {
            get { return m_createtime; }
            set
            {
                m_createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }

        /// <summary>
        /// Starts at 1, like rechargeflag.
        /// </summary>
        private int m_status = 1;
        public int status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                this.RaisePropertyChanged("status");
            }
        }

        private DateTime m_updatetime = new DateTime();
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set
            {
                m_updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }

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

        private int m_saleflag;
        public int saleflag
        {
            get { return m_saleflag; }
            set
            {
                m_saleflag = value;
                this.RaisePropertyChanged("saleflag");
            }
        }

        /// <summary>
        /// A decimal, so a fractional limit is kept exactly rather than rounded.
        /// </summary>
        private decimal m_maxround;
        public decimal maxround
        {
            get { return m_maxround; }
            set
            {
                m_maxround = value;
                this.RaisePropertyChanged("maxround");
            }
        }

        private string m_roleid;
        public string roleid
        {
            get { return m_roleid; }
            set
            {
                m_roleid = value;
                this.RaisePropertyChanged("roleid");
            }
        }

        private int m_adminflag;
        public int adminflag
        {
            get { return m_adminflag; }
            set
            {
                m_adminflag = value;
                this.RaisePropertyChanged("adminflag");
            }
        }

        private string m_lastip;
        public string lastip
        {
            get { return m_lastip; }
            set
            {
                m_lastip = value;
                this.RaisePropertyChanged("lastip");
            }
        }

        private int m_logincount;
        public int logincount
        {
            get { return m_logincount; }
            set
            {
                m_logincount = value;
                this.RaisePropertyChanged("logincount");
            }
        }
        #region 工具
        /// <summary>
        /// Copies every stored property of the given model into this object through its setters, so
        /// 27 notifications are raised. SalesClerkbtClickCommand is not copied.
        /// </summary>
        private void Voluation(sys_user_Model model)
        {
            // A null model is ignored: nothing is copied and the object keeps its declared
            // defaults rather than throwing.
            if (model != null)
            {
                // Assignments go through the properties, not the fields, so listeners already
                // attached to this object see each value arrive one at a time, in this order.
                this.id = model.id;
                this.sid = model.sid;
                this.spid = model.spid;
                this.userid = model.userid;
                this.code = model.code;
                this.name = model.name;
                this.mobile = model.mobile;
                this.pwd = model.pwd;
                this.stopflag = model.stopflag;
                this.dsc = model.dsc;
                this.inpriceflag = model.inpriceflag;
                this.rechargeflag = model.rechargeflag;
                this.cashflag = model.cashflag;
                // Strings are copied by reference; because strings are immutable, a later change
                // to the source assigns a new string there and does not alter this copy.
                this.cashprvi = model.cashprvi;
                this.rfid = model.rfid;
                this.lastlogin = model.lastlogin;
                this.createtime = model.createtime;
                this.status = model.status;
                this.updatetime = model.updatetime;
                this.operid = model.operid;
                this.opername = model.opername;
                this.saleflag = model.saleflag;
                this.maxround = model.maxround;
                this.roleid = model.roleid;
                this.adminflag = model.adminflag;
                this.lastip = model.lastip;
                // Any new stored property added to the class must also be copied here, or copies
                // made with the second constructor keep its default value.
                this.logincount = model.logincount;
            }
        }
        #endregion
    }
}
