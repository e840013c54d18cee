/*
 * Carries export output for scale data in two forms, a string and a DataTable, plus a success
 * flag, each notifying when assigned.
 */
using System;
using System.Data;

namespace Models.DeviceModels
{
    /// <summary>
    /// 用于给要导出的字符串赋值
    /// </summary>
    [Serializable]
    public class ElecExportStrRet : NotificationObject
    {
        private string m_ExportStr = "";
        private bool m_ExportSuccess;
        /// <summary>
        /// The table starts as an empty DataTable with no columns rather than null, so readers can
        /// touch ExportTable before any export fills it; the setter replaces the instance outright.
        /// </summary>
        private DataTable m_ExportTable = new DataTable();

        /// <summary>
        /// 要导出的字符串
        /// </summary>
        public string ExportStr 
        {
            get 
            {
                return m_ExportStr;
            }
            set
            {
                m_ExportStr = value;
                RaisePropertyChanged("ExportStr");
            }
                
        }

        /// <summary>
        /// 电子秤数据表 导出
        /// </summary>
        public DataTable ExportTable 
        {
            get 
            {
                return m_ExportTable;
            }
            set
            {
                m_ExportTable = value;
                RaisePropertyChanged("ExportTable");
            }
                
        }

        /// <summary>
        /// 是否成功 ，导出之后还返回数据做比较用
        /// </summary>
        public bool ExportSuccess 
        {
            get 
            {
                return m_ExportSuccess;
            }
            set 
            {
                // ExportSuccess starts false, so a result that was never filled in reads as
                // failed.
                m_ExportSuccess = value;
                RaisePropertyChanged("ExportSuccess");
            }
        }
    }
}
