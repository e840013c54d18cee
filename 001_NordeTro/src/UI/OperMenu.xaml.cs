/*
 * Menu dialog that reports the chosen action through the public type field. Each action command
 * stores its code and then runs okCommand, so the dialog ends with DialogResult true and the
 * caller reads type afterwards. CloseCommand just closes and leaves DialogResult unset.
 */
using System.Windows;
using System.Windows.Controls;
using NordeTro.Commands;
using System.Runtime.CompilerServices;

namespace NordeTro.UI
{
    /// <summary>
    /// Interaction logic for OperMenu.xaml
    /// </summary>
    public partial class OperMenu : BaseWindow
    {
        /// <summary>
        /// Action code read by the caller: 0 when OKCommand is used directly, 1 setting, 2 reprint,
        /// 3 shutdown and 4 exit, matching the commands that set it.
        /// </summary>
        public int type = 0;

        public OperMenu()
        {
            InitializeComponent();
            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);
            SettingCommand = new DelegateCommand(settingCommand);
            RePrintCommand = new DelegateCommand(rePrintCommand);
            ShutdownCommand = new DelegateCommand(shutdownCommand);
            ExitCommand = new DelegateCommand(exitCommand);
            this.DataContext = this;
        }

        private void okCommand(object objpara)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void closeCommand(object obj)
        {
            this.Close();
        }

        private void settingCommand(object obj)
        {
            // The code must be stored before okCommand runs, because closing ends ShowDialog and
            // the caller reads type right after it returns.
            this.type = 1;
            this.okCommand(null);
        }

        private void rePrintCommand(object obj)
        {
            this.type = 2;
            this.okCommand(null);
        }

        private void shutdownCommand(object obj)
        {
            this.type = 3;
            this.okCommand(null);
        }

        private void exitCommand(object obj)
        {
            this.type = 4;
            this.okCommand(null);
        }

        public DelegateCommand CloseCommand { get; set; }

        public DelegateCommand OKCommand { get; set; }

        public DelegateCommand SettingCommand { get; set; }

        public DelegateCommand RePrintCommand { get; set; }

        public DelegateCommand ShutdownCommand { get; set; }

        public DelegateCommand ExitCommand { get; set; }
}
}
