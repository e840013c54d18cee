/*
 * Bag picker that, on load, turns each configured bag code into a sale line and shows the lines as
 * tiles. A click sends the matching OpenTray command through OutPutPackageService when an out-pack
 * port is set, then closes with DialogResult true and leaves the chosen line in CurrentBag for the
 * caller. Small, medium and large are tried in that order, so the tiles keep that order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NordeTro.Commands;
using System.Runtime.CompilerServices;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.BaseBusiness;
using SeviceLayer.InterfaceService;

namespace NordeTro.UI
{
    /// <summary>
    /// Interaction logic for SelectBag.xaml
    /// </summary>
    public partial class SelectBag : BaseWindow
    {
        private List<t_sale_detail_Model> bagList;
        /// <summary>
        /// Set by a click, and stays null when the window is closed through CloseCommand without a
        /// pick.
        /// </summary>
        public t_sale_detail_Model CurrentBag;

        public SelectBag()
        {
            InitializeComponent();
            CloseCommand = new DelegateCommand(closeCommand);
            this.DataContext = this;
        }

        public DelegateCommand CloseCommand { get; set; }

        private void BaseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            IDetailBusiness DetailBusiness = new DetailBusiness();
            this.bagList = new List<t_sale_detail_Model>();

            // Blank codes are skipped, and a code that BagToSaleDetail maps to null is left out,
            // so the list can hold anywhere from zero to three bags.
            if (!string.IsNullOrWhiteSpace(Program.systemParam.Smallbag))
            {
                // The second argument is the bag type, S, M or L, which the click handler later
                // compares to choose a tray.
                t_sale_detail_Model smallBag = DetailBusiness.BagToSaleDetail(Program.systemParam.Smallbag.Trim(), "S");
                if (smallBag != null)
                {
                    this.bagList.Add(smallBag);
                }
            }

            if (!string.IsNullOrWhiteSpace(Program.systemParam.Mediumbag))
            {
                t_sale_detail_Model normalBag = DetailBusiness.BagToSaleDetail(Program.systemParam.Mediumbag.Trim(),"M");
                if (normalBag != null)
                {
                    this.bagList.Add(normalBag);
                }
            }

            if (!string.IsNullOrWhiteSpace(Program.systemParam.Largebag))
            {
                t_sale_detail_Model bigBag = DetailBusiness.BagToSaleDetail(Program.systemParam.Largebag.Trim(),"L");
                if (bigBag != null)
                {
                    this.bagList.Add(bigBag);
                }
            }
            foreach (t_sale_detail_Model model in bagList)
            {
                UserControl uc = new UserControl();
                uc.Content = model;
                uc.ContentTemplate = (DataTemplate)FindResource("bagTemplate");
                uc.MouseLeftButtonUp += new MouseButtonEventHandler(Bag_MouseLeftButtonUp);

                OrderPanel.Children.Add(uc);
            }
        }

        private void Bag_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.CurrentBag != null)
            {
                this.CurrentBag.IsSelected = false;
            }

            this.CurrentBag = (t_sale_detail_Model)((UserControl)sender).Content;
            if (this.CurrentBag != null)
            {
                
                // The tray command is sent only when the out-pack port setting is not "NONE". Each
                // type maps to one tray, with S to 1, M to 2 and L to 3, and any other type sends
                // nothing.
                if (CommBusiness.GetOutPackComPort() != "NONE")
                {
                    if (this.CurrentBag.bagtype == "S")
                        SeviceLayer.InterfaceService.OutPutPackageService.SendOutPackCMD((int)OutPutPackageCMD.OpenTray1);
                    if (this.CurrentBag.bagtype == "M")
                        SeviceLayer.InterfaceService.OutPutPackageService.SendOutPackCMD((int)OutPutPackageCMD.OpenTray2);
                    if (this.CurrentBag.bagtype == "L")
                        SeviceLayer.InterfaceService.OutPutPackageService.SendOutPackCMD((int)OutPutPackageCMD.OpenTray3);
                }                
                // The line is marked selected after the tray command, and the dialog then closes
                // at once, so only one bag can be picked per opening.
                this.CurrentBag.IsSelected = true;
                this.OKClose();
            }
        }

        private void closeCommand(object obj)
        {
            this.Close();
        }

        private void OKClose()
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
