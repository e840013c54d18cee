/*
 * One receipt line and its print settings; each setter raises PropertyChanged.
 * PrnSendDrvInfo.DriverPrintHandle reads these values and treats iSolid and iUnderLine as switched
 * on only when they are exactly 1.
 */
using System;

namespace Models.PrintModels
{
    /// <summary>
    /// One printed receipt line: its text and how it is printed (font number, bold, underline, height times).
    /// </summary>
    [Serializable]
    public class PrnTicketInfo : NotificationObject
    {
        private string m_sPrnLineStr;
        public string sPrnLineStr
        {
            get { return m_sPrnLineStr; }
            set { m_sPrnLineStr = value; this.RaisePropertyChanged("sPrnLineStr"); }
        }

        private int m_iUnderLine;
        public int iUnderLine
        {
            get { return m_iUnderLine; }
            set { m_iUnderLine = value; this.RaisePropertyChanged("iUnderLine"); }
        }

        private int m_iSolid;
        public int iSolid
        {
            get { return m_iSolid; }
            set { m_iSolid = value; this.RaisePropertyChanged("iSolid"); }
        }

        /// <summary>
        /// Used as the point size by DriverPrintHandle. Null, zero or a negative value gives 8
        /// points.
        /// </summary>
        private int? m_iPrnFontNo;
        public int? iPrnFontNo
        {
            get { return m_iPrnFontNo; }
            set { m_iPrnFontNo = value; this.RaisePropertyChanged("iPrnFontNo"); }
        }

        /// <summary>
        /// A value n above zero multiplies the font size by 1 + n. Null, zero or a negative value
        /// leaves the size unchanged.
        /// </summary>
        private int? m_iHeigtTimes;
        public int? iHeigtTimes
        {
            get { return m_iHeigtTimes; }
            set { m_iHeigtTimes = value; this.RaisePropertyChanged("iHeigtTimes"); }
        }

    }
}
