/*
 * Holds one row of a supplier area and classification set: a coded, named entry with a type, a
 * level, three category IDs, a status, and who created or last changed it and when. Each setter
 * stores its value and calls RaisePropertyChanged with its own name only. No property is derived
 * from another, and none of the code codes is checked.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 供档区域表
    /// </summary>
    [Serializable]
    public class t_supplier_area_set_Model : NotificationObject
    {
        #region 变量

        private int m_id;
        private int m_spid;
        private int m_sid;
        private string m_typeid;
        private string m_code;
        private string m_name;
        private int m_type;
        private int m_level;
        private string m_typeid1;
        private string m_typeid2;
        private string m_typeid3;
        private int m_status;
        /// <summary>
        /// Both dates start at DateTime.MinValue, the same as default(DateTime), so an unsaved row
        /// reads MinValue until a date is assigned.
        /// </summary>
        private DateTime m_createtime = DateTime.MinValue;
        /// <summary>
        /// The field and property are named udpatetime; any binding or code that refers to the
        /// property by name must use that spelling exactly.
        /// </summary>
        private DateTime m_udpatetime = DateTime.MinValue;
        private string m_createid;
        private string m_operid;
        #endregion

        #region 构造函数

        public t_supplier_area_set_Model()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int id
        {
            get => m_id;
            set
            {
                m_id = value;
                RaisePropertyChanged("id");
            }
        }

        /// <summary>
        /// 总店编号
        /// </summary>
        public int spid
        {
            get => m_spid;
            set
            {
                m_spid = value;
                RaisePropertyChanged("spid");
            }
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public int sid
        {
            get => m_sid;
            set
            {
                m_sid = value;
                RaisePropertyChanged("sid");
            }
        }

        /// <summary>
        /// 类型ID
        /// </summary>
        public string typeid
        {
            get => m_typeid;
            set
            {
                m_typeid = value;
                RaisePropertyChanged("typeid");
            }
        }

        /// <summary>
        /// 类型编码
        /// </summary>
        public string code
        {
            get => m_code;
            set
            {
                m_code = value;
                RaisePropertyChanged("code");
            }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string name
        {
            get => m_name;
            set
            {
                m_name = value;
                RaisePropertyChanged("name");
            }
        }

        /// <summary>
        /// 类型(1品牌2手机号省3手机号城市4校检码')
        /// </summary>
        public int type
        {
            // The setter accepts any int. The doc comment lists 1 to 4 (brand, phone province,
            // phone city, check code), and a new row holds 0 until it is set.
            get => m_type;
            set
            {
                m_type = value;
                RaisePropertyChanged("type");
            }
        }

        /// <summary>
        /// 区域登记(1区域2分类12地市3品牌)
        /// </summary>
        public int level
        {
            // No check ties level to type or to the category IDs; the value is stored as given.
            get => m_level;
            set
            {
                m_level = value;
                RaisePropertyChanged("level");
            }
        }

        /// <summary>
        /// 大类ID
        /// </summary>
        public string typeid1
        {
            // typeid1, typeid2 and typeid3 are independent strings, and nothing here keeps them
            // consistent with each other or with level.
            get => m_typeid1;
            set
            {
                m_typeid1 = value;
                RaisePropertyChanged("typeid1");
            }
        }

        /// <summary>
        /// 中类ID
        /// </summary>
        public string typeid2
        {
            get => m_typeid2;
            set
            {
                m_typeid2 = value;
                RaisePropertyChanged("typeid2");
            }
        }

        /// <summary>
        /// 小类ID
        /// </summary>
        public string typeid3
        {
            get => m_typeid3;
            set
            {
                m_typeid3 = value;
                RaisePropertyChanged("typeid3");
            }
        }

        /// <summary>
        /// 状态(1启用)
        /// </summary>
        public int status
        {
            // There is no initializer, so a new row starts at 0 and is not in the enabled state
            // (1) until status is set.
            get => m_status;
            set
            {
                m_status = value;
                RaisePropertyChanged("status");
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createtime
        {
            get => m_createtime;
            set
            {
                m_createtime = value;
                RaisePropertyChanged("createtime");
            }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime udpatetime
        {
            get => m_udpatetime;
            set
            {
                m_udpatetime = value;
                RaisePropertyChanged("udpatetime");
            }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public string createid
        {
            get => m_createid;
            set
            {
                m_createid = value;
                RaisePropertyChanged("createid");
            }
        }

        /// <summary>
        /// 修改人
        /// </summary>
        public string operid
        {
            get => m_operid;
            set
            {
                m_operid = value;
                RaisePropertyChanged("operid");
            }
        }
        #endregion
    }
}
