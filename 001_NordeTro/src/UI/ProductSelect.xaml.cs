/*
 * Product choice dialog that passes the given product list to ProductSelectViewModel, together
 * with Close and OkClose, so the view model decides when the dialog ends and with which result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NordeTro.Commands;
using NordeTro.ViewModels;
using System.Runtime.CompilerServices;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.BaseBusiness;

namespace NordeTro.UI
{
    /// <summary>
    /// Interaction logic for ProductSelect.xaml
    /// </summary>
    public partial class ProductSelect : BaseWindow
    {
        public ProductSelect(List<t_bi_product_Model> list)
        {
            InitializeComponent();
            this.DataContext = new ProductSelectViewModel(new System.Action(this.Close), new Action(this.OkClose), list);
        }     
    }
}
