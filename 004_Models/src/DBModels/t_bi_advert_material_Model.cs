/*
 * Holds one advert material record as a bindable object: each property reads or writes a private
 * backing field, and each setter then calls the inherited RaisePropertyChanged with that
 * property's name. The class has no logic beyond this, so whoever fills an instance is responsible
 * for validating values. String fields start as empty strings, the type and status codes start at
 * 1, and both timestamps start at the local time when the instance is created. The class is marked
 * [Serializable], so runtime serialization captures the private m_ fields.
 */
using System;
namespace Models.DBModels {
    [Serializable()]
    public class t_bi_advert_material_Model : NotificationObject {
        #region Model
        /// <summary>
        /// These three int keys start at 0 until assigned, so a fresh instance cannot be told apart
        /// from a record whose key really is 0.
        /// </summary>
        private int m_id;
        private int m_spid;
        private int m_sid;
        /// <summary>
        /// Initialising to "" means a new instance returns empty strings rather than null, but a
        /// setter still stores null if null is passed in.
        /// </summary>
        private string m_materialid = "";
        private string m_materialno = "";
        private string m_materialname = "";
        private string m_materialfile = "";
        /// <summary>
        /// Both codes start at 1 without any setter running, so a new instance reports type 1 and
        /// status 1 without raising a notification.
        /// </summary>
        private int m_materialtype = 1;
        private int m_status = 1;
        /// <summary>
        /// Each initializer reads DateTime.Now separately and in local time, so createtime and
        /// updatetime can differ by a few ticks on a new instance.
        /// </summary>
        private DateTime m_createtime = DateTime.Now;
        private DateTime m_updatetime = DateTime.Now;
        private string m_operid = "";
        private string m_opername = "";

        public int id {
            // The setter has no equality check, so assigning the same value still raises the
            // notification; renaming the property also needs the string literal changed to match.
            set {
                m_id = value;
                this.RaisePropertyChanged("id");
            }
            get {
                return m_id;
            }
        }
        public int spid {
            set {
                m_spid = value;
                this.RaisePropertyChanged("spid");
            }
            get {
                return m_spid;
            }
        }
        public int sid {
            set {
                m_sid = value;
                this.RaisePropertyChanged("sid");
            }
            get {
                return m_sid;
            }
        }
        /// <summary>
        /// From here on the properties are virtual, so a subclass can override them; id, spid and
        /// sid are not virtual.
        /// </summary>
        public virtual string materialid {
            set {
                m_materialid = value;
                this.RaisePropertyChanged("materialid");
            }
            get {
                return m_materialid;
            }
        }
        public virtual string materialno {
            set {
                m_materialno = value;
                this.RaisePropertyChanged("materialno");
            }
            get {
                return m_materialno;
            }
        }
        public virtual string materialname {
            set {
                m_materialname = value;
                this.RaisePropertyChanged("materialname");
            }
            get {
                return m_materialname;
            }
        }
        /// <summary>
        /// 素材文件
        /// </summary>
        public virtual string materialfile {
            set {
                m_materialfile = value;
                this.RaisePropertyChanged("materialfile");
            }
            get {
                return m_materialfile;
            }
        }
        /// <summary>
        /// 类型1图片2数学3文本文件4视频文件
        /// </summary>
        public virtual int materialtype {
            // No range check is made, so any int is stored, including values outside the codes
            // listed in the summary.
            set {
                m_materialtype = value;
                this.RaisePropertyChanged("materialtype");
            }
            get {
                return m_materialtype;
            }
        }
        public virtual int status {
            set {
                m_status = value;
                this.RaisePropertyChanged("status");
            }
            get {
                return m_status;
            }
        }
        public virtual DateTime createtime {
            set {
                m_createtime = value;
                this.RaisePropertyChanged("createtime");
            }
            get {
                return m_createtime;
            }
        }
        public virtual DateTime updatetime {
            set {
                m_updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
            get {
                return m_updatetime;
            }
        }
        public virtual string operid {
            set {
                m_operid = value;
                this.RaisePropertyChanged("operid");
            }
            get {
                return m_operid;
            }
        }
        public virtual string opername {
            set {
                m_opername = value;
                this.RaisePropertyChanged("opername");
            }
            get {
                return m_opername;
            }
        }
        #endregion Model
    }


}
