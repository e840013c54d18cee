/*
 * Holds one record as a set of properties, each backed by a private m_ field: the getter returns
 * the field, and the setter stores the new value and then calls the inherited RaisePropertyChanged
 * with the property's name as a string literal. Nothing is validated, converted or compared. Any
 * value, including null for strings and nullable numbers, is kept as given. A notification is
 * raised on every assignment, even one that repeats the current value. Several fields start with
 * non-default values, so a new instance is not all zeros and nulls. The Serializable attribute
 * lets runtime serialization copy the private fields.
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_bi_type_Model : NotificationObject
    {
        private int m_appupdateflag;
        private DateTime m_createtime;
        private int m_id;
        private bool m_IsSelected;
        /// <summary>
        /// Starts at 1, not 0, so an instance whose iSortNo is never assigned reads back 1.
        /// </summary>
        private int m_iSortNo = 1;
        private int m_level;
        private string m_opername;
        /// <summary>
        /// Nullable, yet initialised to zero rather than null: a fresh instance reports 0, and null
        /// appears only after a caller assigns it.
        /// </summary>
        private decimal? m_point = 0M;
        /// <summary>
        /// Like point, pointbase and pointtype start at 0 rather than null.
        /// </summary>
        private int? m_pointbase = 0;
        /// <summary>
        /// pointflag is the only non-nullable point member and starts at 1, so an unset instance
        /// reports 1 here while the nullable point members report 0.
        /// </summary>
        private int m_pointflag = 1;
        private int? m_pointtype = 0;
        private int m_spid;
        private int m_status;
        private DateTime m_updatetime;
        private string m_code;
        /// <summary>
        /// Starts as an empty string rather than null, so reading ImportErrInfo before any
        /// assignment gives a string whose members can be called.
        /// </summary>
        private string m_ImportErrInfo = "";
        private string m_name;
        private string m_operid;
        private string m_typeid;
        private string m_typeid1;
        private string m_typeid2;
        private string m_typeid3;

        /// <summary>
        /// appupdateflag, ImportErrInfo, IsSelected and iSortNo are the virtual members here. A
        /// subclass override of a setter that does not call the base setter stores nothing in these
        /// fields and raises no notification.
        /// </summary>
        public virtual int appupdateflag
        {
            get
            {
                return this.m_appupdateflag;
            }
            set
            {
                // The field is written before RaisePropertyChanged runs, so anything that reads
                // the property from within that call already gets the new value; swapping these
                // two lines would expose the old one.
                this.m_appupdateflag = value;
                // The name is a plain string literal: renaming the property without changing this
                // literal leaves notifications naming a property that no longer exists.
                this.RaisePropertyChanged("appupdateflag");
            }
        }

        public string code
        {
            get
            {
                return this.m_code;
            }
            set
            {
                this.m_code = value;
                this.RaisePropertyChanged("code");
            }
        }

        public DateTime createtime
        {
            get
            {
                return this.m_createtime;
            }
            set
            {
                this.m_createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }

        /// <summary>
        /// id is an int here, while t_bi_unit_Model keeps its id as a long, so copying a unit id
        /// into this one needs an explicit narrowing cast.
        /// </summary>
        public int id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
                this.RaisePropertyChanged("id");
            }
        }

        public virtual string ImportErrInfo
        {
            get
            {
                return this.m_ImportErrInfo;
            }
            set
            {
                this.m_ImportErrInfo = value;
                this.RaisePropertyChanged("ImportErrInfo");
            }
        }

        public virtual bool IsSelected
        {
            get
            {
                return this.m_IsSelected;
            }
            set
            {
                this.m_IsSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        public virtual int iSortNo
        {
            get
            {
                return this.m_iSortNo;
            }
            set
            {
                this.m_iSortNo = value;
                this.RaisePropertyChanged("iSortNo");
            }
        }

        /// <summary>
        /// level is a plain int. Nothing here checks it against typeid1, typeid2 or typeid3 or
        /// keeps them in step.
        /// </summary>
        public int level
        {
            get
            {
                return this.m_level;
            }
            set
            {
                this.m_level = value;
                this.RaisePropertyChanged("level");
            }
        }

        public string name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
                this.RaisePropertyChanged("name");
            }
        }

        public string opername
        {
            get
            {
                return this.m_opername;
            }
            set
            {
                this.m_opername = value;
                this.RaisePropertyChanged("opername");
            }
        }

        public string operid
        {
            get
            {
                return this.m_operid;
            }
            set
            {
                this.m_operid = value;
                this.RaisePropertyChanged("operid");
            }
        }

        /// <summary>
        /// Assigning null is accepted and stored as is, so code reading point must handle HasValue
        /// being false even though a fresh instance starts at 0.
        /// </summary>
        public decimal? point
        {
            get
            {
                return this.m_point;
            }
            set
            {
                this.m_point = value;
                this.RaisePropertyChanged("point");
            }
        }

        public int? pointbase
        {
            get
            {
                return this.m_pointbase;
            }
            set
            {
                this.m_pointbase = value;
                this.RaisePropertyChanged("pointbase");
            }
        }

        public int pointflag
        {
            get
            {
                return this.m_pointflag;
            }
            set
            {
                this.m_pointflag = value;
                this.RaisePropertyChanged("pointflag");
            }
        }

        public int? pointtype
        {
            get
            {
                return this.m_pointtype;
            }
            set
            {
                this.m_pointtype = value;
                this.RaisePropertyChanged("pointtype");
            }
        }

        public int spid
        {
            get
            {
                return this.m_spid;
            }
            set
            {
                this.m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }

        public int status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
                this.RaisePropertyChanged("status");
            }
        }

        public DateTime updatetime
        {
            get
            {
                return this.m_updatetime;
            }
            set
            {
                this.m_updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }

        public string typeid
        {
            get
            {
                return this.m_typeid;
            }
            set
            {
                this.m_typeid = value;
                this.RaisePropertyChanged("typeid");
            }
        }

        /// <summary>
        /// typeid1, typeid2 and typeid3 are independent strings: setting typeid does not fill them,
        /// and setting one raises a notification for that name only.
        /// </summary>
        public string typeid1
        {
            get
            {
                return this.m_typeid1;
            }
            set
            {
                this.m_typeid1 = value;
                this.RaisePropertyChanged("typeid1");
            }
        }

        public string typeid2
        {
            get
            {
                return this.m_typeid2;
            }
            set
            {
                this.m_typeid2 = value;
                this.RaisePropertyChanged("typeid2");
            }
        }

        public string typeid3
        {
            get
            {
                return this.m_typeid3;
            }
            set
            {
                this.m_typeid3 = value;
                this.RaisePropertyChanged("typeid3");
            }
        }
    }
}
