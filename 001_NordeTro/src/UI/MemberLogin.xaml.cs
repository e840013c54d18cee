/*
 * Member login window. Its view model receives Close and OkClose as actions so it can close the
 * window itself, and the input box gets focus once the window has loaded.
 */
using System;
using System.Windows;
using NordeTro.ViewModels;

namespace NordeTro.UI
{
    /// <summary>
    /// 会员登录窗口，Member 在 MemberLoginViewModel 中
    /// </summary>
    public partial class MemberLogin : BaseWindow
    {
        public MemberLogin()
        {
            InitializeComponent();
            this.DataContext = new MemberLoginViewModel(new Action(this.Close), new Action(this.OkClose));
            this.Loaded += (s, e) => txtInput.Focus();
        }
    }
}
