/*
 * Holds a member gift setting for a product: points to deduct per unit in decpoint, an amount, an
 * optional start and end time, operator, status and timestamps, plus helper fields for showing and
 * picking it. The point property is derived by multiplying qty by decpoint, so the qty setter
 * raises change notices for both qty and point. The other setters store the value and call
 * RaisePropertyChanged with their own name.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    /// <summary>
    /// 会员赠送积分属性设置表数据实体类
    /// </summary>
    [Serializable]
    public class t_vip_gift_set_Model : NotificationObject
    {
        #region 属性

        #region 公有属性

        private long m_id = default(long);

        public long id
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

        private string m_productid = default(string);

        public string productid
        {
            get { return m_productid; }
            set { m_productid = value; RaisePropertyChanged("productid"); }
        }

        /// <summary>
        /// The per-unit figure that point multiplies by qty. Its setter raises only decpoint, so a
        /// change here sends no point notice even though point's value changes.
        /// </summary>
        private decimal m_decpoint = default(decimal);

        public decimal decpoint
        {
            get { return m_decpoint; }
            set { m_decpoint = value; RaisePropertyChanged("decpoint"); }
        }

        private decimal m_addmoney = default(decimal);

        public decimal addmoney
        {
            get { return m_addmoney; }
            set { m_addmoney = value; RaisePropertyChanged("addmoney"); }
        }

        /// <summary>
        /// Both bounds are nullable, and nothing in this class compares them with each other or
        /// with the current time.
        /// </summary>
        private DateTime? m_starttime = default(DateTime?);

        public DateTime? starttime
        {
            get { return m_starttime; }
            set { m_starttime = value; RaisePropertyChanged("starttime"); }
        }

        private DateTime? m_endtime = default(DateTime?);

        public DateTime? endtime
        {
            get { return m_endtime; }
            set { m_endtime = value; RaisePropertyChanged("endtime"); }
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

        private int m_status = default(int);

        public int status
        {
            get { return m_status; }
            set { m_status = value; RaisePropertyChanged("status"); }
        }
        DateTime m_createtime = default(DateTime);

        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        }

        DateTime m_updatetime = default(DateTime);

        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; RaisePropertyChanged("updatetime"); }
        }
        #endregion

        #region 辅助属性

        private string m_productcode = default(string);

        public string productcode
        {
            get { return m_productcode; }
            set { m_productcode = value; RaisePropertyChanged("productcode"); }
        }

        private string m_productname = default(string);

        public string productname
        {
            get { return m_productname; }
            set { m_productname = value; RaisePropertyChanged("productname"); }
        }

        /// <summary>
        /// Defaults to 1, so point equals decpoint rounded to two places until a quantity is
        /// entered.
        /// </summary>
        private decimal m_qty = 1;

        public decimal qty
        {
            get { return m_qty; }
            // point is read from qty, so its name is raised here too, which keeps a bound point
            // display current.
            set { m_qty = value; RaisePropertyChanged("qty"); RaisePropertyChanged("point"); }
        }

        private decimal m_point = default(decimal);

        /// <summary>
        /// The getter computes Math.Round(qty * decpoint, 2) on every read and does not return
        /// m_point. Decimal rounding goes to even at a midpoint, so qty 3 and decpoint 1.235 give
        /// 3.705, which rounds to 3.70.
        /// </summary>
        public decimal point
        {
            get { return Math.Round(m_qty * m_decpoint, 2); }
            // Assigning point stores into m_point and raises the notice, but reads still come from
            // qty and decpoint.
            set { m_point = value; RaisePropertyChanged("point"); }
        }

        private bool m_IsSelected = default(bool);

        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }
        #endregion
        #endregion

    }
}
