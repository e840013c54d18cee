/*
 * Holds one scale's configuration as change-notifying string properties: connection details,
 * weighing behaviour, and the barcode, export and precision rules for label scales. Every value,
 * numbers and flags included, is kept as text with a default in its field initializer, and nothing
 * here parses or validates it. The only interplay is in DigitalScaleName, whose setter also
 * recomputes DigitalScaleUnitVisible. Defaults are written straight to the fields, so no
 * notification or setter logic runs at construction.
 */
using System;
using System.Linq;

namespace Models.DeviceModels
{
    [Serializable]
    public class ElectronicParam : NotificationObject
    {
        /// <summary>
        /// spid and sid both default to "0". Like every setter here, they notify on each
        /// assignment, even when the value is unchanged.
        /// </summary>
        public string spid { get { return m_spid; } set { m_spid = value; RaisePropertyChanged("spid"); } }
        public string sid { get { return m_sid; } set { m_sid = value; RaisePropertyChanged("sid"); } }
        /// <summary>
        /// 当前电子秤的名称
        /// </summary>
        public string ElecName { get { return m_ElecName; } set { m_ElecName = value; RaisePropertyChanged("ElecName"); } }
        /// <summary>
        /// 电子秤的端口号
        /// </summary>
        public string ElecPort { get { return m_ElecPort; } set { m_ElecPort = value; RaisePropertyChanged("ElecPort"); } }
        /// <summary>
        /// 电子秤的波特率
        /// </summary>
        public string ElecBaud { get { return m_ElecBaud; } set { m_ElecBaud = value; RaisePropertyChanged("ElecBaud"); } }

        // <summary>
        // 称重单位
        // </summary>
        public string WeightUnit { get { return m_WeightUnit; } set { m_WeightUnit = value; RaisePropertyChanged("WeightUnit"); } }
        /// <summary>
        /// 获取重量模式 自动还是手动
        /// </summary>
        public string WeightAuto { get { return m_WeightAuto; } set { m_WeightAuto = value; RaisePropertyChanged("WeightAuto"); } }
        /// <summary>
        ///获取重量间隔 毫秒为单位
        /// </summary>
        public string WeightAutoIntev { get { return m_WeightAutoIntev; } set { m_WeightAutoIntev = value; RaisePropertyChanged("WeightAutoIntev"); } }
        /// <summary>
        /// 获取重量累积 数值
        /// </summary>
        public string WeightAdd { get { return m_WeightAdd; } set { m_WeightAdd = value; RaisePropertyChanged("WeightAdd"); } }
        /// <summary>
        /// DLL下载到电子秤中的方式
        /// </summary>
        public string ElecInitDLL { get { return m_ElecInitDLL; } set { m_ElecInitDLL = value; RaisePropertyChanged("ElecInitDLL"); } }
        /// <summary>
        /// 如何通过COM口得到电子秤的数据
        /// </summary>
        public string ElecGetWeightCom { get { return m_ElecGetWeightCom; } set { m_ElecGetWeightCom = value; RaisePropertyChanged("ElecGetWeightCom"); } }
        /// <summary>
        /// 使用记录
        /// </summary>
        public string ElecComLog { get { return m_ElecComLog; } set { m_ElecComLog = value; RaisePropertyChanged("ElecComLog"); } }
        /// <summary>
        /// 获取重量的模式 指令模式还是连续模式 默认0
        /// </summary>
        public string GetComWeightMode { get { return m_GetComWeightMode; } set { m_GetComWeightMode = value; RaisePropertyChanged("GetComWeightMode"); } }
        /// <summary>
        /// 端口类型 0是COM口 1是网口
        /// </summary>
        public string PortType { get { return m_PortType; } set { m_PortType = value; RaisePropertyChanged("PortType"); } }
        /// <summary>
        /// 电子秤在IP通讯时的IP地址
        /// </summary>
        public string ElecIP { get { return m_ElecIP; } set { m_ElecIP = value; RaisePropertyChanged("ElecIP"); } }
        /// <summary>
        /// 获取电子秤的重量指令
        /// </summary>
        public string ElecGetCmd { get { return m_ElecGetCmd; } set { m_ElecGetCmd = value; RaisePropertyChanged("ElecGetCmd"); } }
        /// <summary>
        /// 电子秤返回数据的起始标识符
        /// </summary>
        public string ElecStartFlag { get { return m_ElecStartFlag; } set { m_ElecStartFlag = value; RaisePropertyChanged("ElecStartFlag"); } }
        /// <summary>
        /// 电子秤返回数据的结束标识符
        /// </summary>
        public string ElecEndFlag { get { return m_ElecEndFlag; } set { m_ElecEndFlag = value; RaisePropertyChanged("ElecEndFlag"); } }

