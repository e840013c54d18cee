/*
 * Holds one parameter row as a code/value pair under a type string, keyed by sid and spid. Unlike
 * the other models, its setters only assign the field and never call RaisePropertyChanged, even
 * though the class inherits NotificationObject. The five-argument constructor fills the
 * identifying fields in one step, and the rest keep their initializer values.
 */
using System;
namespace Models.DBModels {
    /// <summary>
    /// 实体类t_bi_parameter 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class t_bi_parameter_Model : NotificationObject {
        #region Model
        /// <summary>
        /// Fields use a leading underscore here instead of m_; the strings start as "" and the
        /// timestamps as the local time at construction.
        /// </summary>
        private int _sid;
        private int _spid;
        private string _code = "";
        private string _value = "";
        private DateTime _createtime = DateTime.Now;
        private DateTime _updatetime = DateTime.Now;
        private string _operid = "";
        private string _opername = "";
        private string _type = "";
        public int sid {
            // No notification is raised, so a change made through this setter is not announced the
            // way it is in the other models.
            set {
                _sid = value;
            }
            get {
                return _sid;
            }
        }
        public int spid {
            set {
                _spid = value;
            }
            get {
                return _spid;
            }
        }
        public string code {
            set {
                _code = value;
            }
            get {
                return _code;
            }
        }
        public string value {
            set {
                _value = value;
            }
            get {
                return _value;
            }
        }
        public DateTime createtime {
            set {
                _createtime = value;
            }
            get {
                return _createtime;
            }
        }
        public DateTime updatetime {
            set {
                _updatetime = value;
            }
            get {
                return _updatetime;
            }
        }
        public string operid {
            set {
                _operid = value;
            }
            get {
                return _operid;
            }
        }
        public string opername {
            set {
                _opername = value;
            }
            get {
                return _opername;
            }
        }
        public string type {
            set {
                _type = value;
            }
            get {
                return _type;
            }
        }
        #endregion Model
        // 一个最基本的初始化构造函数 
        public t_bi_parameter_Model() { }
        /// <summary>
        /// The constructor writes the fields directly rather than through the setters; createtime,
        /// updatetime, operid and opername keep their initializer values, and a null argument is
        /// stored as null rather than "".
        /// </summary>
        public t_bi_parameter_Model(int sid, int spid, string code, string value, string type) {
            this._sid = sid;
            this._spid = spid;
            this._code = code;
            this._value = value;
            this._type = type;
        }
    }
}
