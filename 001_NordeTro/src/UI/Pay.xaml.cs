/*
 * Hosts payment for a sale. The view model gets the master, the lines, an empty payway list, the
 * member, the chosen payway and a callback that asks for the member password in a modal masked
 * prompt. Enter hands the scanned code to the view model.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using NordeTro.ViewModels;
using Models.DBModels;

namespace NordeTro.UI
{
    /// <summary>
    /// 支付窗口：扫付款码（微信/支付宝）或刷会员卡（储值）
    /// </summary>
    public partial class Pay : BaseWindow
    {
        private PayViewModel vm;
        private PaywayinfoModel payway;

        public Pay(t_sale_master_Model master, ObservableCollection<t_sale_detail_Model> detailList, MemberInfoModel member, PaywayinfoModel pay)
        {
            InitializeComponent();
            payway = pay;
            vm = new PayViewModel(new Action(this.Close), new Action(this.OkClose), master, detailList, new ObservableCollection<t_sale_payway_Model>(), member, pay);
            vm.GetMemberPwd = GetMemberPwd;
            this.DataContext = vm;
            this.Loaded += (s, e) => txtInput.Focus();
        }

        private string GetMemberPwd()
        {
            InputValue input = new InputValue("请输入会员密码", true);
            // A cancelled prompt gives an empty string, not null.
            return input.ShowDialog() == true ? input.Value : "";
        }

        /// <summary>
        /// 回车提交扫到的码：储值支付时为会员卡，否则为付款码
        /// </summary>
        private void BaseWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return) return;
            string code = vm.InputCode;
            // The input is cleared before processing so the next scan starts empty, even when this
            // code is blank.
            vm.InputCode = "";
            if (string.IsNullOrWhiteSpace(code)) return;
            // Code "02" sends the input to member search; any other payway sends it to barcodePay.
            if (payway.code == "02")
            {
                vm.SearchMember(code.Trim());
            }
            else
            {
                vm.barcodePay(code.Trim());
            }
        }
    }
}
