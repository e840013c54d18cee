/*
 * Base window that adds property-change notification and OkClose, which sets DialogResult to true
 * before closing so ShowDialog reports a confirmation.
 */
using System.ComponentModel;
using System.Windows;

namespace NordeTro.UI
{
    /// <summary>
    /// 所有窗口的基类
    /// </summary>
    public class BaseWindow : Window, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            // A local copy makes the null check and the call use the same delegate.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 确定并关闭（ShowDialog 返回 true）
        /// </summary>
        public void OkClose()
        {
            // Setting DialogResult throws unless the window was opened with ShowDialog.
            this.DialogResult = true;
            this.Close();
        }
    }
}
