/*
 * Runs the main window's startup sequence. The constructor sets a shared view model as the data
 * context and defers work to the Loaded event. Loaded starts a background update check and, on the
 * UI thread, goes through the account binding, login loading and RFID authorization dialogs. It
 * then initializes the bag dispenser and face recognition devices. The update check marshals its
 * prompt back to the UI thread through the Dispatcher.
 */
using NordeTro.UI;
using NordeTro.ViewModels;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NordeTro
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : UI.BaseWindow
    {
        /// <summary>
        /// Background STA thread that runs InitBootService; because it is a background thread, it
        /// does not keep the process alive on exit.
        /// </summary>
        public System.Threading.Thread thread;

        /// <summary>
        /// Written by InitBootService on the background thread and read inside its Dispatcher
        /// callback; it is null when CheckVersion returns nothing.
        /// </summary>
        public versioninfo version;

        public MainWindow()
        {

            InitializeComponent();
            // Stored in the static Program.MainWindowViewModel, which the Loaded handler reads
            // back for its binding and login checks.
            Program.MainWindowViewModel = new NordeTro.ViewModels.MainWindowViewModel();
            this.DataContext = Program.MainWindowViewModel;
            this.Loaded += MainWindow_Loaded;
        }

        /// <summary>
        /// 页面加载后初始化业务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //启动时检查版本更新
                thread = new System.Threading.Thread(this.InitBootService);
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.IsBackground = true;
                // The update check runs alongside the steps below, and its dialog is queued to the
                // UI thread. It can appear while one of the modal dialogs here is open, because
                // ShowDialog keeps pumping dispatcher messages.
                thread.Start();
                if (this.IsLoaded)
                {
                    //账户绑定
                    string getaccount = CommBusiness.GetLastLoginAccount();
                    // With no remembered account, the binding dialog opens first and ShowDialog
                    // blocks until it closes; CheckBinding below then decides whether startup
                    // continues.
                    if (string.IsNullOrWhiteSpace(getaccount))
                    {
                        this.Dispatcher.Invoke(
                            new Action(() =>
                            {
                                BindAccount paybind = new BindAccount();
                                paybind.ShowDialog();
                            })
                            , null);
                    }
                    // When CheckBinding returns zero or less, all remaining setup is skipped,
                    // including device initialization.
                    if (Program.MainWindowViewModel.CheckBinding() > 0)
                    {
                        // A failed load of the last login reopens the binding dialog instead of
                        // loading data, but device setup still follows.
                        if (Program.MainWindowViewModel.LoadLastLoginInfo() > 0)//判断绑定是否成功有账户信息
                        {
                            if (!Program.bindUpdateALL)
                            {
                                //加载绑定信息
                                this.Dispatcher.Invoke(
                                    new Action(() =>
                                    {
                                        LogLoading log = new LogLoading(true, 1);
                                        log.ShowDialog();
                                    })
                                    , null);
                            }
                            ISysUserBusiness syus = new SysUserBusiness();
                            //检查是否有RFID卡卡片设置授权码
                            if (syus.RFIDUserCount() <= 0)
                            {
                                InputOperCode ipc = new InputOperCode(EnumInputType.SetAuthorCode);
                                ipc.ShowDialog();
                            }
                        }
                        else
                        {
                            this.Dispatcher.Invoke(
                                   new Action(() =>
                                   {
                                       BindAccount paybind = new BindAccount();
                                       paybind.ShowDialog();
                                   })
                                   , null);
                        }
                        //初始化吐袋机配置
                        try
                        {
                            string outcom = CommBusiness.GetOutPackComPort();
                            // "NONE" marks that no dispenser port is configured; otherwise the
                            // port is opened at 9600 baud and, after a 500 ms pause, switched to
                            // mode 1.
                            if (outcom != "NONE")
                            {
                                OutPutPackageService.InitPackageDev(outcom, "9600");
                                System.Threading.Thread.Sleep(500);
                                OutPutPackageService.SetOutPackMode(1);
                            }

                        }
                        catch (Exception err1)
                        {
                            Log4NetService.NotesToFile("初始化吐袋机接口异常: \r\n" + err1.Message);
                        }
                        // Each device has its own try block, so a failing dispenser does not
                        // prevent face recognition setup; the outer catch logs anything else.
                        try
                        {
                            FaceSwipService.InitFaceSwip();
                        }
                        catch (Exception err2)
                        {
                            Log4NetService.NotesToFile("初始化微信人脸算法接口异常: \r\n" + err2.Message);
                        }

                    }
                }
            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("MainWindow.LoginWindow_Loaded异常:\r\n" + err.Message);
            }

        }

        /// <summary>
        /// 初始化入口配置数据（启动时）
        /// </summary>
        private void InitBootService()
        {
            string strversion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Log4NetService.NotesToFile("当前使用版本：" + strversion);
            strversion = strversion.Replace(".", "");
            version = ClientSynBusiness.CheckVersion(strversion, "10002");
            if (version != null)
            {
                string updateInfo = "";
                if (!string.IsNullOrWhiteSpace(version.updateinfo))
                {
                    // Semicolon-separated notes become one line each, so a;b turns into two lines,
                    // each preceded by a CRLF.
                    string[] updateval = version.updateinfo.Split(';');
                    foreach (string upinfo in updateval)
                    {
                        updateInfo += "\r\n" + upinfo;
                    }
                }
                // Dialogs must be created on the UI thread, so the prompt is marshalled there;
                // Invoke blocks this thread until the callback finishes.
                this.Dispatcher.Invoke(
                                    new Action(() =>
                                    {
                                        if (!string.IsNullOrWhiteSpace(version.updateaddress))
                                        {
                                            //非强制更新
                                            if (version.forceupdate != 1)
                                            {
                                                string cue = SettingsHelper.ReadSetting("updatecue");
                                                try
                                                {
                                                    // For updatecue, empty or "0" shows the prompt and
                                                    // "1" suppresses it permanently. Any other value is
                                                    // read as a date before which the prompt is
                                                    // suppressed; an unparsable value is logged and the
                                                    // prompt is shown.
                                                    if (!"0".Equals(cue) && !string.IsNullOrWhiteSpace(cue))
                                                    {
                                                        if ("1".Equals(cue))
                                                        {//不在更新
                                                            return;
                                                        }
                                                        if (DateTime.Now < Convert.ToDateTime(cue))
                                                        {//当天不更新
                                                            return;
                                                        }
                                                    }
                                                }
                                                catch (Exception err)
                                                {
                                                    Log4NetService.NotesToFile("指定不更新条件异常(updatecue:" + cue + "):\r\n" + err.Message);
                                                }
                                            }
                                            UpdateMessage um = new UpdateMessage(version.vname, updateInfo, version);
                                            um.ShowDialog();
                                        }
                                    })
                                    , null);

            }
        }
    }
}
