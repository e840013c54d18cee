/*
 * Shows the given members as clickable tiles and closes as soon as one is clicked, leaving that
 * member in CurrentDetail for the caller. The constructor only stores the list; the Loaded handler
 * turns it into tiles, and each tile's Content is the member itself so a click can read it back. A
 * pick sets DialogResult true, so ShowDialog returns true only after a choice, while CloseCommand
 * closes without setting it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NordeTro.Commands;
using System.Runtime.CompilerServices;
using Models.DBModels;

namespace NordeTro.UI
{
    /// <summary>
    /// Interaction logic for MemberSelect.xaml
    /// </summary>
    public partial class MemberSelect : BaseWindow
    {
        private List<MemberInfoModel> memberList;
        public MemberInfoModel CurrentDetail;

        public MemberSelect(List<MemberInfoModel> list)
        {
            InitializeComponent();
            CloseCommand = new DelegateCommand(closeCommand);
            this.DataContext = this;

            this.memberList = list;
        }

        public DelegateCommand CloseCommand { get; set; }

        private void BaseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (MemberInfoModel info in this.memberList)
            {
                UserControl uc = new UserControl();
                uc.Content = info;
                // Each tile renders its member through the memberTemplate resource; an empty list
                // leaves the panel with no tiles, so only closing is possible.
                uc.ContentTemplate = (DataTemplate)FindResource("memberTemplate");
                uc.MouseLeftButtonUp += new MouseButtonEventHandler(BillItem_MouseLeftButtonUp);

                OrderPanel.Children.Add(uc);
            }
        }

        private void BillItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Unmarking the previous pick keeps at most one member flagged as selected at a time.
            if (this.CurrentDetail != null)
            {
                this.CurrentDetail.IsSelected = false;
            }

            this.CurrentDetail = (MemberInfoModel)((UserControl)sender).Content;
            if (this.CurrentDetail != null)
            {
                this.CurrentDetail.IsSelected = true;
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
