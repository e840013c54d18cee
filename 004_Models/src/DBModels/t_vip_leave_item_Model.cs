/*
 * Holds one member's stored-item record: a product with an added count and a taken count, status
 * and update time, plus helper fields for store name, code, name, an input count and a selection
 * flag. num is derived as addnum minus decnum, so both of those setters also raise the change
 * notice for num. Every other setter stores its value and calls RaisePropertyChanged with its own
 * name.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    /// <summary>
    /// 会员物品寄存数据实体类
    /// </summary>

    [Serializable]
    public class t_vip_leave_item_Model : NotificationObject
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

        private string m_vipid = default(string);

        public string vipid
        {
            get { return m_vipid; }
            set { m_vipid = value; RaisePropertyChanged("vipid"); }
        }

        private string m_productid = default(string);

        public string productid
        {
            get { return m_productid; }
            set { m_productid = value; RaisePropertyChanged("productid"); }
        }

        private decimal m_addnum = default(decimal);

        /// <summary>
        /// Both this and decnum raise the num notice after their own, because num is computed from
        /// them.
        /// </summary>
        public decimal addnum
        {
            get { return m_addnum; }
            set { m_addnum = value; RaisePropertyChanged("addnum");  RaisePropertyChanged("num"); }
        }

        private decimal m_decnum = default(decimal);

        public decimal decnum
        {
            get { return m_decnum; }
            set { m_decnum = value; RaisePropertyChanged("decnum"); RaisePropertyChanged("num"); }
        }

        private int m_status = default(int);

        public int status
        {
            get { return m_status; }
            set { m_status = value; RaisePropertyChanged("status"); }
        }

        DateTime m_updatetime = default(DateTime);

        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; RaisePropertyChanged("updatetime"); }
        }
        #endregion

        #region 辅助属性
        private string m_storename = default(string);
        public string storename
        {
            get { return m_storename; }
            set { m_storename = value; RaisePropertyChanged("storename"); }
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

        private decimal m_num = default(decimal);

        /// <summary>
        /// Read as addnum - decnum every time, with no floor at zero. Added 5 and taken 2 gives 3,
        /// while taken above added gives a negative count. An addnum of 0 gets no special case.
        /// </summary>
        public decimal num
        {
            get { return m_addnum - m_decnum; }
            // A value set here goes to m_num and raises the notice, but the getter does not read
            // m_num.
            set { m_num = value; RaisePropertyChanged("num"); }
        } 

        /// <summary>
        /// Starts at 1, so a new row offers one item as the default input. It is not tied to num or
        /// checked against it.
        /// </summary>
        private decimal m_inputnum = 1;

        public decimal inputnum
        {
            get { return m_inputnum; }
            set { m_inputnum = value; RaisePropertyChanged("inputnum"); }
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
