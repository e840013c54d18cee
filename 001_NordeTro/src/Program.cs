/*
 * Holds process-wide UI state: the main window's view model and a flag that is set once a data
 * download finishes. The systemParam property reads and writes the business layer's static field
 * and keeps no copy of its own. ApplySettings overrides the server and payment gateway addresses
 * from configuration, one key at a time.
 */
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using SeviceLayer;
using NordeTro.ViewModels;

namespace NordeTro
{
    /// <summary>
    /// 程序全局对象
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 主窗口视图模型
        /// </summary>
        public static MainWindowViewModel MainWindowViewModel { get; set; }

        /// <summary>
        /// 本次运行已完成全部数据下载（绑定后下载过的不再下载）
        /// </summary>
        public static bool bindUpdateALL = false;

        /// <summary>
        /// 系统参数：与业务层 CommBusiness.systemParam 是同一个对象
        /// </summary>
        public static SystemParam systemParam
        {
            get { return CommBusiness.systemParam; }
            set { CommBusiness.systemParam = value; }
        }

        /// <summary>
        /// 启动时从 App.config 读取服务器和支付网关地址
        /// </summary>
        public static void ApplySettings()
        {
            ApplySetting("SERVER_URL", ref Constants.SERVER_URL);
            ApplySetting("DownImgURI", ref Constants.DownImgURI);
            ApplySetting("ShouQianBa_URI", ref Constants.ShouQianBa_URI);
            ApplySetting("LeshaURI", ref LeshuaBusiness.LeshaURI);
            ApplySetting("CloudQuickPayURI", ref CloudQuickPayBusiness.CloudQuickPayURI);
        }

        private static void ApplySetting(string key, ref string field)
        {
            string value = SettingsHelper.ReadSetting(key);
            // A blank or missing setting leaves the built-in default in place, so a config file
            // without the key still works.
            if (!string.IsNullOrWhiteSpace(value))
            {
                field = value;
            }
        }
    }
}
