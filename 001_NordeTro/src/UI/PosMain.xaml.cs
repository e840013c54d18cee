/*
 * Main sale window that creates PosMainViewModel and shows the sale lines as tiles in OrderPanel.
 * The view model raises PanelAddDetal, PanelClear and PanelRemoveDetail, and the window answers by
 * adding, clearing or removing tiles; it also passes Close and OkClose so the view model can end
 * the dialog. On load it may ask for a bag before showing existing lines. Key presses build
 * vm.InputCode digit by digit, Return submits it, and tile buttons hand their own line to the view
 * model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NordeTro.Commands;
using NordeTro.ViewModels;
using System.Runtime.CompilerServices;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.BaseBusiness;

namespace NordeTro.UI
{
    /// <summary>
    /// Interaction logic for PosMain.xaml
    /// </summary>
    public partial class PosMain : BaseWindow
    {
        private PosMainViewModel vm;

        public PosMain(MemberInfoModel member)
        {
            InitializeComponent();
            this.vm = new PosMainViewModel(new Action(this.Close), new Action(this.OkClose), member);
            // Subscribing here, before Loaded runs, means the panel follows the view model's add,
            // clear and remove events from the start.
            vm.PanelAddDetal += new PosMainViewModel.PanelAddDetailHandler(AddDetailPanel);
            vm.PanelClear += new PosMainViewModel.VoidHandler(PanelClear);
            vm.PanelRemoveDetail += new PosMainViewModel.PanelAddDetailHandler(RemoveDetailPanel);

            this.DataContext = vm;

            this.Loaded += new RoutedEventHandler(PosMain_Loaded);
        }

        /// <summary>
        /// The bag prompt only appears when the sale has no lines and at least one of Smallbag,
        /// Mediumbag or Largebag is configured; if the prompt is closed without a pick, nothing is
        /// added.
        /// </summary>
        private void PosMain_Loaded(object sender, RoutedEventArgs e)
        {
            if (vm.detailList == null || vm.detailList.Count() <= 0)
            {
                if (!string.IsNullOrWhiteSpace(Program.systemParam.Smallbag) ||
                    !string.IsNullOrWhiteSpace(Program.systemParam.Mediumbag)||
                    !string.IsNullOrWhiteSpace(Program.systemParam.Largebag))
                {
                    SelectBag selectBagWnd = new SelectBag();
                    bool? result = selectBagWnd.ShowDialog();

                    //新单商品列表无数据时，自动带出一个袋子
                    if (result ?? false)
                    {
                        if (selectBagWnd.CurrentBag != null)
                        {
                            // The picker marked the bag as selected, and clearing the flag keeps
                            // the new sale line from starting in the selected state.
                            selectBagWnd.CurrentBag.IsSelected = false;
                        }
                        vm.AddDetailModel(selectBagWnd.CurrentBag, null);
                    }
                }
            }

            if (vm.detailList != null)
            {
                foreach (t_sale_detail_Model detail in vm.detailList)
                {
                    // Only lines with an empty bagtype get a tile here, so bag lines are skipped
                    // by this loop.
                    if (string.IsNullOrWhiteSpace(detail.bagtype))
                    {
                        this.AddDetailPanel(detail);
                    }
                }
            }
        }

        private void BaseWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key moves focus to txtInput first, so keys outside the cases below do nothing
            // else.
            this.txtInput.Focus();
            
            switch (e.Key)
            {
                case Key.Return:
                    // Any exception from CalulateBarcode is discarded, so InputCode is cleared
                    // after every Return whether or not the code was accepted.
                    try
                    {
                        vm.CalulateBarcode(vm.InputCode);
                    }
                    catch
                    {
                    }

                    vm.InputCode = "";
                    break;
                // Top-row and keypad digits are treated alike, and each one appends a single
                // character; typing 1, 2, 3 gives InputCode "123".
                case Key.NumPad0:
                case Key.D0:
                    vm.InputCode += "0";
                    break;
                case Key.NumPad1:
                case Key.D1:
                    vm.InputCode += "1";
                    break;
                case Key.NumPad2:
                case Key.D2:
                    vm.InputCode += "2";
                    break;
                case Key.NumPad3:
                case Key.D3:
                    vm.InputCode += "3";
                    break;
                case Key.NumPad4:
                case Key.D4:
                    vm.InputCode += "4";
                    break;
                case Key.NumPad5:
                case Key.D5:
                    vm.InputCode += "5";
                    break;
                case Key.NumPad6:
                case Key.D6:
                    vm.InputCode += "6";
                    break;
                case Key.NumPad7:
                case Key.D7:
                    vm.InputCode += "7";
                    break;
                case Key.NumPad8:
                case Key.D8:
                    vm.InputCode += "8";
                    break;
                case Key.NumPad9:
                case Key.D9:
                    vm.InputCode += "9";
                    break;
            }
        }        

        /// <summary>
        /// Builds one tile per line with the listboxTemplate resource. The tile's Content is the
        /// line itself, which is how clicks and RemoveDetailPanel find it again.
        /// </summary>
        private void AddDetailPanel(t_sale_detail_Model detailModel)
        {
            UserControl uc = new UserControl();
            uc.Content = detailModel;
            uc.ContentTemplate = (DataTemplate)FindResource("listboxTemplate");
            uc.MouseLeftButtonUp += new MouseButtonEventHandler(BillItem_MouseLeftButtonUp);

            OrderPanel.Children.Add(uc);

            //自动滚动条信息
            t_sale_detail_Model last = vm.detailList.LastOrDefault();
            if (last != null)
            {
                // Scrolls to the line's share of the list height. With index 3 of 4 lines, (3 - 1)
                // / 4 = 0.5, so the offset is half of ExtentHeight; index 1 gives 0, which is the
                // top.
                var position1 = (double)(detailModel.index - 1) / vm.detailList.Count;
                var position = this.OrderScrollViewer.ExtentHeight;
                this.OrderScrollViewer.ScrollToVerticalOffset(position*position1);
                  
            }
        }

        /// <summary>
        /// Keeps a single line marked: the previous vm.CurrentDetail is unmarked before the clicked
        /// tile's line becomes current.
        /// </summary>
        private void BillItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (vm.CurrentDetail != null)
            {
                vm.CurrentDetail.IsSelected = false;
            }

            vm.CurrentDetail = (t_sale_detail_Model)((UserControl)sender).Content;
            if (vm.CurrentDetail != null)
            {
                vm.CurrentDetail.IsSelected = true;
            }
        }

        /// <summary>
        /// Removes tiles only; vm.detailList is not touched here.
        /// </summary>
        private void PanelClear()
        {
            OrderPanel.Children.Clear();
        }

        /// <summary>
        /// Removes the tile that shows this line, found by its content rather than by its position
        /// in detailList.
        /// </summary>
        private void RemoveDetailPanel(t_sale_detail_Model detailModel)
        {
            if (detailModel != null)
            {
                // Matching by reference finds the exact tile even after earlier tiles have been
                // removed and positions have shifted; if no tile holds this line, nothing is
                // removed.
                UserControl tile = OrderPanel.Children.OfType<UserControl>().FirstOrDefault(c => object.ReferenceEquals(c.Content, detailModel));
                if (tile != null) OrderPanel.Children.Remove(tile);

                t_sale_detail_Model last = vm.detailList.LastOrDefault();
                if (last != null)
                {
                    // Uses the same offset rule as AddDetailPanel, taken from the removed line's
                    // index and the current vm.detailList.Count.
                    var position1 = (double)(detailModel.index-1) / vm.detailList.Count;
                    var position = this.OrderScrollViewer.ExtentHeight;
                    this.OrderScrollViewer.ScrollToVerticalOffset(position*position1);
                }
            }
        }

        public void Qty_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            vm.DetailQtyEdit();
        }

        public void ButtonDel_Click(object sender, RoutedEventArgs e)
        {
            if (sender == null) return;

            Button btn = (Button)sender;

            if (btn == null) return;

            // A row button's DataContext is the line its tile shows, because the template's
            // DataContext is the tile's Content, so the click acts on that row and not on the
            // selected one.
            t_sale_detail_Model detail = (t_sale_detail_Model)btn.DataContext;
            if (detail != null)
            {                
                vm.DetailDelete(detail);
            }
        }

        public void ButtonSub_Click(object sender, RoutedEventArgs e)
        {
            if (sender == null) return;

            Button btn = (Button)sender;

            if (btn == null) return;

            t_sale_detail_Model detail = (t_sale_detail_Model)btn.DataContext;
            if (detail != null)
            {                
                vm.DetailQtySub(detail);
            }
        }

        public void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (sender == null) return;

            Button btn = (Button)sender;

            if (btn == null) return;

            t_sale_detail_Model detail = (t_sale_detail_Model)btn.DataContext;
            if (detail != null)
            {
                vm.DetailQtyAdd(detail);
            }
        }
    }
}