        /// <summary>
        /// Name and port start as "NONE" and the baud rate as "9600". PortType starts at "0", the
        /// COM case in its summary; for "1", the network case, ElecIP supplies the address,
        /// defaulting to loopback.
        /// </summary>
        private string m_spid = "0";
        private string m_sid = "0";
        private string m_ElecName = "NONE";
        private string m_ElecPort = "NONE";
        private string m_ElecBaud = "9600";
        /// <summary>
        /// The weighing defaults are kilograms, automatic reading, an interval of "1000"
        /// (milliseconds per its summary) and an accumulation of "0". These reach readers as text,
        /// not numbers.
        /// </summary>
        private string m_WeightUnit = "千克";
        private string m_WeightAuto = "自动";
        private string m_WeightAutoIntev = "1000";
        private string m_WeightAdd = "0";
        /// <summary>
        /// These four mode switches all default to "0", matching the default that
        /// GetComWeightMode's summary states.
        /// </summary>
        private string m_ElecInitDLL = "0";
        private string m_ElecGetWeightCom = "0";
        private string m_ElecComLog = "0";
        private string m_GetComWeightMode = "0";
        private string m_PortType = "0";
        private string m_ElecIP = "127.0.0.1";
        /// <summary>
        /// The read command and the reply's start and end markers start empty; nothing here
        /// supplies a per-model value, so they must be assigned.
        /// </summary>
        private string m_ElecGetCmd = "";
        private string m_ElecStartFlag = "";
        private string m_ElecEndFlag = "";

        /// <summary>
        /// The field starts as "NONE" directly, so the setter's visibility logic does not run at
        /// construction and DigitalScaleUnitVisible keeps its own default "0".
        /// </summary>
        private string m_DigitalScaleName = "NONE";
        /// <summary>
        /// 电子秤的型号
        /// </summary>
        public string DigitalScaleName 
        { 
            get { return m_DigitalScaleName; } 
            set 
            {
                // The name is stored and announced before the visibility check, so listeners see
                // the new name before DigitalScaleUnitVisible changes.
                m_DigitalScaleName = value;
                RaisePropertyChanged("DigitalScaleName");
                // This is string.Contains, an ordinal substring test, chosen over the LINQ
                // extension. A name containing the tested text, as the last six named cases in
                // ElecDevItem's constructor switch do, sets "1"; any other name sets "0". A null
                // value makes this call throw after the name has already been stored and
                // announced.
                if (m_DigitalScaleName.Contains("顶尖"))
                {
                    // This is assigned through the property, so a second notification follows the
                    // one for DigitalScaleName, even when the visibility is unchanged.
                    DigitalScaleUnitVisible = "1";
                }
                else
                    DigitalScaleUnitVisible = "0";
            } 
        }
        /// <summary>
        /// The barcode flag is kept as text, so the leading zeros of "00001" survive.
        /// </summary>
        private string m_DigitalScaleBarCodeShow = "00001";
        /// <summary>
        /// 电子秤的商品条码标志
        /// </summary>
        public string DigitalScaleBarCodeShow { get { return m_DigitalScaleBarCodeShow; } set { m_DigitalScaleBarCodeShow = value; RaisePropertyChanged("DigitalScaleBarCodeShow"); } }

        /// <summary>
        /// This label unit defaults to kilograms independently of WeightUnit; its visibility flag
        /// is driven by DigitalScaleName.
        /// </summary>
        private string m_DigitalScaleUnit = "千克";
        /// <summary>
        /// 电子秤的称重单位
        /// </summary>
        public string DigitalScaleUnit { get { return m_DigitalScaleUnit; } set { m_DigitalScaleUnit = value; RaisePropertyChanged("DigitalScaleUnit"); } }

