using System;
using System.Collections.ObjectModel;
using System.Linq;
using NordeTro.Commands;
using Models.DBModels;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 选择支付方式：会员储值(02)、微信(03)、支付宝(04)
    /// </summary>
    public class SelectPaywayViewModel : BaseViewModel
    {
        public MemberInfoModel Member { get; set; }
        public decimal Amt { get; set; }
        public decimal Qty { get; set; }

        public ObservableCollection<PaywayinfoModel> paywayList { get; set; }

        /// <summary>
        /// 选中的支付方式，窗口以 true 关闭后读取
        /// </summary>
        public PaywayinfoModel CurrentPayway { get; set; }

        public DelegateCommand SelectCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public SelectPaywayViewModel(Action closeAction, Action OkcloseAction, MemberInfoModel member, decimal amt, decimal qty)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            Member = member;
            Amt = amt;
            Qty = qty;
            SelectCommand = new DelegateCommand(selectCommand);
            CloseCommand = new DelegateCommand(closeCommand);

            // 自助收银只有支付窗口能完成的支付方式
            paywayList = new ObservableCollection<PaywayinfoModel>(
                payBusiness.GetPaywayinfolist().Where(c => c.code == "02" || c.code == "03" || c.code == "04"));
        }

        private void selectCommand(object obj)
        {
            CurrentPayway = obj as PaywayinfoModel;
            if (CurrentPayway != null)
            {
                BaseOkClose();
            }
        }

        private void closeCommand(object obj)
        {
            BaseClose();
        }
    }
}
