using System;

namespace Models.DBModels
{
    /// <summary>
    /// Result of a business call: success flag, message and the data it returns. Data is the
    /// first data argument; ArrayData holds all of them (an object[] passed alone is taken as the
    /// whole array, so its first element is Data).
    /// </summary>
    [Serializable]
    public class BusunessResult : NotificationObject
    {
        public BusunessResult()
        {
        }

        public BusunessResult(bool success, string message, params object[] data)
        {
            this.Success = success;
            this.Message = message;
            if (data != null && data.Length > 0)
            {
                this.Data = data[0];
                this.ArrayData = data;
            }
        }

        private bool m_Success;
        public bool Success
        {
            get { return m_Success; }
            set { m_Success = value; this.RaisePropertyChanged("Success"); }
        }

        private string m_Message;
        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; this.RaisePropertyChanged("Message"); }
        }

        private object m_Data;
        public object Data
        {
            get { return m_Data; }
            set { m_Data = value; this.RaisePropertyChanged("Data"); }
        }

        private object[] m_ArrayData;
        public object[] ArrayData
        {
            get { return m_ArrayData; }
            set { m_ArrayData = value; this.RaisePropertyChanged("ArrayData"); }
        }
    }
}
