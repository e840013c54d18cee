/*
 * Holds one product's descriptive text and price figures as a bindable record with no behaviour of
 * its own. Each public property returns its backing field, and its setter stores the new value and
 * then calls the base class's RaisePropertyChanged with the property's own name. Nothing is
 * computed, validated or cross-checked here. Any agreement between related figures, such as
 * per-unit and per-pack prices, must be kept by whoever fills the object.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Serializable lets serializers that honour the attribute copy the private fields below, so
    /// renaming a field can stop older serialized data from matching.
    /// </summary>
    [Serializable]
    public class t_dr_product_info : NotificationObject
    {
        /// <summary>
        /// m_id starts at 0 and is only changed through the id setter.
        /// </summary>
        private int m_id;
        private decimal m_memberprice;
        /// <summary>
        /// These string fields start as empty strings, so a new object reads "" rather than null
        /// until something is assigned. The setters do not stop a caller from assigning null later.
        /// </summary>
        private string m_code = "";
        private string m_name = "";
        private string m_typename = "";
        private string m_packname = "";
        private string m_packcode = "";
        /// <summary>
        /// Every decimal field starts at zero, so an unset price or pack figure reads the same as a
        /// real zero.
        /// </summary>
        private decimal m_pakagenum;
        private decimal m_packinprice;
        private decimal m_packminprice;
        private string m_size = "";
        private decimal m_minprice;
        private decimal m_sellprice;
        private decimal m_packsellprice;
        private decimal m_packmemberprice;
        private decimal m_importprice;
        private int m_typeid;
        private string m_packunit = "";
        private string m_unitname = "";
        private string m_brandname = "";
        private string m_vendername = "";
        private string m_helpcode = "";
        private string m_plucode = "";

        /// <summary>
        /// m_distribprice and m_valuationtype also start at zero. The class gives no meaning or
        /// range to valuationtype's int values.
        /// </summary>
        private decimal m_distribprice;
        private int m_valuationtype;


        /// <summary>
        /// Each setter stores the field first and raises the notice second, so a listener that
        /// reads the property back during the notice sees the new value. The setter has no equality
        /// check of its own.
        /// </summary>
        public int id
        {
            get { return m_id; }
            set
            {
                // The notice name is a string literal rather than nameof, so renaming the property
                // means updating this literal by hand to keep the two matching.
                m_id = value; RaisePropertyChanged("id");
            }
        }

        public decimal memberprice
        {
            get { return m_memberprice; }
            set
            {
                m_memberprice = value; RaisePropertyChanged("memberprice");
            }
        }
        public string code
        {
            get { return m_code; }
            set
            {
                m_code = value; RaisePropertyChanged("code");
            }
        }
        public string name
        {
            get { return m_name; }
            set
            {
                m_name = value; RaisePropertyChanged("name");
            }
        }
        public string typename
        {
            get { return m_typename; }
            set
            {
                m_typename = value; RaisePropertyChanged("typename");
            }
        }


        public string packname
        {
            get { return m_packname; }
            set
            {
                m_packname = value; RaisePropertyChanged("packname");
            }
        }
        public string packcode
        {
            get { return m_packcode; }
            set
            {
                m_packcode = value; RaisePropertyChanged("packcode");
            }
        }
        /// <summary>
        /// The property name keeps this spelling, and its notice string matches it, so bindings or
        /// code that refer to it must use the same spelling.
        /// </summary>
        public decimal pakagenum
        {
            get { return m_pakagenum; }
            set
            {
                m_pakagenum = value; RaisePropertyChanged("pakagenum");
            }
        }
        public decimal packinprice
        {
            get { return m_packinprice; }
            set
            {
                m_packinprice = value; RaisePropertyChanged("packinprice");
            }
        }
        public decimal packminprice
        {
            get { return m_packminprice; }
            set
            {
                m_packminprice = value; RaisePropertyChanged("packminprice");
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
        public decimal minprice
        {
            get { return m_minprice; }
            set
            {
                m_minprice = value; RaisePropertyChanged("minprice");
            }
        }
        public decimal sellprice
        {
            get { return m_sellprice; }
            set
            {
                m_sellprice = value; RaisePropertyChanged("sellprice");
            }
        }
        public decimal packsellprice
        {
            get { return m_packsellprice; }
            set
            {
                m_packsellprice = value; RaisePropertyChanged("packsellprice");
            }
        }
        public decimal packmemberprice
        {
            get { return m_packmemberprice; }
            set
            {
                m_packmemberprice = value; RaisePropertyChanged("packmemberprice");
            }
        }
        public decimal importprice
        {
            get { return m_importprice; }
            set
            {
                m_importprice = value; RaisePropertyChanged("importprice");
            }
        }
        /// <summary>
        /// typeid is an int on this record, while the check-plan and precheck models keep typeid as
        /// a string, so comparing them needs a conversion.
        /// </summary>
        public int typeid
        {
            get { return m_typeid; }
            set
            {
                m_typeid = value; RaisePropertyChanged("typeid");
            }
        }

        public string packunit
        {
            get { return m_packunit; }
            set
            {
                m_packunit = value; RaisePropertyChanged("packunit");
            }
        }
        public string unitname
        {
            get { return m_unitname; }
            set
            {
                m_unitname = value; RaisePropertyChanged("unitname");
            }
        }
        public string brandname
        {
            get { return m_brandname; }
            set
            {
                m_brandname = value; RaisePropertyChanged("brandname");
            }
        }
        public string vendername
        {
            get { return m_vendername; }
            set
            {
                m_vendername = value; RaisePropertyChanged("vendername");
            }
        }
        public string helpcode
        {
            get { return m_helpcode; }
            set
            {
                m_helpcode = value; RaisePropertyChanged("helpcode");
            }
        }
        public string plucode
        {
            get { return m_plucode; }
            set
            {
                m_plucode = value; RaisePropertyChanged("plucode");
            }
        }
        public decimal distribprice
        {
            get { return m_distribprice; }
            set
            {
                m_distribprice = value; RaisePropertyChanged("distribprice");
            }
        }

        /// <summary>
        /// valuationtype is stored exactly as given; no range or allowed-value check is made before
        /// the notice.
        /// </summary>
        public int valuationtype
        {
            get { return m_valuationtype; }
            set
            {
                m_valuationtype = value; RaisePropertyChanged("valuationtype");
            }
        }
    }
}
