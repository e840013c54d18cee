/*
 * Printer settings window whose behaviour lives in PrinterSetViewModel. The window hands it Close,
 * OkClose and itself, so the view model can end the dialog and reach the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NordeTro.Commands;
using NordeTro.ViewModels;
using System.Runtime.CompilerServices;
using Models.DBModels;

namespace NordeTro.UI
{
    /// <summary>
    /// Interaction logic for PrinterSet.xaml
    /// </summary>
    public partial class PrinterSet : BaseWindow
    {
        public PrinterSet()
        {
            InitializeComponent();

            this.DataContext = new PrinterSetViewModel(new Action(this.Close), new Action(this.OkClose), this);
            this.Loaded += new RoutedEventHandler(PrinterSet_Loaded);
        }

        private void PrinterSet_Loaded(object sender, RoutedEventArgs e)
        {
        }

    }
}
