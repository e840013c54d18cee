/*
 * Holds one member type's settings as flat fields: code and name, several int discount values and
 * decimal point ratios, point rules, card type and sale money, upgrade bounds, limit settings,
 * status, nullable timestamps and operator. Every property setter stores its value and calls
 * RaisePropertyChanged with that property's name, and none is computed from another. Defaults are
 * zero or null except pointtype, pointbase and point, which start at 1. A public field, not a
 * property, holds the column name used to show the type in combo boxes.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    /// <summary>
    /// 会员类型数据实体类
    /// </summary>
    [Serializable]
    public class t_vip_type_Model : NotificationObject
    {
        #region 属性
        #region 公有属性

        /// <summary>
        /// Virtual, so a derived class can override it. It is the only virtual member in this
        /// class.
        /// </summary>
        private bool m_IsSelected = default(bool);

        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }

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

        private string m_code = default(string);

        public string code
        {
            get { return m_code; }
            set { m_code = value; RaisePropertyChanged("code"); }
        }

        private string m_name = default(string);

        public string name
        {
            get { return m_name; }
            set { m_name = value; RaisePropertyChanged("name"); }
        }

        /// <summary>
        /// prefetype is an int with no constants or validation in this class.
        /// </summary>
        private int m_prefetype = default(int);

        public int prefetype
        {
            get { return m_prefetype; }
            set { m_prefetype = value; RaisePropertyChanged("prefetype"); }
        }

        /// <summary>
        /// Discounts here are ints while the point ratios beside them are decimals, so a fractional
        /// discount cannot be stored in these fields.
        /// </summary>
        private int m_discount = default(int);

        public int discount
        {
            get { return m_discount; }
            set { m_discount = value; RaisePropertyChanged("discount"); }
        }

        private int m_birthdiscount = default(int);

        public int birthdiscount
        {
            get { return m_birthdiscount; }
            set { m_birthdiscount = value; RaisePropertyChanged("birthdiscount"); }
        }

        /// <summary>
        /// The point ratios are decimals that start at 0, and nothing here limits their range.
        /// </summary>
        private decimal m_birthpointratio = default(decimal);

        public decimal birthpointratio
        {
            get { return m_birthpointratio; }
            set { m_birthpointratio = value; RaisePropertyChanged("birthpointratio"); }
        }

        private int m_vipdaydiscount = default(int);

        public int vipdaydiscount
        {
            get { return m_vipdaydiscount; }
            set { m_vipdaydiscount = value; RaisePropertyChanged("vipdaydiscount"); }
        }

        private decimal m_vipdaypointratio = default(decimal);

        public decimal vipdaypointratio
        {
            get { return m_vipdaypointratio; }
            set { m_vipdaypointratio = value; RaisePropertyChanged("vipdaypointratio"); }
        }

        /// <summary>
        /// pointflag keeps the default of 0, unlike pointtype, pointbase and point just below it.
        /// </summary>
        private int m_pointflag = default(int);

        public int pointflag
        {
            get { return m_pointflag; }
            set { m_pointflag = value; RaisePropertyChanged("pointflag"); }
        }

        /// <summary>
        /// pointtype, pointbase and point start at 1 instead of 0, so a new type has non-zero point
        /// settings before any value is loaded.
        /// </summary>
        private int m_pointtype=1;

        public int pointtype
        {
            get { return m_pointtype; }
            set { m_pointtype = value; RaisePropertyChanged("pointtype"); }
        }

        /// <summary>
        /// An int defaulting to 1. No range check is applied when it is set, so 0 or a negative
        /// value is accepted.
        /// </summary>
        private int m_pointbase=1;

        public int pointbase
        {
            get { return m_pointbase; }
            set { m_pointbase = value; RaisePropertyChanged("pointbase"); }
        }

        private decimal m_point=1;

        public decimal point
        {
            get { return m_point; }
            set { m_point = value; RaisePropertyChanged("point"); }
        }

        private int m_cardtype = default(int);

        public int cardtype
        {
            get { return m_cardtype; }
            set { m_cardtype = value; RaisePropertyChanged("cardtype"); }
        }

        private decimal m_salemoney = default(decimal);

        public decimal salemoney
        {
            get { return m_salemoney; }
            set { m_salemoney = value; RaisePropertyChanged("salemoney"); }
        }

        private int m_autoupdate = default(int);

        public int autoupdate
        {
            get { return m_autoupdate; }
            set { m_autoupdate = value; RaisePropertyChanged("autoupdate"); }
        }

        private int m_autouptype = default(int);

        public int autouptype
        {
            get { return m_autouptype; }
            set { m_autouptype = value; RaisePropertyChanged("autouptype"); }
        }

        /// <summary>
        /// beginpoint and endpoint are stored independently, and nothing here requires beginpoint
        /// to be at or below endpoint.
        /// </summary>
        private decimal m_beginpoint = default(decimal);

        public decimal beginpoint
        {
            get { return m_beginpoint; }
            set { m_beginpoint = value; RaisePropertyChanged("beginpoint"); }
        }

        private decimal m_endpoint = default(decimal);

        public decimal endpoint
        {
            get { return m_endpoint; }
            set { m_endpoint = value; RaisePropertyChanged("endpoint"); }
        }

        /// <summary>
        /// Bindings must use the exact name jsgetpointfalg, which is also the string passed to
        /// RaisePropertyChanged.
        /// </summary>
        private int m_jsgetpointfalg = default(int);

        public int jsgetpointfalg
        {
            get { return m_jsgetpointfalg; }
            set { m_jsgetpointfalg = value; RaisePropertyChanged("jsgetpointfalg"); }
        }

        private decimal m_jsgetpointratio = default(decimal);

        public decimal jsgetpointratio
        {
            get { return m_jsgetpointratio; }
            set { m_jsgetpointratio = value; RaisePropertyChanged("jsgetpointratio"); }
        }

        /// <summary>
        /// salelimittype is an int code and salelimitset a decimal value. No code here validates
        /// either or relates them.
        /// </summary>
        private int m_salelimittype = default(int);

        public int salelimittype
        {
            get { return m_salelimittype; }
            set { m_salelimittype = value; RaisePropertyChanged("salelimittype"); }
        }

        private decimal m_salelimitset = default(decimal);

        public decimal salelimitset
        {
            get { return m_salelimitset; }
            set { m_salelimitset = value; RaisePropertyChanged("salelimitset"); }
        }

        /// <summary>
        /// The three potoamt fields are set independently. potoamtfalg is an int, the other two are
        /// decimals, and none is checked against the others.
        /// </summary>
        private int m_potoamtfalg = default(int);

        public int potoamtfalg
        {
            get { return m_potoamtfalg; }
            set { m_potoamtfalg = value; RaisePropertyChanged("potoamtfalg"); }
        }

        private decimal m_potoamtusepoint = default(decimal);

        public decimal potoamtusepoint
        {
            get { return m_potoamtusepoint; }
            set { m_potoamtusepoint = value; RaisePropertyChanged("potoamtusepoint"); }
        }

        private decimal m_potoamtgetmoney = default(decimal);

        public decimal potoamtgetmoney
        {
            get { return m_potoamtgetmoney; }
            set { m_potoamtgetmoney = value; RaisePropertyChanged("potoamtgetmoney"); }
        }

        /// <summary>
        /// Starts at 0, and no constants for its values are defined here.
        /// </summary>
        private int m_status = default(int);

        public int status
        {
            get { return m_status; }
            set { m_status = value; RaisePropertyChanged("status"); }
        }

        /// <summary>
        /// createtime and updatetime are nullable here, unlike the non-nullable timestamps in the
        /// gift-set and recharge-scope models, so null means not set.
        /// </summary>
        DateTime? m_createtime = default(DateTime?);

        public DateTime? createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        }

        DateTime? m_updatetime = default(DateTime?);

        public DateTime? updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; RaisePropertyChanged("updatetime"); }
        }

        private string m_operid = default(string);

        public string operid
        {
            get { return m_operid; }
            set { m_operid = value; RaisePropertyChanged("operid"); }
        }

        private string m_opername = default(string);

        public string opername
        {
            get { return m_opername; }
            set { m_opername = value; RaisePropertyChanged("opername"); }
        }

        /// <summary>
        /// typeid is a string separate from the int id above, and nothing in this class links them.
        /// </summary>
        private string m_typeid = default(string);

        public string typeid
        {
            get { return m_typeid; }
            set { m_typeid = value; RaisePropertyChanged("typeid"); }
        }

        /// <summary>
        /// isvipmoney is an int flag and nowmoney a decimal. Both are plain stored values with no
        /// link to salemoney.
        /// </summary>
        private int m_isvipmoney = default(int);

        public int isvipmoney
        {
            get { return m_isvipmoney; }
            set { m_isvipmoney = value; RaisePropertyChanged("isvipmoney");}
        }
        private decimal m_nowmoney = default(decimal);

        public decimal nowmoney
        {
            get { return m_nowmoney; }
            set { m_nowmoney = value; RaisePropertyChanged("nowmoney");}
        }
        #endregion

        #region 辅助属性

        /// <summary>
        /// 显示类型名字的列名
        /// </summary>
        public string ComboxShowTypeName = "name";


        #endregion
        #endregion
    }
}
