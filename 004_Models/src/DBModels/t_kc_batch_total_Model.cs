/*
 * Holds one batch row: keys, product id, batch number and dates, in and out quantities and
 * amounts, colour and size keys and names, an update time and a stored qty. Each setter stores its
 * value and raises a change notice by name. The inqty and outqty setters also raise a notice for
 * qty so that bound views re-read it. qty is a plain stored field and is never computed from inqty
 * and outqty here, so whoever changes those counts must also assign qty if it is to stay in step.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_kc_batch_total_Model : NotificationObject
    {
        private long m_id;
        private int m_sid;
        private int m_spid;
        private string m_productid;
        private string m_batchno;
        /// <summary>
        /// birthdate and validdate are nullable and start null, so an unknown date can be told
        /// apart from a real one. The modify and precheck detail models use non-nullable dates
        /// instead.
        /// </summary>
        private DateTime? m_birthdate = null;
        private DateTime? m_validdate = null;
        private decimal m_inqty;
        private decimal m_inamt;
        private decimal m_outqty;
        private decimal m_outamt;
        private string m_colorid;
        private string m_color;
        private string m_sizeid;
        private string m_size;
        private decimal m_qty;
        /// <summary>
        /// m_updatetime starts at default(DateTime), that is DateTime.MinValue. It is not refreshed
        /// when other properties change.
        /// </summary>
        private DateTime m_updatetime = default(DateTime);

        public long id
        {
            get { return m_id; }
            set
            {
                m_id = value; RaisePropertyChanged("id");
            }
        }

        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value; RaisePropertyChanged("sid");
            }
        }
        public int spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value; RaisePropertyChanged("spid");
            }
        }


        public string productid
        {
            get { return m_productid; }
            set
            {
                m_productid = value; RaisePropertyChanged("productid");
            }
        }
        public string batchno
        {
            get { return m_batchno; }
            set
            {
                m_batchno = value; RaisePropertyChanged("batchno");
            }
        }
        public DateTime? birthdate
        {
            get { return m_birthdate; }
            set
            {
                m_birthdate = value; RaisePropertyChanged("birthdate");
            }
        }
        public DateTime? validdate
        {
            get { return m_validdate; }
            set
            {
                m_validdate = value; RaisePropertyChanged("validdate");
            }
        }
        public decimal inqty
        {
            get { return m_inqty; }
            set
            {
                m_inqty = value; 
                // The value is stored before either notice, so listeners reacting to inqty or qty
                // see the new inqty.
                RaisePropertyChanged("inqty");
                RaisePropertyChanged("qty");//附带的字段
            }
        }
        public decimal inamt
        {
            get { return m_inamt; }
            set
            {
                m_inamt = value; RaisePropertyChanged("inamt");
            }
        }
        public decimal outqty
        {
            get { return m_outqty; }
            set
            {
                m_outqty = value; 
                RaisePropertyChanged("outqty");
                // This notice makes listeners re-read qty, but it does not change m_qty.
                RaisePropertyChanged("qty");//附带的字段

            }
        }
        public decimal outamt
        {
            get { return m_outamt; }
            set
            {
                m_outamt = value; RaisePropertyChanged("outamt");
            }
        }
        public string colorid
        {
            get { return m_colorid; }
            set
            {
                m_colorid = value; RaisePropertyChanged("colorid");
            }
        }
        public string color
        {
            get { return m_color; }
            set
            {
                m_color = value; RaisePropertyChanged("color");
            }
        }
        public string sizeid
        {
            get { return m_sizeid; }
            set
            {
                m_sizeid = value; RaisePropertyChanged("sizeid");
            }
        }
        public string size
        {
            get { return m_size; }
            set
            {
                m_size = value; RaisePropertyChanged("size");
            }
        }
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set
            {
                m_updatetime = value; RaisePropertyChanged("updatetime");
            }
        }
        /// <summary>
        /// qty returns only what was last assigned to it. For example, with qty at 10, setting
        /// inqty to 15 raises a qty notice, yet qty still reads 10.
        /// </summary>
        public decimal qty
        {
            get { return m_qty; }
            set
            {
                m_qty = value; RaisePropertyChanged("qty");
            }
        }
    }
}
