/*
 * Represents a selectable button with an integer code, a selection flag and a click command. Which
 * parts are set depends on the constructor used. The code-and-flag constructor writes the backing
 * fields directly, so no notifications fire.
 */
using System;
using Models.Commands;

namespace Models.MainModels
{
    [Serializable]
    public class NGBarbtModels : NotificationObject
    {
        public NGBarbtModels()
        { }

        public NGBarbtModels(Action<object> _ExecuteAction)
        {
            // Only this constructor creates the command; with the other two, NGBarbtClickCommand
            // stays unassigned, and as an auto-property it never notifies.
            NGBarbtClickCommand = new DelegateCommand(_ExecuteAction);
        }

        public NGBarbtModels(int code, bool select) 
        {
            m_code = code;
            m_IsSelected = select;
        }
        public DelegateCommand NGBarbtClickCommand { get; set; }

        private bool m_IsSelected;
        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        private int m_code;
        public int code 
        {
            get { return m_code; }
            set 
            {
                m_code = value;
                RaisePropertyChanged("code");
            }
        }
    }
}
