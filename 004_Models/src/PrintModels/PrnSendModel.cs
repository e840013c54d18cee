using System;

namespace Models.PrintModels
{
    /// <summary>
    /// Options for one receipt print job: the number of copies and whether it is a reprint.
    /// </summary>
    [Serializable]
    public class PrnSendModel : NotificationObject
    {
        private int m_PrnTicketNums;
        public int PrnTicketNums
        {
            get { return m_PrnTicketNums; }
            set { m_PrnTicketNums = value; this.RaisePropertyChanged("PrnTicketNums"); }
        }

        private bool m_TicketRePrint;
        public bool TicketRePrint
        {
            get { return m_TicketRePrint; }
            set { m_TicketRePrint = value; this.RaisePropertyChanged("TicketRePrint"); }
        }

    }
}
