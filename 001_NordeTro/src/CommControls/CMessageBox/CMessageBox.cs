/*
 * Wraps the WPF MessageBox so callers only deal with the button sets and results declared here.
 * Show turns YesNO into the system Yes/No buttons and anything else into OK, always uses the
 * information icon, and maps the system result back. ShowError uses the error icon and ignores
 * what was clicked.
 */
using System.Windows;

namespace NordeTro.CommControls.CMessageBox
{
    public enum CMessageBoxButton
    {
        OK,
        YesNO
    }

    public enum CMessageBoxResult
    {
        None,
        OK,
        Yes,
        No
    }

    /// <summary>
    /// 提示框（系统 MessageBox，可在任何线程调用）
    /// </summary>
    public static class CMessageBox
    {
        public static CMessageBoxResult Show(string msg, CMessageBoxButton button)
        {
            // Falls back to the default caption 提示.
            return Show(msg, "提示", button);
        }

        public static CMessageBoxResult Show(string msg, string caption, CMessageBoxButton button)
        {
            MessageBoxResult result = MessageBox.Show(msg, caption,
                button == CMessageBoxButton.YesNO ? MessageBoxButton.YesNo : MessageBoxButton.OK, MessageBoxImage.Information);
            switch (result)
            {
                case MessageBoxResult.Yes: return CMessageBoxResult.Yes;
                case MessageBoxResult.No: return CMessageBoxResult.No;
                case MessageBoxResult.OK: return CMessageBoxResult.OK;
                // Any other system result maps to None.
                default: return CMessageBoxResult.None;
            }
        }

        public static CMessageBoxResult ShowError(string msg, string caption)
        {
            MessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Error);
            // Always reports OK, whatever the user did.
            return CMessageBoxResult.OK;
        }
    }
}
