/*
 * Describes one configurable keyboard shortcut for a named function and turns the stored keys into
 * display text. The main key and an optional modifier are kept as names of WPF Key members;
 * keyshow and modifierskeyshow parse those names with Enum.Parse and pass the Key to
 * KeyToStringConvert, and showcombokey joins the two results with a plus sign. Setting key or
 * modifierskey also raises the names of the display properties that depend on it, so their text is
 * rebuilt on the next read. The sequence, open flag, key type and payment-way fields are only
 * stored and notified.
 */
using System;
using System.Windows.Input;

namespace Models.DBModels
{
    /// <summary>
    /// 快捷键
    /// </summary>
    [Serializable]
    public class t_shortcutkey_Model : NotificationObject
    {
        #region 变量

        private int m_id;
        private int m_sid;
        private int m_seq;
        private string m_code;
        private string m_name;
        private int m_openflag;
        private string m_key;
        private string m_modifierskey;
        /// <summary>
        /// Each read of keyshow overwrites this field with freshly converted text, so a value
        /// passed to the keyshow setter lasts only until the next get; m_modifierskeyshow behaves
        /// the same way.
        /// </summary>
        private string m_keyshow;
        private string m_modifierskeyshow;
        /// <summary>
        /// KeyType is a plain int with no link to the Key values stored in m_key and
        /// m_modifierskey.
        /// </summary>
        private int m_KeyType;
        private int m_paywayisort;
        private string m_paywaycode;
        private string m_showcombokey;
        #endregion
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public t_shortcutkey_Model()
        {
        }

        #endregion


        #region 属性
        /// <summary>
        /// 主键
        /// </summary>
        public int id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// 门店编号
        /// </summary>
        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value;
                RaisePropertyChanged("sid");
            }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public int seq
        {
            get { return m_seq; }
            set
            {
                m_seq = value;
                RaisePropertyChanged("seq");
            }
        }
        /// <summary>
        /// 编号
        /// </summary>
        public string code
        {
            get { return m_code; }
            set
            {
                m_code = value;
                RaisePropertyChanged("code");
            }
        }
        /// <summary>
        /// 功能名称
        /// </summary>
        public string name
        {
            get { return m_name; }
            set
            {
                m_name = value;
                RaisePropertyChanged("name");
            }
        }
        /// <summary>
        /// 是否启用快捷键模式
        /// </summary>
        public int openflag
        {
            get { return m_openflag; }
            set
            {
                m_openflag = value;
                RaisePropertyChanged("openflag");
            }
        }
        /// <summary>
        /// 快捷按键
        /// </summary>
        public string key
        {
            get { return m_key; }
            set
            {
                // Both keyshow and showcombokey are computed from m_key, so their names are raised
                // too.
                m_key = value;
                RaisePropertyChanged("key");
                RaisePropertyChanged("keyshow");
                RaisePropertyChanged("showcombokey");
            }
        }
        /// <summary>
        /// 组合按键
        /// </summary>
        public string modifierskey
        {
            get { return m_modifierskey; }
            set
            {
                // Both modifierskeyshow and showcombokey are computed from m_modifierskey, so
                // their names are raised too.
                m_modifierskey = value;
                RaisePropertyChanged("modifierskey");
                RaisePropertyChanged("modifierskeyshow");
                RaisePropertyChanged("showcombokey");
            }
        }
        /// <summary>
        /// 快捷按键显示名称
        /// </summary>
        public string keyshow
        {
            get
            {
                // Null, empty or whitespace text gives an empty string. Any other text is handed
                // to Enum.Parse, so it must parse as a Key: "F5" becomes Key.F5 and shows "F5"
                // through the default branch, while "NumPad7" shows "7".
                m_keyshow = string.IsNullOrWhiteSpace(this.m_key) ? "" : KeyToStringConvert((Key)Enum.Parse(typeof(Key), this.m_key));
                return m_keyshow;
            }
            set
            {
                m_keyshow = value;
                RaisePropertyChanged("keyshow");
            }
        }
        /// <summary>
        /// 组合按键显示名称
        /// </summary>
        public string modifierskeyshow
        {
            get
            {
                // Follows the same path as keyshow: "LeftCtrl" parses to Key.LeftCtrl and shows
                // "Ctrl", and blank text shows an empty string.
                m_modifierskeyshow = string.IsNullOrWhiteSpace(this.m_modifierskey) ? "" : KeyToStringConvert((Key)Enum.Parse(typeof(Key), this.m_modifierskey));
                return m_modifierskeyshow;
            }
            set
            {
                m_modifierskeyshow = value;
                RaisePropertyChanged("modifierskeyshow");
            }
        }

        /// <summary>
        /// 快捷键枚举类型
        /// </summary>
        public int KeyType
        {
            get { return m_KeyType; }
            set
            {
                m_KeyType = value;
                RaisePropertyChanged("KeyType");
            }
        }

        /// <summary>
        /// 付款方式顺序
        /// </summary>
        public int paywayisort
        {
            get { return m_paywayisort; }
            set
            {
                m_paywayisort = value;
                RaisePropertyChanged("paywayisort");
            }
        }

