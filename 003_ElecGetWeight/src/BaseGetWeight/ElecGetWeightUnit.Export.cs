using Models.DBModels;
using Models.DeviceModels;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;

namespace ElecGetWeight.BaseGetWeight
{
    // Pieces that the first commit's files call but that were missing: the SyncSDK task constants
    // (getFilePathCase, DownToYiJiaElec) and the export builder (ElecExportFile).
    public partial class ElecGetWeightUnit
    {
        /// <summary>
        /// SyncSDK task constants used by setFilesAction. The data types are the Sync_DataType_* codes
        /// of the files getFilePathCase names (PLU.txt, Department.txt, Unit.txt, ...); SetFromPC is
        /// Sync_Action_DownLoad (PC to scale).
        /// </summary>
        public static class DataPackType
        {
            public const uint cmdSDK_MSW_TID_PLU = Sync_DataType_PLU;
            public const uint cmdSDK_MSW_TID_CLASS = Sync_DataType_Department;
            public const uint cmdSDK_MSW_TID_WEIGHT_UNIT = Sync_DataType_Unit;
            public const uint cmdSDK_MSW_TID_KEYBOARD = Sync_DataType_Hotkey;
            public const uint cmdSDK_MSW_TID_BARCODE = Sync_DataType_CustomBarcode;
            public const uint cmdSDK_MSW_TID_ADDITIVE1 = Sync_DataType_Note1;
            public const uint cmdSDK_MSW_TID_ADDITIVE2 = Sync_DataType_Note2;
            public const uint cmdSDK_MSW_TID_ADDITIVE3 = Sync_DataType_Note3;
            public const uint cmdSDK_MSW_TID_ADDITIVE4 = Sync_DataType_Note4;
            public const uint cmdSDK_MSW_TID_SYSTEM = Sync_DataType_SystemOptions;
            public const uint cmdSDK_MSW_TID_LABEL1 = Sync_DataType_Label;
            public const uint cmdSDK_MSW_TID_LABEL2 = Sync_DataType_LabelBackGround;
            public const uint cmdSDK_MSW_TID_LABEL3 = Sync_DataType_LabelFile;
            // No Sync_DataType of its own (same PLU.txt); a distinct value so that it can be a case label.
            public const uint cmdSDK_MSW_TID_MaintainPLU = 0x4000;
            public const uint CmdSDK_MSW_Action_SetFromPC = Sync_Action_DownLoad;
        }

        /// <summary>
        /// Builds the product file for the label-scale brand in SYSElecParam.DigitalScaleName: the text
        /// that ElecExportFile writes (gb2312) and the same products as a table (the 大华 Excel export).
        /// Each line carries the fields that the brand's download code sends: 迪宝 the item line of
        /// DownToDiBao; 顶尖/容大 the PLU_RLS1000 fields of DownToDingJianLS6 (tab-separated); the other
        /// brands a comma-separated line (the separator DownAllPLU is given). A name outside these
        /// brands gets an empty ExportStr (no file layout).
        /// </summary>
        private ElecExportStrRet BuildExportString(ObservableCollection<t_bi_product_Model> ProductList)
        {
            ElecExportStrRet ret = new ElecExportStrRet();
            string scale = SYSElecParam.DigitalScaleName ?? "";
            string[] brands = { "大华", "容大", "顶尖", "寺岗", "商盛", "托利多", "太航", "数衡", "友声", "迪宝", "壹佳一", "佰伦斯" };
            DataTable table = new DataTable();
            foreach (string col in new[] { "PLU", "代码", "品名", "单价", "单位", "保质期", "部门" })
                table.Columns.Add(col);
            int retention, dept;
            int.TryParse(SYSElecParam.DigitalScaleBarCodeRetention, out retention);
            int.TryParse(SYSElecParam.DigitalScaleBarCodeId, out dept);
            int barType = SYSElecParam.DigitalScaleBarCodeType == "07" ? 7 : 2;
            bool kg = SYSElecParam.DigitalScaleUnit.Contains("千克");
            StringBuilder text = new StringBuilder();
            foreach (t_bi_product_Model p in ProductList)
            {
                string code = string.IsNullOrWhiteSpace(p.code) ? p.barcode : p.code;
                long plu;
                long.TryParse(code, out plu);
                bool weighed = p.pricetype == 2;
                int life = p.validday > 0 ? p.validday.Value : retention;
                decimal price = Math.Round(p.sellprice, 2);
                table.Rows.Add(plu, code, p.name, price, weighed ? SYSElecParam.DigitalScaleUnit : "件", life, dept);
                if (scale.Contains("迪宝"))
                    text.Append(string.Join(",", plu.ToString().PadLeft(5, '0'), "000", price.ToString("##.00"), p.name, "0", "0", "1", "0", "0", "0", "0"));
                else if (scale.Contains("顶尖") || scale.Contains("容大"))
                    text.Append(string.Join("\t", p.name, plu, code, barType, (int)(price * 100), weighed ? (kg ? 4 : 7) : 9, dept, 0, life, 0));
                else
                    text.Append(string.Join(",", plu, code, p.name, price.ToString("0.00"), weighed ? 0 : 1, life, dept));
                text.Append("\r\n");
            }
            ret.ExportTable = table;
            ret.ExportStr = brands.Any(b => scale.Contains(b)) ? text.ToString() : "";
            ret.ExportSuccess = table.Rows.Count > 0;
            return ret;
        }
    }
}
