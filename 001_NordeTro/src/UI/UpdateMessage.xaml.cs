/*
 * Offers a new version. Update launches the version's updateaddress and shuts the application
 * down. The two skip buttons store an updatecue value in the exe's appSettings and close the
 * window. A forced update hides both skip buttons.
 */
using System;
using System.Configuration;
using System.Windows;
using Models.DBModels;
using SeviceLayer;

namespace NordeTro.UI
{
    /// <summary>
    /// 新版本提示
    /// </summary>
    public partial class UpdateMessage : BaseWindow
    {
        private versioninfo version;

        public string VName { get; set; }
        public string UpdateInfo { get; set; }

        public UpdateMessage(string vname, string updateInfo, versioninfo version)
        {
            InitializeComponent();
            this.VName = vname;
            this.UpdateInfo = updateInfo;
            this.version = version;
            this.DataContext = this;
            //强制更新时不能跳过
            if (version.forceupdate == 1)
            {
                btnToday.Visibility = Visibility.Collapsed;
                btnNever.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 启动更新程序并退出
        /// </summary>
        private void ButtonUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // On failure the error is logged and the window stays open instead of the
                // application shutting down.
                System.Diagnostics.Process.Start(version.updateaddress);
            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("启动更新程序异常:" + err.Message);
                return;
            }
            Application.Current.Shutdown();
        }

        private void ButtonToday_Click(object sender, RoutedEventArgs e)
        {
            // Stores tomorrow's date formatted as yyyy-MM-dd.
            SaveUpdateCue(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"));
        }

        private void ButtonNever_Click(object sender, RoutedEventArgs e)
        {
            SaveUpdateCue("1");
        }

        /// <summary>
        /// 写入 updatecue 设置（启动时 MainWindow 按此决定是否提示）
        /// </summary>
        private void SaveUpdateCue(string cue)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Removing the key before adding it replaces the old value; Add on an existing key
            // would append to it with a comma.
            config.AppSettings.Settings.Remove("updatecue");
            config.AppSettings.Settings.Add("updatecue", cue);
            config.Save(ConfigurationSaveMode.Modified);
            // The refresh makes the next ConfigurationManager read return the saved value instead
            // of the cached one.
            ConfigurationManager.RefreshSection("appSettings");
            this.Close();
        }
    }
}
