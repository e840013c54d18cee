/*
 * Payment method dialog that hands the member, amount and quantity to SelectPaywayViewModel along
 * with Close and OkClose, and the view model drives the rest.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NordeTro.Commands;
using System.Runtime.CompilerServices;
using NordeTro.ViewModels;
using Models.DBModels;

namespace NordeTro.UI
{
    /// <summary>
    /// Interaction logic for SelectPayway.xaml
    /// </summary>
    public partial class SelectPayway : BaseWindow
    {

        public SelectPayway(MemberInfoModel member, decimal amt, decimal qty)
        {
            InitializeComponent();
            this.DataContext = new SelectPaywayViewModel(new Action(this.Close), new Action(this.OkClose), member, amt, qty);   
        }             
    }
}
