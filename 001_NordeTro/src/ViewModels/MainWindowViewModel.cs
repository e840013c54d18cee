/*
 * Drives the start screen. CheckBinding reports whether a merchant is bound. LoadLastLoginInfo
 * logs in from local data with the cached last login and loads parameters, the payment platform,
 * promotions and the online state. StartCommand opens the sale window modally.
 */
using System;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using NordeTro.Commands;
using NordeTro.UI;
using SeviceLayer;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 主窗口视图模型：绑定检查、加载最近登录、开始购物
    /// </summary>
    public class MainWindowViewModel : BaseViewModel
    {
        private string m_StoreName = "";
        /// <summary>
        /// 门店名称
        /// </summary>
        public string StoreName
        {
            get { return m_StoreName; }
            set
            {
                m_StoreName = value;
                RaisePropertyChanged(nameof(StoreName));
            }
        }

        /// <summary>
        /// 开始购物（打开销售界面）
        /// </summary>
        public DelegateCommand StartCommand { get; set; }

        public MainWindowViewModel()
        {
            StartCommand = new DelegateCommand(startCommand);
        }

        /// <summary>
        /// 检查是否已绑定商户：有最近登录的商户号和门店ID返回1，否则-1
        /// </summary>
        public int CheckBinding()
        {
            // Both the merchant number and the store ID must be non-blank; if either is missing
            // the terminal counts as unbound.
            if (string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginAccount()) ||
                string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginAccountID()))
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 用最近登录的商户和用户从本地数据登录，加载系统参数：成功返回1，否则-1
        /// </summary>
        public int LoadLastLoginInfo()
        {
            ILoginBusiness loginBusiness = new LoginBusiness();
            BusunessResult result = loginBusiness.OffLineLoginData(CommBusiness.GetLastLoginAccount(),
                CommBusiness.GetLastLoginShort() ?? "", CommBusiness.GetLastLoginUserPwd());
            if (!result.Success)
            {
                // A failure is only logged; the caller decides what to show based on the -1.
                Log4NetService.NotesToFile("加载最近登录信息失败:" + result.Message);
                return -1;
            }
            // The result is read as the store at index 0 and the user at index 1, the same as in
            // the online bind.
            sys_store_Model store = (sys_store_Model)result.ArrayData[0];
            sys_user_Model user = (sys_user_Model)result.ArrayData[1];
            IParamBusiness paramBusiness = new ParamBusiness();
            paramBusiness.InitParameter(store, user);
            paramBusiness.InitsysElecParameter();
            paramBusiness.InitsysCashBoxScreenParameter();
            CommBusiness.SetPaymentPlat();
            DBBusiness.LoadPromotion();
            // Connectivity is probed once here and kept in the shared system parameters.
            Program.systemParam.IsOnline = DBBusiness.UpdateDataBusiness.IsHttpOnline();
            StoreName = store.name;
            return 1;
        }

        /// <summary>
        /// 打开销售界面
        /// </summary>
        private void startCommand(object obj)
        {
            PosMain posMain = new PosMain(null);
            // Modal: this command waits until the sale window closes.
            posMain.ShowDialog();
        }
    }
}
