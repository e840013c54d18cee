/*
 * Holds settings for cash-drawer, customer display, card reader and secondary-screen devices as
 * change-notifying string properties, with defaults in the field initializers below. Most values
 * are stored as given. The exception is DeputyScreenDPI, whose setter maps a preset code to a
 * screen width and height. Because defaults go straight into the fields, that preset logic does
 * not run at construction.
 */
using System;

namespace Models.PrintModels
{
    [Serializable]
    public class CashBoxParam : NotificationObject
    {
        /// <summary>
        /// The drawer port and command both default to "NONE", the same marker the other port
        /// settings here use for an unconfigured device.
        /// </summary>
        public string OpenCashierBoxPort { get { return m_OpenCashierBoxPort; } set { m_OpenCashierBoxPort = value; RaisePropertyChanged("OpenCashierBoxPort"); } }
        public string OpenCashierBoxCmd { get { return m_OpenCashierBoxCmd; } set { m_OpenCashierBoxCmd = value; RaisePropertyChanged("OpenCashierBoxCmd"); } }


        public string DisplayModel { get { return m_DisplayModel; } set { m_DisplayModel = value; RaisePropertyChanged("DisplayModel"); } }
        public string DisplayPort { get { return m_DisplayPort; } set { m_DisplayPort = value; RaisePropertyChanged("DisplayPort"); } }
        /// <summary>
        /// Baud rates are kept as text: the display and card reader default to "9600", while the
        /// dish reader defaults to "38400".
        /// </summary>
        public string DisplayBaud { get { return m_DisplayBaud; } set { m_DisplayBaud = value; RaisePropertyChanged("DisplayBaud"); } }
        public string ICReaderPort { get { return m_ICReaderPort; } set { m_ICReaderPort = value; RaisePropertyChanged("ICReaderPort"); } }
        public string ICReaderBaud { get { return m_ICReaderBaud; } set { m_ICReaderBaud = value; RaisePropertyChanged("ICReaderBaud"); } }
        public string DisplayProdShow { get { return m_DisplayProdShow; } set { m_DisplayProdShow = value; RaisePropertyChanged("DisplayProdShow"); } }
        public string DisplayVoice { get { return m_DisplayVoice; } set { m_DisplayVoice = value; RaisePropertyChanged("DisplayVoice"); } }
        public string DeputyScreenDPI 
        { 
            get { return m_DeputyScreenDPI; } 
            set 
            { 
                // The code is stored and announced first; the size is then set through the width
                // and height properties, so each raises its own notification.
                m_DeputyScreenDPI = value;
                RaisePropertyChanged("DeputyScreenDPI");
                // Codes "1", "2" and "3" select 800x600, 1024x768 and 1920x1080; for example, "2"
                // gives width "1024" and height "768". Any other code, including the default "0",
                // leaves the current size untouched, so switching from "3" to "0" keeps 1920x1080.
                if (m_DeputyScreenDPI == "1")
                {
                    DeputyScreenWidth = "800";
                    DeputyScreenHeight = "600";
                }
                if (m_DeputyScreenDPI == "2")
                {
                    DeputyScreenWidth = "1024";
                    DeputyScreenHeight = "768";
                }
                if (m_DeputyScreenDPI == "3")
                {
                    DeputyScreenWidth = "1920";
                    DeputyScreenHeight = "1080";
                }
            } 
        }

