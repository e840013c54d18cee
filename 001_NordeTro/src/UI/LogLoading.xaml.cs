/*
 * Downloads the base tables on a BackgroundWorker and shows percentage progress. The worker starts
 * when the window loads, runs each table's UpdateData in a fixed order and then loads promotions.
 * Progress and completion come back on the UI thread to move the bar and close the window. On
 * success it sets Program.bindUpdateALL and closes with true; on an exception it logs the error,
 * shows it and closes without a dialog result.
 */
using System;
using System.ComponentModel;
using System.Windows;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using NordeTro.CommControls.CMessageBox;
using SeviceLayer;

namespace NordeTro.UI
{
    /// <summary>
    /// 从服务器下载基础数据并显示进度
    /// </summary>
    public partial class LogLoading : BaseWindow
    {
        private bool updateAll;
        /// <summary>
        /// Used only in the log line; loading does not branch on it.
        /// </summary>
        private int loadType;
        /// <summary>
        /// One worker per window; RunWorkerAsync throws if it is called again while the worker is
        /// busy.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();

        /// <summary>
        /// updateAll：下载全部数据（否则只下载变动的数据）；loadType：1 = 启动或绑定时加载
        /// </summary>
        public LogLoading(bool updateAll, int loadType)
        {
            InitializeComponent();
            this.updateAll = updateAll;
            this.loadType = loadType;
            // Without this flag ReportProgress throws InvalidOperationException.
            worker.WorkerReportsProgress = true;
            worker.DoWork += Worker_DoWork;
            worker.ProgressChanged += Worker_ProgressChanged;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        private void BaseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Starting from Loaded instead of the constructor means progress updates reach a
            // window that is already shown.
            worker.RunWorkerAsync();
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Log4NetService.NotesToFile("开始下载数据(updateAll:" + updateAll + ",loadType:" + loadType + ")");
            IUpdateDataBusiness update = DBBusiness.UpdateDataBusiness;
            // UpdateData takes an incremental flag, so a full download passes false.
            bool inc = !updateAll;
            // Steps run one after another in this order. An exception in any step ends DoWork,
            // skips the remaining tables and promotions, and reaches the completed handler as
            // e.Error.
            Action[] steps =
            {
                () => update.UpdateData<sys_user_Model>("sys_user", inc),
                () => update.UpdateData<t_bi_type_Model>("t_bi_type", inc),
                () => update.UpdateData<t_bi_product_Model>("t_bi_product", inc),
                () => update.UpdateData<t_bi_product_size_Model>("t_bi_product_size", inc),
                () => update.UpdateData<t_bi_product_barcode_Model>("t_bi_product_barcode", inc),
                () => update.UpdateData<t_bi_product_colorsize_list_Model>("t_bi_product_colorsize_list", inc),
                () => update.UpdateData<t_payway_info_Model>("t_bi_payway", inc),
                () => update.UpdateData<t_bi_brand_Model>("t_bi_brand", inc),
                () => update.UpdateData<t_bi_color_Model>("t_bi_color", inc),
                () => update.UpdateData<t_bi_size_Model>("t_bi_size", inc),
                () => update.UpdateData<t_bi_unit_Model>("t_bi_unit", inc),
                () => update.UpdateData<t_bi_colorsize_group_Model>("t_bi_colorsize_group", inc),
                () => update.UpdateData<t_bi_color_group_config_Model>("t_bi_color_group_config", inc),
                () => update.UpdateData<t_bi_size_group_config_Model>("t_bi_size_group_config", inc),
                () => update.UpdateData<t_bi_otherdata_nocode_Model>("t_bi_otherdata_nocode", inc),
                () => update.UpdateData<t_supplier_info_Model>("t_supplier_info", inc),
                () => update.UpdateData<t_vip_type_Model>("t_vip_type", inc),
                () => update.UpdateData<t_vip_info_Model>("t_vip_info", inc),
                () => update.UpdateData<t_vip_recharge_scope_Model>("t_vip_recharge_scope", inc),
                () => update.UpdateData<t_vip_cardnum_combo_Model>("t_vip_cardnum_combo", inc),
                () => update.UpdateData<t_vip_cardnum_set_Model>("t_vip_cardnum_set", inc),
                () => update.UpdateData<t_mp_pt_master_Model>("t_mp_pt_master", inc),
                () => update.UpdateData<t_mp_pt_detail_Model>("t_mp_pt_detail", inc),
                () => update.UpdateData<t_mp_pt_free_Model>("t_mp_pt_free", inc),
                () => update.UpdateData<t_mp_store_Model>("t_mp_store", inc)
            };
            for (int i = 0; i < steps.Length; i++)
            {
                // Progress is reported before each step. With 25 steps, integer division gives 0,
                // 4, 8 … 96 and never 100; for example, i = 3 gives 3 * 100 / 25 = 12.
                worker.ReportProgress(i * 100 / steps.Length);
                steps[i]();
            }
            // Runs only after every table step has finished.
            DBBusiness.LoadPromotion();
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
            txtMessage.Text = "正在下载数据... " + e.ProgressPercentage + "%";
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failure closes without setting DialogResult, so ShowDialog returns false to the
            // caller.
            if (e.Error != null)
            {
                Log4NetService.NotesToFile("下载数据异常:" + e.Error.Message);
                CMessageBox.Show("下载数据失败:" + e.Error.Message, CMessageBoxButton.OK);
                this.Close();
                return;
            }
            // Set after either a full or an incremental download succeeds.
            Program.bindUpdateALL = true;
            this.OkClose();
        }
    }
}
