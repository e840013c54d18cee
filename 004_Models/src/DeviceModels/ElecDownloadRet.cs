/*
 * Carries the result of a download to a device: the text the device returned and a success flag,
 * both notifying on change. The text starts empty and the flag starts false, so an unset result
 * reads as an unsuccessful download with no reply.
 */
using System;

namespace Models.DeviceModels
{
    /// <summary>
    /// 下载数据时候返回的数据
    /// </summary>
    [Serializable]
    public class ElecDownloadRet : NotificationObject
    {
        private string m_DownloadRetStr = "";
        private bool m_DownloadSuccess;

        /// <summary>
        /// 设备下载后返回的数据
        /// </summary>
        public string DownloadRetStr
        {
            get { return m_DownloadRetStr; }
            set 
            {
                m_DownloadRetStr = value;
                RaisePropertyChanged("DownloadRetStr");
            }
        }

        /// <summary>
        /// 是否成功 下载之后是否成功
        /// </summary>
        public bool DownloadSuccess 
        {
            get { return m_DownloadSuccess; }
            set 
            {
                m_DownloadSuccess = value;
                RaisePropertyChanged("DownloadSuccess");
            }
        }
    }
}
