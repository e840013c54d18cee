/*
 * Shows a paid amount and counts itself down to closing. The constructor sets PayAmt and then
 * starts a one-second DispatcherTimer. Each tick lowers AutoCounter, whose change notification
 * lets the view show the seconds left, and the window closes when the counter reaches zero, or
 * earlier through CloseCommand.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NordeTro.Commands;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace NordeTro.UI
{
    /// <summary>
    /// Interaction logic for PayOK.xaml
    /// </summary>
    public partial class PayOK : BaseWindow
    {
        public PayOK(decimal payAmt)
        {
            InitializeComponent();
            CloseCommand = new DelegateCommand(closeCommand);
            this.DataContext = this;

            this.PayAmt = payAmt;  
            //计时关闭
            AutoCloseTimer.Tick += new EventHandler(AutoCloseTimer_Tick);
            AutoCloseTimer.Interval = new TimeSpan(0, 0, 1);
            AutoCloseTimer.Start();
        }

        public DelegateCommand CloseCommand { get; set; }

        private decimal m_PayAmt;
        public decimal PayAmt
        {
            get { return m_PayAmt; }
            set
            {
                m_PayAmt = value;
                RaisePropertyChanged("PayAmt");
            }

        }

        private void closeCommand(object obj)
        {
            this.Close();
        }

        /// <summary>
        /// Starts at 5, so with one tick a second the window closes about five seconds after
        /// opening, as the counter goes 4, 3, 2, 1, 0.
        /// </summary>
        private int m_AutoCounter = 5;
        public int AutoCounter
        {
            get { return m_AutoCounter; }
            set
            {
                m_AutoCounter = value;
                RaisePropertyChanged("AutoCounter");
            }

        }
        private DispatcherTimer AutoCloseTimer = new DispatcherTimer();

        private void AutoCloseTimer_Tick(object sender, EventArgs e)
        {
            AutoCounter--;
            if (AutoCounter == 0)
            {
                // Stopping the timer before closing keeps further ticks from lowering the counter
                // below zero.
                AutoCloseTimer.Stop();
                this.Close();
            }
        }


    }
}
