/*
 * Binds the terminal to a merchant by logging in online. It checks the inputs, then posts account,
 * code, password and a hardware ID to the login endpoint, and it stops with a message if there is
 * no reply, a server failure or a local login failure. On success it records the registration,
 * caches the store and user as the last login, initializes parameters and waits on a full data
 * download before closing with true.
 */
using System.Collections.Generic;
using System.Windows;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NordeTro.CommControls.CMessageBox;

namespace NordeTro.UI
{
    /// <summary>
    /// 绑定商户：在线登录服务器，保存商户和用户信息，并下载全部数据
    /// </summary>
    public partial class BindAccount : BaseWindow
    {
        public BindAccount()
        {
            InitializeComponent();
            // Prefills the merchant number from the last login; a null becomes an empty box.
            txtAccount.Text = CommBusiness.GetLastLoginAccount() ?? "";
        }

        private void ButtonBind_Click(object sender, RoutedEventArgs e)
        {
            string account = txtAccount.Text.Trim();
            string code = txtUserCode.Text.Trim();
            // Only the merchant number and cashier code are required; the password may be empty.
            if (string.IsNullOrWhiteSpace(account) || string.IsNullOrWhiteSpace(code))
            {
                CMessageBox.Show("请输入商户号和收银员", CMessageBoxButton.OK);
                return;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("account", account);
            dic.Add("code", code);
            dic.Add("pwd", txtPwd.Password);
            dic.Add("machcode", CommBusiness.GetHWUniqueID());
            string httpresult = ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/login.do", dic);
            // An empty response is treated as being offline.
            if (string.IsNullOrWhiteSpace(httpresult))
            {
                CMessageBox.Show(Constants.OfflineExecutionWaning, CMessageBoxButton.OK);
                return;
            }
            JObject obj = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
            if (!ClientSynBusiness.isSuccess(obj))
            {
                // Shows the server's retmsg, or an empty message when that field is absent.
                CMessageBox.Show(obj["retmsg"] == null ? "" : obj["retmsg"].ToString(), CMessageBoxButton.OK);
                return;
            }
            ILoginBusiness loginBusiness = new LoginBusiness();
            BusunessResult result = loginBusiness.OnLineLoginData(obj);
            if (!result.Success)
            {
                CMessageBox.Show(result.Message, CMessageBoxButton.OK);
                return;
            }
            CommBusiness.SetRegistByInfo(obj);
            // The result is read as the store at index 0 and the user at index 1.
            sys_store_Model store = (sys_store_Model)result.ArrayData[0];
            sys_user_Model user = (sys_user_Model)result.ArrayData[1];
            //最近登录信息由 OnLineLoginData 另起线程写入参数表，这里同时记入缓存
            CommBusiness.LastLoginAccount = store.account;
            CommBusiness.LastLoginStoreId = store.id.ToString();
            // The short login name is the mobile number, or the user code when no mobile is set.
            CommBusiness.LastLoginShort = string.IsNullOrWhiteSpace(user.mobile) ? user.code : user.mobile;
            CommBusiness.LastLoginUserId = user.userid;
            CommBusiness.LastLoginStorePwd = user.pwd;
            new ParamBusiness().InitParameter(store, user);
            //新绑定后下载全部数据
            LogLoading log = new LogLoading(true, 1);
            log.ShowDialog();
            this.OkClose();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