        /// <summary>
        /// 付款方式编号
        /// </summary>
        public string paywaycode
        {
            get { return m_paywaycode; }
            set
            {
                m_paywaycode = value;
                RaisePropertyChanged("paywaycode");
            }
        }
        /// <summary>
        /// 组合按键显示名称
        /// </summary>
        public string showcombokey
        {
            // The value is always rebuilt from the two key fields, so setting showcombokey only
            // raises the notification. It is also notified when key or modifierskey change.
            get
            {
                // With modifierskey "LeftCtrl" and key "S" the result is "Ctrl+S". With a blank
                // modifierskey it is just the key text, for example "S". With key blank and
                // modifierskey "LeftAlt" it is "Alt+", because the join does not check keyshow.
                if (string.IsNullOrWhiteSpace(this.m_modifierskey))
                {
                    return this.keyshow;
                }
                return this.modifierskeyshow + "+" + this.keyshow;
            }
            set
            {
                m_showcombokey = value;
                RaisePropertyChanged("showcombokey");
            }
        }
        #endregion
        #region 相关函数

        /// <summary>
        /// Maps a Key to the text shown to the user. Keys listed in the switch get a symbol or a
        /// short name, and every other key uses key.ToString(), so Key.F5 shows "F5" and Key.A
        /// shows "A". Different keys can share text: NumPad7 and D7 both give "7", Subtract and
        /// OemMinus both give "-", and Divide and Oem2 both give "/". The text therefore cannot be
        /// parsed back to a single Key.
        /// </summary>
        public string KeyToStringConvert(Key key)
        {
            string KeyToStringValue = string.Empty;
            switch (key)
            {
                /*其他键值*/
                case Key.Divide: KeyToStringValue = "/"; break;
                // Keys on the numeric keypad show the plain digit or operator, the same text as
                // the matching keys on the main keyboard.
                case Key.Multiply: KeyToStringValue = "*"; break;
                case Key.Subtract: KeyToStringValue = "-"; break;
                case Key.Add: KeyToStringValue = "+"; break;
                case Key.NumPad7: KeyToStringValue = "7"; break;
                case Key.NumPad8: KeyToStringValue = "8"; break;
                case Key.NumPad9: KeyToStringValue = "9"; break;
                case Key.NumPad4: KeyToStringValue = "4"; break;
                case Key.NumPad5: KeyToStringValue = "5"; break;
                case Key.NumPad6: KeyToStringValue = "6"; break;
                case Key.NumPad1: KeyToStringValue = "1"; break;
                case Key.NumPad2: KeyToStringValue = "2"; break;
                case Key.NumPad3: KeyToStringValue = "3"; break;
                case Key.NumPad0: KeyToStringValue = "0"; break;
                case Key.Decimal: KeyToStringValue = "."; break;
                // Arrow keys show arrow characters instead of their enum names.
                case Key.Up: KeyToStringValue = "↑"; break;
                case Key.Down: KeyToStringValue = "↓"; break;
                case Key.Left: KeyToStringValue = "←"; break;
                case Key.Right: KeyToStringValue = "→"; break;
                // OEM keys show the character printed on them in a US keyboard layout, for example
                // Oem3 gives the backtick.
                case Key.Oem5: KeyToStringValue = "\\"; break;
                case Key.OemPlus: KeyToStringValue = "="; break;
                case Key.OemMinus: KeyToStringValue = "-"; break;
                // Top-row digit keys D0 to D9 drop the letter prefix, so D3 shows "3".
                case Key.D0: KeyToStringValue = "0"; break;
                case Key.D9: KeyToStringValue = "9"; break;
                case Key.D8: KeyToStringValue = "8"; break;
                case Key.D7: KeyToStringValue = "7"; break;
                case Key.D6: KeyToStringValue = "6"; break;
                case Key.D5: KeyToStringValue = "5"; break;
                case Key.D4: KeyToStringValue = "4"; break;
                case Key.D3: KeyToStringValue = "3"; break;
                case Key.D2: KeyToStringValue = "2"; break;
                case Key.D1: KeyToStringValue = "1"; break;
                case Key.Oem3: KeyToStringValue = "`"; break;
                case Key.Oem4: KeyToStringValue = "["; break;
                case Key.Oem6: KeyToStringValue = "]"; break;
                case Key.Oem1: KeyToStringValue = ";"; break;
                case Key.Oem7: KeyToStringValue = "'"; break;
                case Key.OemComma: KeyToStringValue = ","; break;
                case Key.OemPeriod: KeyToStringValue = "."; break;
                case Key.Oem2: KeyToStringValue = "/"; break;
                case Key.Tab: KeyToStringValue = "Tab"; break;
                case Key.Capital: KeyToStringValue = "CapitalsLock "; break;
                // Left and right variants of Shift, Ctrl and Alt are shown alike, so the text does
                // not say which side was pressed.
                case Key.LeftShift: KeyToStringValue = "Shift"; break;
                case Key.LeftCtrl: KeyToStringValue = "Ctrl"; break;
                // WPF reports Key.System when Alt is held, with the real key in SystemKey, so it
                // is shown as "Alt" like LeftAlt and RightAlt.
                case Key.System: KeyToStringValue = "Alt"; break;
                case Key.LeftAlt: KeyToStringValue = "Alt"; break;
                case Key.RightAlt: KeyToStringValue = "Alt"; break;
                // The menu key and the space bar get Chinese labels (menu key, space key).
                case Key.Apps: KeyToStringValue = "菜单键"; break;
                case Key.RightCtrl: KeyToStringValue = "Ctrl"; break;
                case Key.RightShift: KeyToStringValue = "Shift"; break;
                case Key.Space: KeyToStringValue = "空格键"; break;
                // Every key not listed, such as the letters and the function keys, falls back to
                // the enum name.
                default: KeyToStringValue = key.ToString(); break;
            }
            return KeyToStringValue;
        }
        #endregion
    }
}
