/*
 * Holds one record of fifteen values, each kept in a private field whose setter stores the value
 * and then calls the inherited RaisePropertyChanged with the property name. No value is derived
 * from another: levelName is not looked up from level, and useablepoint is not limited by
 * totalpoint, so callers keep such values consistent themselves. No member is virtual, and only
 * birthday has an initialiser.
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_dr_member_info : NotificationObject
    {
        /// <summary>
        /// new DateTime() equals default(DateTime), so birthday reads DateTime.MinValue until
        /// assigned, just as it would with no initialiser.
        /// </summary>
        private DateTime m_birthday = new DateTime();
        private string m_bak;
        private string m_code;
        private int m_id;
        /// <summary>
        /// level and levelName are independent: setting level to 3 leaves levelName holding
        /// whatever text it had, which is null on a new instance.
        /// </summary>
        private int m_level;
        private string m_levelName;
        private string m_mobile;
        private string m_name;
        /// <summary>
        /// nowmoney, paymoney, totalpoint and useablepoint are decimals with no sign or range
        /// check, so a negative balance is stored as given.
        /// </summary>
        private decimal m_nowmoney;
        /// <summary>
        /// paycount is an int that nothing here increments; it changes only when assigned, and
        /// assigning paymoney does not touch it.
        /// </summary>
        private int m_paycount;
        private decimal m_paymoney;
        /// <summary>
        /// sex is free text; no set of allowed values is enforced.
        /// </summary>
        private string m_sex;
        /// <summary>
        /// storename is a plain string with no link to any store object.
        /// </summary>
        private string m_storename;
        /// <summary>
        /// totalpoint is not recomputed when useablepoint changes; a useablepoint of 150 with a
        /// totalpoint of 100 is accepted.
        /// </summary>
        private decimal m_totalpoint;
        private decimal m_useablepoint;

        /// <summary>
        /// code and id are separate identifiers; assigning either leaves the other unchanged.
        /// </summary>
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

        public DateTime birthday
        {
            get
            {
                return this.m_birthday;
            }
            set
            {
                this.m_birthday = value;
                this.RaisePropertyChanged("birthday");
            }
        }

        public string bak
        {
            get
            {
                return this.m_bak;
            }
            set
            {
                this.m_bak = value;
                this.RaisePropertyChanged("bak");
            }
        }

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

        public string levelName
        {
            get
            {
                return this.m_levelName;
            }
            set
            {
                // Like every setter here, this writes the field before notifying, so anything
                // reading levelName from within RaisePropertyChanged sees the new value.
                this.m_levelName = value;
                this.RaisePropertyChanged("levelName");
            }
        }

        public string mobile
        {
            get
            {
                return this.m_mobile;
            }
            set
            {
                this.m_mobile = value;
                this.RaisePropertyChanged("mobile");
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

        public decimal nowmoney
        {
            get
            {
                return this.m_nowmoney;
            }
            set
            {
                this.m_nowmoney = value;
                this.RaisePropertyChanged("nowmoney");
            }
        }

        public int paycount
        {
            get
            {
                return this.m_paycount;
            }
            set
            {
                this.m_paycount = value;
                this.RaisePropertyChanged("paycount");
            }
        }

        public decimal paymoney
        {
            get
            {
                return this.m_paymoney;
            }
            set
            {
                this.m_paymoney = value;
                this.RaisePropertyChanged("paymoney");
            }
        }

        public string sex
        {
            get
            {
                return this.m_sex;
            }
            set
            {
                this.m_sex = value;
                this.RaisePropertyChanged("sex");
            }
        }

        public string storename
        {
            get
            {
                return this.m_storename;
            }
            set
            {
                this.m_storename = value;
                this.RaisePropertyChanged("storename");
            }
        }

        public decimal totalpoint
        {
            get
            {
                return this.m_totalpoint;
            }
            set
            {
                this.m_totalpoint = value;
                this.RaisePropertyChanged("totalpoint");
            }
        }

        public decimal useablepoint
        {
            get
            {
                return this.m_useablepoint;
            }
            set
            {
                this.m_useablepoint = value;
                this.RaisePropertyChanged("useablepoint");
            }
        }
    }
}
