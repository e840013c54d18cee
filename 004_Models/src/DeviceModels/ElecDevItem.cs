/*
 * Holds one scale device's settings as change-notifying properties, for listing, selecting and
 * storing scales. Each setter writes its backing field and then calls RaisePropertyChanged with
 * the property's name, with no equality check, so assigning the same value still notifies. Both
 * constructors set logpath through its property. The string constructor also picks a default port
 * from a model-name lookup. Every other string starts empty and the numbers start at zero.
 */
using System;

namespace Models.DeviceModels
{
    [Serializable]
    public class ElecDevItem : NotificationObject
    {
        /// <summary>
        /// The selection flag starts false, and every string field below starts as an empty string,
        /// so a bound text never reads null before a value is assigned.
        /// </summary>
        private bool m_IsSelected;
        private string m_weigher_no = "";
        private string m_weigher_name = "";
        private string m_ipaddress = "";
        private string m_port = "";
        private string m_des = "";
        private string m_model = "";
        private string m_showtype = "";
        private string m_part = "";
        private string m_groupno = "";
        private string m_logpath = "";
        private string m_transremark = "";

        /// <summary>
        /// Only logpath is filled here, pointing at output.txt under the application's base
        /// directory; port and all other strings stay empty.
        /// </summary>
        public ElecDevItem()
	    {
            // The file name is appended to BaseDirectory by plain string concatenation, with no
            // separator inserted by this code.
            logpath = AppDomain.CurrentDomain.BaseDirectory + "output.txt";
	    }
        //根据秤统型号赋默认的端口号
        public ElecDevItem(string sElecName)
        {
            // This sets the same logpath as the parameterless constructor. The switch then maps a
            // model name to a default port through the port setter, so one notification fires for
            // logpath and one for port.
            logpath = AppDomain.CurrentDomain.BaseDirectory + "output.txt";
            // This is an exact, case-sensitive match on the model name. Names in the 2128, 33581,
            // 3001 and 3000 branches get those numbers as text. Every other listed name, any
            // unlisted name and a null name, which C# routes to default, get an empty port. For
            // example, a name in the 3001 group gives port "3001", while a misspelt name gives "".
            switch (sElecName)
            {
                case "大华电子秤TM5位单价":
                case "大华电子秤TM5位单价格式1":
                case "大华电子秤TM5位单价格式2":
                case "大华电子秤TM5位单价TM系列":
                    // Grouped labels share one branch, so all four variants of a family always get
                    // the same port; here, as in many branches below, that port is empty.
                    port = "";
                    break;
                case "大华电子秤TM6位单价":
                case "大华电子秤TM6位单价格式1":
                case "大华电子秤TM6位单价格式2":
                case "大华电子秤TM6位单价TM系列":
                    port = "";
                    break;
                case "大华电子秤TM07年新版":
                case "大华电子秤TM07年新版格式1":
                case "大华电子秤TM07年新版格式2":
                case "大华电子秤TM07年新版TM系列":
                    port = "";
                    break;
                case "容大_RLS1000":
                    port = "";
                    break;
                case "容大格式1":
                    port = "";
                    break;
                case "寺岗SM-110":
                    port = "2128";
                    break;
                case "耐克斯ADS-P":
                    port = "33581";
                    break;
                case "商盛电子秤-SS01":
                    port = "";
                    break;
                case "托利多格式1":
                    port = "3001";
                    break;
                case "托利多通用格式":
                    port = "3001";
                    break;
                case "太航格式1":
                    port = "3001";
                    break;                
                case "太航格式2":
                    port = "3001";
                    break;
                case "太航格式3":
                    port = "3001";
                    break;
                case "太航格式4":
                    port = "3001";
                    break;
                case "数衡格式1":
                    port = "3001";
                    break;
                case "数衡格式2":
                    port = "3001";
                    break;                
                case "友声格式1":
                    port = "";
                    break;
                case "迪宝格式1":
                    port = "3000";
                    break;
                case "顶尖格式1":
                    port = "";
                    break;
                case "顶尖LS6格式1":
                    port = "";
                    break;
                case "顶尖格式2":
                    port = "";
                    break;
                case "顶尖LS6格式2":
                    port = "";
                    break;
                case "顶尖新SDK格式":
                    port = "";
                    break;
                case "顶尖LS6新SDK格式":
                    port = "";
                    break;
                // An unknown model ends up exactly like the listed models that have no fixed port.
                default:
                    port = "";
                    break;
            }
         }

        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        //秤的编码
        public virtual string weigher_no 
        {
            get { return m_weigher_no; }
            set
            {
                m_weigher_no = value;
                RaisePropertyChanged("weigher_no");
            }
        }

        //秤名称
        public virtual string weigher_name
        {
            get { return m_weigher_name; }
            set
            {
                m_weigher_name = value;
                RaisePropertyChanged("weigher_name");
            }
        }

        //秤通讯IP地址
        public virtual string ipaddress
        {
            get { return m_ipaddress; }
            set
            {
                m_ipaddress = value;
                RaisePropertyChanged("ipaddress");
            }
        }

        //秤通讯端口
        public virtual string port
        {
            // The port is kept as text and never parsed. An empty string means no default port,
            // and any value written here, including the constructor's lookup, is stored as-is.
            get { return m_port; }
            set
            {
                m_port = value;
                RaisePropertyChanged("port");
            }
        }
        
        //秤描述
        public virtual string des
        {
            get { return m_des; }
            set
            {
                m_des = value;
                RaisePropertyChanged("des");
            }
        }
        
        //秤商型号
        public virtual string model
        {
            get { return m_model; }
            set
            {
                m_model = value;
                RaisePropertyChanged("model");
            }
        }


        //类比model一样        
        //秤型号
        private int m_subtype;
        /// <summary>
        /// Unlike its neighbours, this property is not virtual, so a subclass cannot override it;
        /// it starts at 0.
        /// </summary>
        public int subtype
        {
            get { return m_subtype; }
            set
            {
                m_subtype = value;
                RaisePropertyChanged("subtype");
            }
        }


        //显示类型
        public virtual string showtype
        {
            get { return m_showtype; }
            set
            {
                m_showtype = value;
                RaisePropertyChanged("showtype");
            } 
        } 
        
        //词条类型
        public virtual string part 
        {
            get { return m_part; }
            set
            {
                m_part = value;
                RaisePropertyChanged("part");
            }
        }
        //groupno
        public virtual string groupno 
        {
            get { return m_groupno; }
            set
            {
                m_groupno = value;
                RaisePropertyChanged("groupno");
            }
        }

        //日志路径
        public virtual string logpath
        {
            get { return m_logpath; }
            set
            {
                // Assigning logpath after construction replaces the output.txt default; the setter
                // does not check the path.
                m_logpath = value;
                RaisePropertyChanged("logpath");
            }
        }
        
        /// <summary>
        /// 通讯记录
        /// </summary>
        public virtual string transremark
        {
            get { return m_transremark; }
            set
            {
                m_transremark = value;
                RaisePropertyChanged("transremark");
            }
        }
        
        /// <summary>
        /// Id and rowno are integers starting at 0; m_Id is declared at the end of the class, which
        /// has no effect on behaviour.
        /// </summary>
        public virtual int Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                m_Id = value;
                RaisePropertyChanged("Id");
            }
        }

        private int m_rowno;
        public virtual int rowno
        {
            get { return m_rowno; }
            set
            {
                m_rowno = value;
                RaisePropertyChanged("rowno");
            }
        }

        private int m_Id;
    }
}
