/*
 * Modal prompt for a single value. It is its own DataContext and shows either the password box or
 * the text box, depending on the flag. The OK command copies the visible box into Value and closes
 * with true, so callers should read Value only after ShowDialog returns true.
 */
using System.Windows;
using NordeTro.Commands;

namespace NordeTro.UI
{
    /// <summary>
    /// 输入框：会员密码（密文）或数量
    /// </summary>
    public partial class InputValue : BaseWindow
    {
        private bool isPassword;

        public InputValue(string caption, bool password)
        {
            InitializeComponent();
            isPassword = password;
            Caption = caption;
            OKCommand = new DelegateCommand(okCommand);
            CloseCommand = new DelegateCommand(closeCommand);
            this.DataContext = this;
            txtValue.Visibility = password ? Visibility.Collapsed : Visibility.Visible;
            pwdValue.Visibility = password ? Visibility.Visible : Visibility.Collapsed;
            // Focus is set on Loaded because the controls cannot take focus before the window is
            // shown.
            this.Loaded += (s, e) => { if (isPassword) pwdValue.Focus(); else txtValue.Focus(); };
        }

        public string Caption { get; set; }

        /// <summary>
        /// 输入的值，窗口以 true 关闭后读取
        /// </summary>
        public string Value { get; private set; }

        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        private void okCommand(object obj)
        {
            Value = isPassword ? pwdValue.Password : txtValue.Text;
            OkClose();
        }

        private void closeCommand(object obj)
        {
            this.Close();
        }
    }
}