        /// <summary>
        /// Visibility is encoded as the text "1" or "0" rather than a bool. DigitalScaleName only
        /// ever writes those two values, though this setter accepts any string.
        /// </summary>
        private string m_DigitalScaleUnitVisible = "0";
        /// <summary>
        /// 电子秤的称重单位的可见性
        /// </summary>
        public string DigitalScaleUnitVisible { get { return m_DigitalScaleUnitVisible; } set { m_DigitalScaleUnitVisible = value; RaisePropertyChanged("DigitalScaleUnitVisible"); } }

        /// <summary>
        /// The check-digit flag defaults to "1"; whether that digit goes before or after is chosen
        /// separately by DigitalScaleBarSelType.
        /// </summary>
        private string m_DigitalScaleBarCodeCheck = "1";
        /// <summary>
        /// 电子秤的商品是否加验证位
        /// </summary>
        public string DigitalScaleBarCodeCheck { get { return m_DigitalScaleBarCodeCheck; } set { m_DigitalScaleBarCodeCheck = value; RaisePropertyChanged("DigitalScaleBarCodeCheck"); } }

        /// <summary>
        /// The layout string is stored and passed on untouched; this class neither splits nor
        /// checks its groups.
        /// </summary>
        private string m_DigitalScaleBarCodeFormat = "16 10050 680 010";
        /// <summary>
        /// 电子秤打印小票的码制配置 ，称重后条码形式
        /// </summary>
        public string DigitalScaleBarCodeFormat { get { return m_DigitalScaleBarCodeFormat; } set { m_DigitalScaleBarCodeFormat = value; RaisePropertyChanged("DigitalScaleBarCodeFormat"); } }

        /// <summary>
        /// The barcode type defaults to "12" and is stored as an unmapped code.
        /// </summary>
        private string m_DigitalScaleBarCodeType = "12";
        /// <summary>
        /// 电子秤的条码类型 EAN-8 EAN-13等
        /// </summary>
        public string DigitalScaleBarCodeType { get { return m_DigitalScaleBarCodeType; } set { m_DigitalScaleBarCodeType = value; RaisePropertyChanged("DigitalScaleBarCodeType"); } }

        /// <summary>
        /// Unlike the other barcode settings, the export rule has no default and starts empty.
        /// </summary>
        private string m_DigitalScaleBarCodeExportFormat = "";
        /// <summary>
        /// 电子秤导出的格式 就是将商品条码按什么规则导出
        /// </summary>
        public string DigitalScaleBarCodeExportFormat { get { return m_DigitalScaleBarCodeExportFormat; } set { m_DigitalScaleBarCodeExportFormat = value; RaisePropertyChanged("DigitalScaleBarCodeExportFormat"); } }

        /// <summary>
        /// The retention width defaults to "7". Per its summary, a 6-digit product code kept at 7
        /// digits gets a 0 inserted, so 6 digits become 7.
        /// </summary>
        private string m_DigitalScaleBarCodeRetention = "7";
        /// <summary>
        /// 电子秤商品条码保留位数 比如商品6位 保留7位 中间加0
        /// </summary>
        public string DigitalScaleBarCodeRetention { get { return m_DigitalScaleBarCodeRetention; } set { m_DigitalScaleBarCodeRetention = value; RaisePropertyChanged("DigitalScaleBarCodeRetention"); } }

        /// <summary>
        /// The default export path is a fixed file at the root of drive C, unrelated to the
        /// application-folder log path that ElecDevItem uses.
        /// </summary>
        private string m_DigitalScaleDefaultExport = "C:\\output.txt";
        /// <summary>
        /// 电子秤导出的路径
        /// </summary>
        public virtual string DigitalScaleDefaultExport { get { return m_DigitalScaleDefaultExport; } set { m_DigitalScaleDefaultExport = value; RaisePropertyChanged("DigitalScaleDefaultExport"); } }

        private string m_DigitalScalePLUType = "1";
        /// <summary>
        /// 导出类型 日流水还是PLU
        /// </summary>
        public virtual string DigitalScalePLUType { get { return m_DigitalScalePLUType; } set { m_DigitalScalePLUType = value; RaisePropertyChanged("DigitalScalePLUType"); } }