        /// <summary>
        /// Width and height can also be set directly, and a later DeputyScreenDPI assignment of "1"
        /// to "3" overwrites them.
        /// </summary>
        public string DeputyScreenWidth { get { return m_DeputyScreenWidth; } set { m_DeputyScreenWidth = value; RaisePropertyChanged("DeputyScreenWidth"); } }
        public string DeputyScreenHeight { get { return m_DeputyScreenHeight; } set { m_DeputyScreenHeight = value; RaisePropertyChanged("DeputyScreenHeight"); } }
        public string ScrollShowInfo { get { return m_ScrollShowInfo; } set { m_ScrollShowInfo = value; RaisePropertyChanged("ScrollShowInfo"); } }
        public string ServicePhone { get { return m_ServicePhone; } set { m_ServicePhone = value; RaisePropertyChanged("ServicePhone"); } }
        public string ShowGoodsListFlag { get { return m_ShowGoodsListFlag; } set { m_ShowGoodsListFlag = value; RaisePropertyChanged("ShowGoodsListFlag"); } }
        public string ShowGoodsImg { get { return m_ShowGoodsImg; } set { m_ShowGoodsImg = value; RaisePropertyChanged("ShowGoodsImg"); } }
        public string ShowFaceFlag { get { return m_ShowFaceFlag; } set { m_ShowFaceFlag = value; RaisePropertyChanged("ShowFaceFlag"); } }
        public string ShowEWLogoCode { get { return m_ShowEWLogoCode; } set { m_ShowEWLogoCode = value; RaisePropertyChanged("ShowEWLogoCode"); } }
        /// <summary>
        /// This group is virtual, so a subclass can override it. The device defaults to the
        /// loopback address on port "6605" at position 10,10.
        /// </summary>
        public virtual string VDMDevType { get { return m_VDMDevType; } set { m_VDMDevType = value; RaisePropertyChanged("VDMDevType"); } }
        public virtual string VDMDevIP { get { return m_VDMDevIP; } set { m_VDMDevIP = value; RaisePropertyChanged("VDMDevIP"); } }
        public virtual string VDMDevPort { get { return m_VDMDevPort; } set { m_VDMDevPort = value; RaisePropertyChanged("VDMDevPort"); } }
        public virtual string VDMSerialsNo { get { return m_VDMSerialsNo; } set { m_VDMSerialsNo = value; RaisePropertyChanged("VDMSerialsNo"); } }
        public virtual string VDMDevXPos { get { return m_VDMDevXPos; } set { m_VDMDevXPos = value; RaisePropertyChanged("VDMDevXPos"); } }
        public virtual string VDMDevYPos { get { return m_VDMDevYPos; } set { m_VDMDevYPos = value; RaisePropertyChanged("VDMDevYPos"); } }
        public string ICDishPort { get { return m_ICDishPort; } set { m_ICDishPort = value; RaisePropertyChanged("ICDishPort"); } }
        public string ICDishBaud { get { return m_ICDishBaud; } set { m_ICDishBaud = value; RaisePropertyChanged("ICDishBaud"); } }
        public string EWCodePath { get { return m_EWCodePath; } set { m_EWCodePath = value; RaisePropertyChanged("EWCodePath"); } }

        private string m_OpenCashierBoxPort = "NONE";
        private string m_OpenCashierBoxCmd = "NONE";

        private string m_DisplayModel = "NONE";
        private string m_DisplayPort = "NONE";
        private string m_DisplayBaud = "9600";
        private string m_ICReaderPort = "NONE";
        private string m_ICReaderBaud = "9600";
        private string m_DisplayProdShow = "0";
        private string m_DisplayVoice = "0";
        /// <summary>
        /// The DPI code starts at "0" with an empty width and height, so no screen size exists
        /// until a preset or explicit size is assigned.
        /// </summary>
        private string m_DeputyScreenDPI = "0";
        private string m_DeputyScreenWidth = "";
        private string m_DeputyScreenHeight = "";
        /// <summary>
        /// These are the default scroll message and service number. Of the show flags that follow,
        /// only ShowGoodsListFlag starts at "1".
        /// </summary>
        private string m_ScrollShowInfo = "欢迎光临！谢谢惠顾！";
        private string m_ServicePhone = "400-555-0100";
        private string m_ShowGoodsListFlag = "1";
        private string m_ShowGoodsImg = "0";
        private string m_ShowFaceFlag = "0";
        private string m_ShowEWLogoCode = "0";

        private string m_VDMDevType = "NONE";
        private string m_VDMDevIP = "127.0.0.1";
        private string m_VDMDevPort = "6605";
        private string m_VDMSerialsNo = "";
        private string m_VDMDevXPos = "10";
        private string m_VDMDevYPos = "10";
        private string m_ICDishPort = "NONE";
        private string m_ICDishBaud = "38400";
        private string m_EWCodePath = "";
    }
}
