using System;

namespace Models.DBModels
{
    /// <summary>
    /// Drop-down entry: the text shown and the value it stands for (the text itself when no value
    /// is given).
    /// </summary>
    [Serializable]
    public class ComboxItemModel : NotificationObject
    {
        public ComboxItemModel(string text) : this(text, text)
        {
        }

        public ComboxItemModel(string text, string value)
        {
            this.Text = text;
            this.Value = value;
        }

        private string m_Text;
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; this.RaisePropertyChanged("Text"); }
        }

        private string m_Value;
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; this.RaisePropertyChanged("Value"); }
        }
    }
}
