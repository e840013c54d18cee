/*
 * Builds the option lists for printer settings: two fixed model names, plus port and baud choices
 * picked by an exact match on the port-type string passed to the constructor. The lists are
 * exposed through properties that raise change notifications.
 */
using System;
using System.Collections.Generic;

namespace Models.PrintModels
{
    [Serializable]
    public class PrnParamSetInfo:NotificationObject
    {
        private List<string> m_PrnModelList;
        /// <summary>
        /// Replacing the list through the setter raises a notification. Add on the existing list
        /// does not go through the setter, so contents changed that way are not announced.
        /// </summary>
        public List<string> PrnModelList
        {
            get { return m_PrnModelList; }
            set
            {
                m_PrnModelList = value;
                RaisePropertyChanged("PrnModelList");
            }
        }

        private List<string> m_PrnPortList;
        public List<string> PrnPortList
        {
            get { return m_PrnPortList; }
            set
            {
                m_PrnPortList = value;
                RaisePropertyChanged("PrnPortList");
            }
        }

        private List<string> m_PrnBaudList;
        public List<string> PrnBaudList
        {
            get { return m_PrnBaudList; }
            set
            {
                m_PrnBaudList = value;
                RaisePropertyChanged("PrnBaudList");
            }
        }

        /// <summary>
        /// The constructor is private, so only code inside this class can create an instance. The
        /// checks are separate ifs on exact strings. A type matching none of them, or null, leaves
        /// both the port and baud lists empty, and only the COM-port branch fills baud rates.
        /// </summary>
        private PrnParamSetInfo(string sPrnPortType)
        {             
            PrnPortList = new List<string>();
            PrnBaudList = new List<string>();
            PrnModelList = new List<string>();
            PrnModelList.Add("芯烨XP-80C");
            PrnModelList.Add("佳博GP-160C");             
         
            if (sPrnPortType == "驱动")
            {
                // Each branch starts with NONE, so index 0 of the port list is NONE whenever any
                // branch matches.
                PrnPortList.Add("NONE");                
            }

            if (sPrnPortType == "串口")
            {
                PrnPortList.Add("NONE");
                PrnPortList.Add("COM1");
                PrnPortList.Add("COM2");
                PrnPortList.Add("COM3");
                PrnPortList.Add("COM4");
                PrnPortList.Add("COM5");
                PrnPortList.Add("COM6");
                PrnBaudList.Add("2400");
                PrnBaudList.Add("4800");
                PrnBaudList.Add("9600");
                PrnBaudList.Add("19200");
            }

            if (sPrnPortType == "网口")
            {
                PrnPortList.Add("NONE");
                PrnPortList.Add("NET");
            }

            if (sPrnPortType == "U口")
            {
                PrnPortList.Add("NONE");
                PrnPortList.Add("USB");
            }

            if (sPrnPortType == "并口")
            {
                PrnPortList.Add("NONE");
                PrnPortList.Add("LPT1");
                PrnPortList.Add("LPT2");
                PrnPortList.Add("LPT3");
                PrnPortList.Add("LPT4");
            }

        }
    }
}