        private string m_DigitalDiaoBaoScaleType = "1";
        /// <summary>
        /// 电子秤获取重量模式 指令还是数据
        /// </summary>
        public virtual string DigitalDiaoBaoScaleType { get 
        {
            return m_DigitalDiaoBaoScaleType; 
        } 
        set {
            m_DigitalDiaoBaoScaleType = value; RaisePropertyChanged("DigitalDiaoBaoScaleType"); } }

        /// <summary>
        /// The numeric code and the transport label travel together in one string, "0-RS232", so a
        /// reader needing either must split it.
        /// </summary>
        private string m_DigitalDiaoBaoPortType = "0-RS232";
        /// <summary>
        /// 顶尖电子秤用于获取数据的类型 RS232 RS485 USB
        /// </summary>
        public virtual string DigitalDiaoBaoPortType { get { return m_DigitalDiaoBaoPortType; } set { m_DigitalDiaoBaoPortType = value; RaisePropertyChanged("DigitalDiaoBaoPortType"); } }


        private string m_DigitalDiaoBaoSamePLU = "1";
        /// <summary>
        /// 获取重量的时候 顶尖电子秤的同款PLU
        /// </summary>
        public virtual string DigitalDiaoBaoSamePLU { get { return m_DigitalDiaoBaoSamePLU; } set { m_DigitalDiaoBaoSamePLU = value; RaisePropertyChanged("DigitalDiaoBaoSamePLU"); } }


        private string m_DigitalScaleBarSelType = "1";
        /// <summary>
        /// 电子秤商品条码的选择类型 验证位在前还是验证位在后
        /// </summary>
        public string DigitalScaleBarSelType { get { return m_DigitalScaleBarSelType; } set { m_DigitalScaleBarSelType = value; RaisePropertyChanged("DigitalScaleBarSelType"); } }

        /// <summary>
        /// The summary allows 16 or 17, but the setter accepts any text. The default "16" matches
        /// the first group of the default barcode format.
        /// </summary>
        private string m_DigitalScaleBarCodeId = "16";
        /// <summary>
        /// ID位是16还是17
        /// </summary>
        public string DigitalScaleBarCodeId { get { return m_DigitalScaleBarCodeId; } set { m_DigitalScaleBarCodeId = value; RaisePropertyChanged("DigitalScaleBarCodeId"); } }


        /// <summary>
        /// Amount and weight precision both default to "1", while price precision defaults to
        /// "100.00". The three are independent strings with no conversion between them.
        /// </summary>
        private string m_DigitalScaleAmountPrecision = "1";
        /// <summary>
        /// 商品金额的精度控制
        /// </summary>
        public virtual string DigitalScaleAmountPrecision { get { return m_DigitalScaleAmountPrecision; } set { m_DigitalScaleAmountPrecision = value; RaisePropertyChanged("DigitalScaleAmountPrecision"); } }

        private string m_DigitalScaleWeightPrecision = "1";
        /// <summary>
        /// 商品重量精度的控制  1千克
        /// </summary>
        public virtual string DigitalScaleWeightPrecision { get { return m_DigitalScaleWeightPrecision; } set { m_DigitalScaleWeightPrecision = value; RaisePropertyChanged("DigitalScaleWeightPrecision"); } }

        private string m_DigitalScalePricePrecision = "100.00";
        /// <summary>
        /// 单价控制精度
        /// </summary>
        public virtual string DigitalScalePricePrecision { get { return m_DigitalScalePricePrecision; } set { m_DigitalScalePricePrecision = value; RaisePropertyChanged("DigitalScalePricePrecision"); } }

        /// <summary>
        /// Per its summary, "1" requires a stable reading before a weight is taken and "0" does
        /// not; the default is "1".
        /// </summary>
        private string m_GetWeightStabilizeMode = "1";
        /// <summary>
        /// 电子秤获取的重量是否需要稳定秤，1需要 0不需要
        /// </summary>
        public virtual string GetWeightStabilizeMode { get { return m_GetWeightStabilizeMode; } set { m_GetWeightStabilizeMode = value; RaisePropertyChanged("GetWeightStabilizeMode"); } }
    }
}
