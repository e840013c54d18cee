/*
 * Holds one receipt printer's settings as a flat set of string properties. They cover the
 * connection and device, bold flags for parts of the ticket, and logo paths. There are header and
 * footer texts with font numbers, and per-column settings for ticket line items: an on/off flag,
 * width, sort position and multi-line flag. Summary-section switches come last. Each property is
 * backed by a private m_ field with an inline default, and its setter assigns the field and then
 * calls the inherited RaisePropertyChanged with the property's name. Only the PrnPageType setter
 * does more: it derives PrnWordWidth and PrnPageWidthType, so any custom value for those two must
 * be assigned after PrnPageType. Flags, counts, widths and commands are all kept as text such as
 * "0", "1" or "42", and nothing here parses or validates them.
 */
using System;

namespace Models.PrintModels
{
    /// <summary>
    /// 打印参数 
    /// </summary>
    [Serializable]
    public class PrinterParam:NotificationObject
    {
        #region 实体属性
        /// <summary>
        /// Backing fields are initialized inline, so a new instance starts with a full set of
        /// defaults without any constructor; spid and sid read as the text "0", not null, until
        /// something assigns them.
        /// </summary>
        private string m_spid = "0";

        /// <summary>
        /// 供应商ID
        /// </summary>
        public string spid
        {
            get { return m_spid; }
            // Like every setter except PrnPageType, this stores the value without checking it and
            // then calls RaisePropertyChanged with a string literal. Renaming the property means
            // renaming that literal too, or the reported name no longer matches the property.
            set { m_spid = value;RaisePropertyChanged("spid"); }
        }

        private string m_sid = "0";

        /// <summary>
        /// 门店ID
        /// </summary>
        public string sid
        {
            get { return m_sid; }
            // No setter compares the incoming value with the current one, so assigning the same
            // value again still calls RaisePropertyChanged.
            set { m_sid = value; RaisePropertyChanged("sid"); }
        }

        /// <summary>
        /// JustPrintSaleReport is virtual, unlike its non-virtual neighbours, so a derived class
        /// can override its getter or setter; like the other flags here it is text, defaulting to
        /// "0".
        /// </summary>
        private string m_JustPrintSaleReport = "0";

        /// <summary>
        /// 只打印销售单
        /// </summary>
        public virtual string JustPrintSaleReport
        {
            get { return m_JustPrintSaleReport; }
            set { m_JustPrintSaleReport = value; RaisePropertyChanged("JustPrintSaleReport"); }
        }

        /// <summary>
        /// Printer name defaults to the literal "NONE" rather than empty text, and PrnPort and
        /// PrnRepModelName use the same literal, so code reading these before configuration sees
        /// "NONE".
        /// </summary>
        private string m_PrnName = "NONE";

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrnName
        {
            get { return m_PrnName; }
            set { m_PrnName = value; RaisePropertyChanged("PrnName"); }
        }

        /// <summary>
        /// The default "42" matches what the PrnPageType setter would choose for the default model,
        /// since "佳博80系列" contains neither "58" nor "76". Field initializers do not run setters, so
        /// this value is written separately and has to agree with the final else branch of that
        /// setter.
        /// </summary>
        private string m_PrnWordWidth = "42";

        /// <summary>
        ///  打印字符宽度
        /// </summary>
        public string PrnWordWidth
        {
            get { return m_PrnWordWidth; }
            // A direct assignment here overrides the derived width only until PrnPageType is next
            // assigned, because that setter always writes PrnWordWidth again.
            set { m_PrnWordWidth = value; RaisePropertyChanged("PrnWordWidth"); }
        }

        /// <summary>
        /// The model string is inspected only when assigned through the property; this initializer
        /// bypasses the setter, which is why the two derived fields carry their own matching
        /// defaults.
        /// </summary>
        private string m_PrnPageType = "佳博80系列";

        /// <summary>
        /// 打印机款式
        /// </summary>
        public string PrnPageType
        {
            get { return m_PrnPageType; }
            set
            { 
                // The field is stored and RaisePropertyChanged is called for PrnPageType before
                // the derived properties are touched. A null value is stored and reported, then
                // the Contains call below throws NullReferenceException, leaving PrnWordWidth and
                // PrnPageWidthType as they were.
                m_PrnPageType = value;
                RaisePropertyChanged("PrnPageType");
                // The test is an ordinal substring match and "58" is tried before "76", so a name
                // containing both, such as "58/76", takes this branch. Example: "XP-58II" yields
                // PrnWordWidth "32" and PrnPageWidthType "0".
                if (m_PrnPageType.Contains("58"))
                {
                    // These go through the public setters rather than the fields, so each derived
                    // change is also passed to RaisePropertyChanged. PrnPage58 and PrnPage80 are
                    // not written by this setter and keep whatever they held.
                    this.PrnWordWidth = "32";
                    this.PrnPageWidthType = "0"; 
                }
                else if (m_PrnPageType.Contains("76"))
                {
                    // A 76 model gets 40 characters but shares width type "0" with the 58 models,
                    // so PrnPageWidthType alone does not separate 58 from 76; PrnWordWidth does.
                    this.PrnWordWidth = "40";
                    this.PrnPageWidthType = "0"; 
                }
                else
                {
                    // Any name containing neither "58" nor "76" lands here, including empty text
                    // and the default model name; for example "TM-80" yields "42" and "1".
                    this.PrnWordWidth = "42";
                    this.PrnPageWidthType = "1";
                }
            }
        }
        
        /// <summary>
        /// PrnPage58 and PrnPage80 are plain flags defaulting to "0" and "1". Nothing in this class
        /// links them to PrnPageType or PrnPageWidthType, so whoever assigns one has to keep the
        /// others consistent.
        /// </summary>
        private string m_PrnPage58 = "0";

        /// <summary>
        /// 是否58MM打印机
        /// </summary>
        public string PrnPage58
        {
            get { return m_PrnPage58; }
            set { m_PrnPage58 = value; RaisePropertyChanged("PrnPage58"); }
        }
      
        /// <summary>
        /// The bold flags from here to EndLine3Solid each default to "0" and are independent; none
        /// of their setters reads or changes another property.
        /// </summary>
        private string m_NameSolid = "0";

        /// <summary>
        /// 单品名粗体
        /// </summary>
        public string NameSolid
        {
            get { return m_NameSolid; }
            set { m_NameSolid = value; RaisePropertyChanged("NameSolid"); }
        }

        /// <summary>
        /// Each bold flag is a separate string field, so any text is accepted; the class does not
        /// restrict these values to "0" and "1".
        /// </summary>
        private string m_NumsSolid = "0";

        /// <summary>
        /// 单数量粗体
        /// </summary>
        public string NumsSolid
        {
            get { return m_NumsSolid; }
            set { m_NumsSolid = value; RaisePropertyChanged("NumsSolid"); }
        }

        private string m_PriceSolid = "0";

        /// <summary>
        /// 单价格粗体
        /// </summary>
        public string PriceSolid
        {
            get { return m_PriceSolid; }
            set { m_PriceSolid = value; RaisePropertyChanged("PriceSolid"); }
        }

        private string m_TotalSolid = "0";

        /// <summary>
        /// 单金额粗体
        /// </summary>
        public string TotalSolid
        {
            get { return m_TotalSolid; }
            set { m_TotalSolid = value; RaisePropertyChanged("TotalSolid"); }
        }


        /// <summary>
        /// The barcode bold flag is independent of PMMProductBarCode further down; enabling one
        /// does not change the other.
        /// </summary>
        private string m_BarCodeSolid = "0";

        /// <summary>
        /// 单条码粗体
        /// </summary>
        public string BarCodeSolid
        {
            get { return m_BarCodeSolid; }
            set { m_BarCodeSolid = value; RaisePropertyChanged("BarCodeSolid"); }
        }

        /// <summary>
        /// Title and store-name bold flags sit apart from the numbered head and end line flags but
        /// follow the same field, property and literal pattern.
        /// </summary>
        private string m_HeadTitleSolid = "0";

        /// <summary>
        /// 抬头粗体
        /// </summary>
        public string HeadTitleSolid
        {
            get { return m_HeadTitleSolid; }
            set { m_HeadTitleSolid = value; RaisePropertyChanged("HeadTitleSolid"); }
        }

        private string m_StoreNameSolid = "0";

        /// <summary>
        /// 门店名称粗体
        /// </summary>
        public string StoreNameSolid
        {
            get { return m_StoreNameSolid; }
            set { m_StoreNameSolid = value; RaisePropertyChanged("StoreNameSolid"); }
        }

        /// <summary>
        /// Head and end line bold flags come in numbered triples, each in its own field rather than
        /// a collection, so adding a fourth line means adding a field, a property and its name
        /// literal.
        /// </summary>
        private string m_HeadLine1Solid = "0";

        /// <summary>
        /// 头行1粗体
        /// </summary>
        public string HeadLine1Solid
        {
            get { return m_HeadLine1Solid; }
            set { m_HeadLine1Solid = value; RaisePropertyChanged("HeadLine1Solid"); }
        }

        private string m_HeadLine2Solid = "0";

        /// <summary>
        /// 头行2粗体
        /// </summary>
        public string HeadLine2Solid
        {
            get { return m_HeadLine2Solid; }
            set { m_HeadLine2Solid = value; RaisePropertyChanged("HeadLine2Solid"); }
        }

        private string m_HeadLine3Solid = "0";

        /// <summary>
        /// 头行3粗体
        /// </summary>
        public string HeadLine3Solid
        {
            get { return m_HeadLine3Solid; }
            set { m_HeadLine3Solid = value; RaisePropertyChanged("HeadLine3Solid"); }
        }

        /// <summary>
        /// End line flags mirror the head line flags: three separate properties, each defaulting to
        /// "0".
        /// </summary>
        private string m_EndLine1Solid = "0";

        /// <summary>
        /// 尾行1粗体
        /// </summary>
        public string EndLine1Solid
        {
            get { return m_EndLine1Solid; }
            set { m_EndLine1Solid = value; RaisePropertyChanged("EndLine1Solid"); }
        }

        private string m_EndLine2Solid = "0";

        /// <summary>
        /// 尾行2粗体
        /// </summary>
        public string EndLine2Solid
        {
            get { return m_EndLine2Solid; }
            set { m_EndLine2Solid = value; RaisePropertyChanged("EndLine2Solid"); }
        }

        private string m_EndLine3Solid = "0";

        /// <summary>
        /// 尾行3粗体
        /// </summary>
        public string EndLine3Solid
        {
            get { return m_EndLine3Solid; }
            set { m_EndLine3Solid = value; RaisePropertyChanged("EndLine3Solid"); }
        }

        /// <summary>
        /// Logo paths default to empty strings rather than null; the setter does not check that a
        /// path exists or is well formed.
        /// </summary>
        private string m_HeadLogoUrl = "";

        /// <summary>
        /// 票据头LOGO全路径
        /// </summary>
        public string HeadLogoUrl
        {
            get { return m_HeadLogoUrl; }
            set { m_HeadLogoUrl = value; RaisePropertyChanged("HeadLogoUrl"); }
        }


        /// <summary>
        /// The tail logo path is stored exactly as given, with the same empty default as the head
        /// logo path.
        /// </summary>
        private string m_EndLogoUrl = "";

        /// <summary>
        /// 票据尾LOGO全路径
        /// </summary>
        public string EndLogoUrl
        {
            get { return m_EndLogoUrl; }
            set { m_EndLogoUrl = value; RaisePropertyChanged("EndLogoUrl"); }
        }

        /// <summary>
        /// The default "1" agrees with the default PrnPageWidthType of "1" and with the default 80
        /// model name. This agreement exists only in the initial values and is not kept up when
        /// PrnPageType changes.
        /// </summary>
        private string m_PrnPage80 = "1";

        /// <summary>
        /// 是否80MM打印机
        /// </summary>
        public string PrnPage80
        {
            get { return m_PrnPage80; }
            set { m_PrnPage80 = value; RaisePropertyChanged("PrnPage80"); }
        }
        
        /// <summary>
        /// Within this class, only the PrnPageType setter writes this property indirectly; it
        /// writes "0" for 58 and 76 models and "1" for all others. A direct assignment can set any
        /// text.
        /// </summary>
        private string m_PrnPageWidthType = "1";

        /// <summary>
        /// 打印机宽度 0 58 | 1 80
        /// </summary>
        public string PrnPageWidthType
        {
            get { return m_PrnPageWidthType; }
            set { m_PrnPageWidthType = value;RaisePropertyChanged("PrnPageWidthType"); }
        }
        
        /// <summary>
        /// Port type defaults to the text "驱动打印", and the following connection settings are stored
        /// independently; no setter checks that port, address or baud rate suit the chosen port
        /// type.
        /// </summary>
        private string m_PrnPortType = "驱动打印";

        /// <summary>
        /// 驱动方式
        /// </summary>
        public string PrnPortType
        {
            get { return m_PrnPortType; }
            set { m_PrnPortType = value;RaisePropertyChanged("PrnPortType"); }
        }


        /// <summary>
        /// The USB flag defaults to "0" and is not tied to PrnPortType by any code here.
        /// </summary>
        private string m_PrnDrvByUSB = "0";

        /// <summary>
        /// 通过USB驱动
        /// </summary>
        public string PrnDrvByUSB
        {
            get { return m_PrnDrvByUSB; }
            set { m_PrnDrvByUSB = value; RaisePropertyChanged("PrnDrvByUSB"); }
        }
              

        /// <summary>
        /// The port name shares the "NONE" default with PrnName.
        /// </summary>
        private string m_PrnPort = "NONE";

        /// <summary>
        /// 打印口
        /// </summary>
        public string PrnPort
        {
            get { return m_PrnPort; }
            set { m_PrnPort = value;RaisePropertyChanged("PrnPort"); }
        }

        /// <summary>
        /// The IP address is kept as raw text and is not parsed or checked for format here.
        /// </summary>
        private string m_PrnIPAddress = "127.0.0.1";

        /// <summary>
        /// 打印机IP地址
        /// </summary>
        public string PrnIPAddress
        {
            get { return m_PrnIPAddress; }
            set { m_PrnIPAddress = value;RaisePropertyChanged("PrnIPAddress"); }
        }
       
        /// <summary>
        /// The baud rate is text, defaulting to "9600"; a non-numeric value is stored as given.
        /// </summary>
        private string m_PrnBaud = "9600";

        /// <summary>
        /// 打印机波特率
        /// </summary>
        public string PrnBaud
        {
            get { return m_PrnBaud; }
            set { m_PrnBaud = value;RaisePropertyChanged("PrnBaud"); }
        }
             
        /// <summary>
        /// The cut command defaults to empty text and is stored verbatim. Its use after printing is
        /// governed by the separate JudgeCutPage flag, which defaults to "0".
        /// </summary>
        private string m_CutPageCmd = "";

        /// <summary>
        /// 切纸命令
        /// </summary>
        public string CutPageCmd
        {
            get { return m_CutPageCmd; }
            set { m_CutPageCmd = value;RaisePropertyChanged("CutPageCmd"); }
        }
          
        private string m_JudgeCutPage = "0";

        /// <summary>
        /// 打印后是否执行切纸命令
        /// </summary>
        public string JudgeCutPage
        {
            get { return m_JudgeCutPage; }
            set { m_JudgeCutPage = value;RaisePropertyChanged("JudgeCutPage"); }
        }
    
        /// <summary>
        /// The status command is stored as text with default "22" and is paired with
        /// JudgePrnStatus, which defaults to "1"; by default, then, the status-check flag is set
        /// while the cut flag is not.
        /// </summary>
        private string m_PrnStatusCmd = "22";

        /// <summary>
        /// 打印机状态检测指令
        /// </summary>
        public string PrnStatusCmd
        {
            get { return m_PrnStatusCmd; }
            set { m_PrnStatusCmd = value;RaisePropertyChanged("PrnStatusCmd"); }
        }

        private string m_JudgePrnStatus = "1";

        /// <summary>
        /// 打印前检测打印机状态
        /// </summary>
        public string JudgePrnStatus
        {
            get { return m_JudgePrnStatus; }
            set { m_JudgePrnStatus = value; RaisePropertyChanged("JudgePrnStatus"); }
        }

        /// <summary>
        /// Copy count and both feed line counts are strings defaulting to "1", "0" and "0"; nothing
        /// here rejects zero, negative or non-numeric text.
        /// </summary>
        private string m_PrnNums = "1";

        /// <summary>
        /// 打印份数
        /// </summary>
        public string PrnNums
        {
            get { return m_PrnNums; }
            set { m_PrnNums = value;RaisePropertyChanged("PrnNums"); }
        }

        /// <summary>
        /// The head and tail feed counts are separate properties with no link between them or to
        /// PrnNums.
        /// </summary>
        private string m_FeedingHeadLines = "0";

        /// <summary>
        /// 票头走纸空行数
        /// </summary>
        public string FeedingHeadLines
        {
            get { return m_FeedingHeadLines; }
            set { m_FeedingHeadLines = value;RaisePropertyChanged("FeedingHeadLines"); }
        }

        private string m_FeedingEndLines = "0";

        /// <summary>
        /// 票尾走纸空行数
        /// </summary>
        public string FeedingEndLines
        {
            get { return m_FeedingEndLines; }
            set { m_FeedingEndLines = value; RaisePropertyChanged("FeedingEndLines"); }
        }

        /// <summary>
        /// The report module name defaults to "NONE", while the table module name defaults to a
        /// descriptive label; both are free text.
        /// </summary>
        private string m_PrnRepModelName = "NONE";

        /// <summary>
        /// 单据打印模块名称
        /// </summary>
        public string PrnRepModelName
        {
            get { return m_PrnRepModelName; }
            set { m_PrnRepModelName = value; RaisePropertyChanged("PrnRepModelName"); }
        }

        private string m_PrnTabModelName = "品名-数量-金额";

        /// <summary>
        /// 表格打印模块名称,含表格标题内容
        /// </summary>
        public string PrnTabModelName
        {
            get { return m_PrnTabModelName; }
            set { m_PrnTabModelName = value; RaisePropertyChanged("PrnTabModelName"); }
        }

        /// <summary>
        /// From here to the end every property is virtual. Ticket texts default to empty, and each
        /// has its own font number property.
        /// </summary>
        private string m_PMHTicketTitle = "";

        /// <summary>
        /// 票据标题
        /// </summary>
        public virtual string PMHTicketTitle
        {
            get { return m_PMHTicketTitle; }
            set { m_PMHTicketTitle = value; RaisePropertyChanged("PMHTicketTitle"); }
        }

        /// <summary>
        /// Font number properties for the title, store name and notes default to "15" and are
        /// stored as text, not parsed.
        /// </summary>
        private string m_TicketTitleFontNo = "15";

        /// <summary>
        /// 票据标题字体号
        /// </summary>
        public virtual string TicketTitleFontNo
        {
            get { return m_TicketTitleFontNo; }
            set { m_TicketTitleFontNo = value; RaisePropertyChanged("TicketTitleFontNo"); }
        }

        /// <summary>
        /// The store name text is separate from sid and StoreNameSolid; assigning it changes
        /// neither.
        /// </summary>
        private string m_PMHStoreName = "";

        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string PMHStoreName
        {
            get { return m_PMHStoreName; }
            set { m_PMHStoreName = value; RaisePropertyChanged("PMHStoreName"); }
        }

        private string m_StoreNameFontNo = "15";

        /// <summary>
        /// 门店名称字体号
        /// </summary>
        public virtual string StoreNameFontNo
        {
            get { return m_StoreNameFontNo; }
            set { m_StoreNameFontNo = value; RaisePropertyChanged("StoreNameFontNo"); }
        }

        /// <summary>
        /// The three head notes are separate fields, each paired with a font number property that
        /// follows it.
        /// </summary>
        private string m_PMHTicketHeadNote1 = "";

        /// <summary>
        /// 票据抬头1
        /// </summary>
        public virtual string PMHTicketHeadNote1
        {
            get { return m_PMHTicketHeadNote1; }
            set { m_PMHTicketHeadNote1 = value; RaisePropertyChanged("PMHTicketHeadNote1"); }
        }

        private string m_TicketHeadNote1FontNo = "15";

        /// <summary>
        /// 票据抬头1字体号
        /// </summary>
        public virtual string TicketHeadNote1FontNo
        {
            get { return m_TicketHeadNote1FontNo; }
            set { m_TicketHeadNote1FontNo = value; RaisePropertyChanged("TicketHeadNote1FontNo"); }
        }

        private string m_PMHTicketHeadNote2 = "";

        /// <summary>
        /// 票据抬头2
        /// </summary>
        public virtual string PMHTicketHeadNote2
        {
            get { return m_PMHTicketHeadNote2; }
            set { m_PMHTicketHeadNote2 = value; RaisePropertyChanged("PMHTicketHeadNote2"); }
        }

        private string m_TicketHeadNote2FontNo = "15";

        /// <summary>
        /// 票据抬头2字体号
        /// </summary>
        public virtual string TicketHeadNote2FontNo
        {
            get { return m_TicketHeadNote2FontNo; }
            set { m_TicketHeadNote2FontNo = value; RaisePropertyChanged("TicketHeadNote2FontNo"); }
        }

        private string m_PMHTicketHeadNote3 = "";

        /// <summary>
        /// 票据抬头3
        /// </summary>
        public virtual string PMHTicketHeadNote3
        {
            get { return m_PMHTicketHeadNote3; }
            set { m_PMHTicketHeadNote3 = value; RaisePropertyChanged("PMHTicketHeadNote3"); }
        }

        private string m_TicketHeadNote3FontNo = "15";

        /// <summary>
        /// 票据抬头3字体号
        /// </summary>
        public virtual string TicketHeadNote3FontNo
        {
            get { return m_TicketHeadNote3FontNo; }
            set { m_TicketHeadNote3FontNo = value; RaisePropertyChanged("TicketHeadNote3FontNo"); }
        }

        /// <summary>
        /// Bill, cashier and machine number properties default to "1" and are stored as text.
        /// </summary>
        private string m_PMHBillNo = "1";

        /// <summary>
        /// 小票号
        /// </summary>
        public virtual string PMHBillNo
        {
            get { return m_PMHBillNo; }
            set { m_PMHBillNo = value; RaisePropertyChanged("PMHBillNo"); }
        }

        private string m_PMHCashierNo = "1";

        /// <summary>
        /// 收银员
        /// </summary>
        public virtual string PMHCashierNo
        {
            get { return m_PMHCashierNo; }
            set { m_PMHCashierNo = value; RaisePropertyChanged("PMHCashierNo"); }
        }

        private string m_PMHMachineNo = "1";

        /// <summary>
        /// 收银机号
        /// </summary>
        public virtual string PMHMachineNo
        {
            get { return m_PMHMachineNo; }
            set { m_PMHMachineNo = value; RaisePropertyChanged("PMHMachineNo"); }
        }

        /// <summary>
        /// The default table header is one literal, with its four labels separated by runs of
        /// spaces. Nothing in this class rebuilds it when ProductNameWidth or the other column
        /// widths change, so the two can drift apart.
        /// </summary>
        private string m_PMHTabHeadTitle = "品名                  数量    单价    小计";

        /// <summary>
        /// 产品表头标题
        /// </summary>
        public virtual string PMHTabHeadTitle
        {
            get { return m_PMHTabHeadTitle; }
            set { m_PMHTabHeadTitle = value; RaisePropertyChanged("PMHTabHeadTitle"); }
        }

        /// <summary>
        /// The table header font number defaults to "12", unlike the "15" default of the title,
        /// store name and note font numbers.
        /// </summary>
        private string m_TabHeadTitleFontNo = "12";

        /// <summary>
        /// 产品表头标题字体号
        /// </summary>
        public virtual string TabHeadTitleFontNo
        {
            get { return m_TabHeadTitleFontNo; }
            set { m_TabHeadTitleFontNo = value; RaisePropertyChanged("TabHeadTitleFontNo"); }
        }

        /// <summary>
        /// The separator defaults to six hyphens, the same default as PMEEndLine; neither is sized
        /// from PrnWordWidth.
        /// </summary>
        private string m_PMHHeadLine = "------";

        /// <summary>
        /// 产品表头标题行间隔线
        /// </summary>
        public virtual string PMHHeadLine
        {
            get { return m_PMHHeadLine; }
            set { m_PMHHeadLine = value; RaisePropertyChanged("PMHHeadLine"); }
        }

        /// <summary>
        /// Line-item columns have up to four settings: an on/off flag named PMM..., a column width,
        /// a sort number and a multi-line flag. The serial number column has only a flag and a sort
        /// number.
        /// </summary>
        private string m_PMMXuHao = "1";

        /// <summary>
        /// 单品项序号
        /// </summary>
        public virtual string PMMXuHao
        {
            get { return m_PMMXuHao; }
            set { m_PMMXuHao = value; RaisePropertyChanged("PMMXuHao"); }
        }

        /// <summary>
        /// Default sort numbers run 1 for serial, 2 name, 3 quantity, 4 unit, 5 price, 6 original
        /// price, 7 amount and 8 barcode, then 10 and 11 for the special flag and the combined
        /// quantity-price item. AddAlignItemSortNo also defaults to 8, and no default uses 9.
        /// </summary>
        private string m_XuHaoSortNo = "1";

        /// <summary>
        /// 序号的排列顺序
        /// </summary>
        public virtual string XuHaoSortNo
        {
            get { return m_XuHaoSortNo; }
            set { m_XuHaoSortNo = value; RaisePropertyChanged("XuHaoSortNo"); }
        }

        private string m_PMMProductName = "1";

        /// <summary>
        /// 单品项产品名称
        /// </summary>
        public virtual string PMMProductName
        {
            get { return m_PMMProductName; }
            set { m_PMMProductName = value; RaisePropertyChanged("PMMProductName"); }
        }

        /// <summary>
        /// The product name multi-line flag defaults to "0"; among the per-column multi-line flags,
        /// only ProductAmountLine defaults to "1".
        /// </summary>
        private string m_ProductNameLine = "0";

        /// <summary>
        /// 单品名称是否排列成多行
        /// </summary>
        public virtual string ProductNameLine
        {
            get { return m_ProductNameLine; }
            set { m_ProductNameLine = value; RaisePropertyChanged("ProductNameLine"); }
        }

        /// <summary>
        /// With defaults, the enabled columns that have a width are name 15, quantity 8, price 8
        /// and amount 8, totalling 39 characters against the default PrnWordWidth of 42. A 58 model
        /// lowers PrnWordWidth to 32 through the PrnPageType setter, but no column width here
        /// changes with it.
        /// </summary>
        private string m_ProductNameWidth = "15";

        /// <summary>
        /// 产品名称列宽
        /// </summary>
        public virtual string ProductNameWidth
        {
            get { return m_ProductNameWidth; }
            set { m_ProductNameWidth = value; RaisePropertyChanged("ProductNameWidth"); }
        }

        private string m_ProductNameSortNo = "2";

        /// <summary>
        /// 产品名称排列顺序
        /// </summary>
        public virtual string ProductNameSortNo
        {
            get { return m_ProductNameSortNo; }
            set { m_ProductNameSortNo = value; RaisePropertyChanged("ProductNameSortNo"); }
        }

        /// <summary>
        /// The quantity column is on by default, with width "8" and sort position "3".
        /// </summary>
        private string m_PMMProductNums = "1";

        /// <summary>
        /// 单品项数量
        /// </summary>
        public virtual string PMMProductNums
        {
            get { return m_PMMProductNums; }
            set { m_PMMProductNums = value; RaisePropertyChanged("PMMProductNums"); }
        }

        private string m_ProductNumsWidth = "8";

        /// <summary>
        /// 产品数量列宽
        /// </summary>
        public virtual string ProductNumsWidth
        {
            get { return m_ProductNumsWidth; }
            set { m_ProductNumsWidth = value; RaisePropertyChanged("ProductNumsWidth"); }
        }

        private string m_ProductNumsSortNo = "3";

        /// <summary>
        /// 产品数量排列顺序
        /// </summary>
        public virtual string ProductNumsSortNo
        {
            get { return m_ProductNumsSortNo; }
            set { m_ProductNumsSortNo = value; RaisePropertyChanged("ProductNumsSortNo"); }
        }

        private string m_ProductNumsLine = "0";

        /// <summary>
        /// 产品数量是否排列成多行
        /// </summary>
        public virtual string ProductNumsLine
        {
            get { return m_ProductNumsLine; }
            set { m_ProductNumsLine = value; RaisePropertyChanged("ProductNumsLine"); }
        }

        /// <summary>
        /// The unit column is off by default; its width default of "2" is the narrowest of the
        /// column widths.
        /// </summary>
        private string m_PMMProductUnit = "0";

        /// <summary>
        /// 单品项单位
        /// </summary>
        public virtual string PMMProductUnit
        {
            get { return m_PMMProductUnit; }
            set { m_PMMProductUnit = value; RaisePropertyChanged("PMMProductUnit"); }
        }

        private string m_ProductUnitWidth = "2";

        /// <summary>
        /// 产品单位列宽
        /// </summary>
        public virtual string ProductUnitWidth
        {
            get { return m_ProductUnitWidth; }
            set { m_ProductUnitWidth = value; RaisePropertyChanged("ProductUnitWidth"); }
        }

        private string m_ProductUnitSortNo = "4";

        /// <summary>
        /// 产品单位排列顺序
        /// </summary>
        public virtual string ProductUnitSortNo
        {
            get { return m_ProductUnitSortNo; }
            set { m_ProductUnitSortNo = value; RaisePropertyChanged("ProductUnitSortNo"); }
        }

        private string m_ProductUnitLine = "0";

        /// <summary>
        /// 产品单位是否排列成多行
        /// </summary>
        public virtual string ProductUnitLine
        {
            get { return m_ProductUnitLine; }
            set { m_ProductUnitLine = value; RaisePropertyChanged("ProductUnitLine"); }
        }

        /// <summary>
        /// The price column is on by default, with the same width default of "8" as the quantity
        /// and amount columns.
        /// </summary>
        private string m_PMMProductPrice = "1";

        /// <summary>
        /// 单品项售价
        /// </summary>
        public virtual string PMMProductPrice
        {
            get { return m_PMMProductPrice; }
            set { m_PMMProductPrice = value; RaisePropertyChanged("PMMProductPrice"); }
        }

        private string m_ProductPriceWidth = "8";

        /// <summary>
        /// 产品售价列宽
        /// </summary>
        public virtual string ProductPriceWidth
        {
            get { return m_ProductPriceWidth; }
            set { m_ProductPriceWidth = value; RaisePropertyChanged("ProductPriceWidth"); }
        }

        private string m_ProductPriceSortNo = "5";

        /// <summary>
        /// 产品售价排列顺序
        /// </summary>
        public virtual string ProductPriceSortNo
        {
            get { return m_ProductPriceSortNo; }
            set { m_ProductPriceSortNo = value; RaisePropertyChanged("ProductPriceSortNo"); }
        }

        private string m_ProductPriceLine = "0";

        /// <summary>
        /// 产品售价是否排列成多行
        /// </summary>
        public virtual string ProductPriceLine
        {
            get { return m_ProductPriceLine; }
            set { m_ProductPriceLine = value; RaisePropertyChanged("ProductPriceLine"); }
        }

        /// <summary>
        /// The original price column is off by default, with a width default of "4" and sort
        /// position "6".
        /// </summary>
        private string m_PMMProductOrgPrice = "0";

        /// <summary>
        /// 单品项原价
        /// </summary>
        public virtual string PMMProductOrgPrice
        {
            get { return m_PMMProductOrgPrice; }
            set { m_PMMProductOrgPrice = value; RaisePropertyChanged("PMMProductOrgPrice"); }
        }

        private string m_ProductOrgPriceWidth = "4";

        /// <summary>
        /// 产品原价列宽
        /// </summary>
        public virtual string ProductOrgPriceWidth
        {
            get { return m_ProductOrgPriceWidth; }
            set { m_ProductOrgPriceWidth = value; RaisePropertyChanged("ProductOrgPriceWidth"); }
        }

        private string m_ProductOrgPriceSortNo = "6";

        /// <summary>
        /// 产品原价排列顺序
        /// </summary>
        public virtual string ProductOrgPriceSortNo
        {
            get { return m_ProductOrgPriceSortNo; }
            set { m_ProductOrgPriceSortNo = value; RaisePropertyChanged("ProductOrgPriceSortNo"); }
        }

        private string m_ProductOrgPriceLine = "0";

        /// <summary>
        /// 产品原价是否排列成多行
        /// </summary>
        public virtual string ProductOrgPriceLine
        {
            get { return m_ProductOrgPriceLine; }
            set { m_ProductOrgPriceLine = value; RaisePropertyChanged("ProductOrgPriceLine"); }
        }

        /// <summary>
        /// The special-flag item has only an on/off flag and a sort position, with no width or
        /// multi-line setting; it is off by default.
        /// </summary>
        private string m_PMMProductSpecFlag = "0";

        /// <summary>
        /// 单品项特殊标记
        /// </summary>
        public virtual string PMMProductSpecFlag
        {
            get { return m_PMMProductSpecFlag; }
            set { m_PMMProductSpecFlag = value; RaisePropertyChanged("PMMProductSpecFlag"); }
        }

        private string m_ProductSpecFlagSortNo = "10";

        /// <summary>
        /// 产品特殊标记排列顺序
        /// </summary>
        public virtual string ProductSpecFlagSortNo
        {
            get { return m_ProductSpecFlagSortNo; }
            set { m_ProductSpecFlagSortNo = value; RaisePropertyChanged("ProductSpecFlagSortNo"); }
        }

        /// <summary>
        /// The combined quantity-price item is off by default, and its sort position "11" is the
        /// highest default sort number.
        /// </summary>
        private string m_PMMProductNumsAndPrice = "0";

        /// <summary>
        /// 单品项数量图标价格
        /// </summary>
        public virtual string PMMProductNumsAndPrice
        {
            get { return m_PMMProductNumsAndPrice; }
            set { m_PMMProductNumsAndPrice = value; RaisePropertyChanged("PMMProductNumsAndPrice"); }
        }

        private string m_ProductNumsAndPriceSortNo = "11";

        /// <summary>
        /// 产品数量图标价格排列顺序
        /// </summary>
        public virtual string ProductNumsAndPriceSortNo
        {
            get { return m_ProductNumsAndPriceSortNo; }
            set { m_ProductNumsAndPriceSortNo = value; RaisePropertyChanged("ProductNumsAndPriceSortNo"); }
        }

         

        /// <summary>
        /// Ticket-number barcode printing defaults to "0" and word wrap to "1"; these two sit among
        /// the column groups but carry no width or sort number.
        /// </summary>
        private string m_PrnBillNoBarCode = "0";

        /// <summary>
        /// 票号是否打印条码
        /// </summary>
        public virtual string PrnBillNoBarCode
        {
            get { return m_PrnBillNoBarCode; }
            set { m_PrnBillNoBarCode = value; RaisePropertyChanged("PrnBillNoBarCode"); }
        }

        private string m_PrnWordWrap = "1";

        /// <summary>
        /// 打印字符换行
        /// </summary>
        public virtual string PrnWordWrap
        {
            get { return m_PrnWordWrap; }
            set { m_PrnWordWrap = value; RaisePropertyChanged("PrnWordWrap"); }
        }

        /// <summary>
        /// The amount column is on by default, with sort position "7", and is the only column whose
        /// multi-line flag starts at "1".
        /// </summary>
        private string m_PMMProductAmount = "1";

        /// <summary>
        /// 单品项金额
        /// </summary>
        public virtual string PMMProductAmount
        {
            get { return m_PMMProductAmount; }
            set { m_PMMProductAmount = value; RaisePropertyChanged("PMMProductAmount"); }
        }

        private string m_ProductAmountWidth = "8";

        /// <summary>
        /// 产品金额列宽
        /// </summary>
        public virtual string ProductAmountWidth
        {
            get { return m_ProductAmountWidth; }
            set { m_ProductAmountWidth = value; RaisePropertyChanged("ProductAmountWidth"); }
        }

        private string m_ProductAmountSortNo = "7";

        /// <summary>
        /// 产品金额排列顺序
        /// </summary>
        public virtual string ProductAmountSortNo
        {
            get { return m_ProductAmountSortNo; }
            set { m_ProductAmountSortNo = value; RaisePropertyChanged("ProductAmountSortNo"); }
        }

        private string m_ProductAmountLine = "1";

        /// <summary>
        /// 产品金额是否排列成多行
        /// </summary>
        public virtual string ProductAmountLine
        {
            get { return m_ProductAmountLine; }
            set { m_ProductAmountLine = value; RaisePropertyChanged("ProductAmountLine"); }
        }

        /// <summary>
        /// The barcode column is off by default with width "6", the same width default as the fixed
        /// alignment item below.
        /// </summary>
        private string m_PMMProductBarCode = "0";

        /// <summary>
        /// 单品项条码
        /// </summary>
        public virtual string PMMProductBarCode
        {
            get { return m_PMMProductBarCode; }
            set { m_PMMProductBarCode = value; RaisePropertyChanged("PMMProductBarCode"); }
        }

        private string m_ProductBarCodeWidth = "6";

        /// <summary>
        /// 产品条码列宽
        /// </summary>
        public virtual string ProductBarCodeWidth
        {
            get { return m_ProductBarCodeWidth; }
            set { m_ProductBarCodeWidth = value; RaisePropertyChanged("ProductBarCodeWidth"); }
        }

        private string m_ProductBarCodeSortNo = "8";

        /// <summary>
        /// 产品条码排列顺序
        /// </summary>
        public virtual string ProductBarCodeSortNo
        {
            get { return m_ProductBarCodeSortNo; }
            set { m_ProductBarCodeSortNo = value; RaisePropertyChanged("ProductBarCodeSortNo"); }
        }

        private string m_ProductBarCodeLine = "0";

        /// <summary>
        /// 产品条码是否排列成多行
        /// </summary>
        public virtual string ProductBarCodeLine
        {
            get { return m_ProductBarCodeLine; }
            set { m_ProductBarCodeLine = value; RaisePropertyChanged("ProductBarCodeLine"); }
        }

        /// <summary>
        /// The fixed alignment item is off by default; its width "6" and sort position "8" match
        /// the barcode column's defaults.
        /// </summary>
        private string m_PMMAddAlignItem = "0";

        /// <summary>
        /// 单品固定附加对齐项
        /// </summary>
        public virtual string PMMAddAlignItem
        {
            get { return m_PMMAddAlignItem; }
            set { m_PMMAddAlignItem = value; RaisePropertyChanged("PMMAddAlignItem"); }
        }

        private string m_AddAlignItemWidth = "6";

        /// <summary>
        /// 附加对齐项列宽
        /// </summary>
        public virtual string AddAlignItemWidth
        {
            get { return m_AddAlignItemWidth; }
            set { m_AddAlignItemWidth = value; RaisePropertyChanged("AddAlignItemWidth"); }
        }

        private string m_AddAlignItemSortNo = "8";

        /// <summary>
        /// 附加对齐项排列顺序
        /// </summary>
        public virtual string AddAlignItemSortNo
        {
            get { return m_AddAlignItemSortNo; }
            set { m_AddAlignItemSortNo = value; RaisePropertyChanged("AddAlignItemSortNo"); }
        }

        private string m_AddAlignItemLine = "0";

        /// <summary>
        /// 附加对齐项是否排列成多行
        /// </summary>
        public virtual string AddAlignItemLine
        {
            get { return m_AddAlignItemLine; }
            set { m_AddAlignItemLine = value; RaisePropertyChanged("AddAlignItemLine"); }
        }

        /// <summary>
        /// The closing separator is followed by the summary properties, each a text flag with a "0"
        /// or "1" default.
        /// </summary>
        private string m_PMEEndLine = "------";

        /// <summary>
        /// 产品尾行结算线
        /// </summary>
        public virtual string PMEEndLine
        {
            get { return m_PMEEndLine; }
            set { m_PMEEndLine = value; RaisePropertyChanged("PMEEndLine"); }
        }

        /// <summary>
        /// The sales assistant, totals, payment and time flags default to "1", while every member
        /// item from PMEVipCardNo to PMEVipItemTimes defaults to "0".
        /// </summary>
        private string m_PMETradeAssistant = "1";

        /// <summary>
        /// 总结-销售员
        /// </summary>
        public virtual string PMETradeAssistant
        {
            get { return m_PMETradeAssistant; }
            set { m_PMETradeAssistant = value; RaisePropertyChanged("PMETradeAssistant"); }
        }

        /// <summary>
        /// Each member summary flag has its own field and property; there is no single master
        /// switch that turns all of them on or off.
        /// </summary>
        private string m_PMEVipCardNo = "0";

        /// <summary>
        /// 总结会员卡号
        /// </summary>
        public virtual string PMEVipCardNo
        {
            get { return m_PMEVipCardNo; }
            set { m_PMEVipCardNo = value; RaisePropertyChanged("PMEVipCardNo"); }
        }

        private string m_PMEVipName = "0";

        /// <summary>
        /// 总结会员姓名
        /// </summary>
        public virtual string PMEVipName
        {
            get { return m_PMEVipName; }
            set { m_PMEVipName = value; RaisePropertyChanged("PMEVipName"); }
        }

        private string m_PMEVipTel = "0";

        /// <summary>
        /// 总结会员卡联系电话
        /// </summary>
        public virtual string PMEVipTel
        {
            get { return m_PMEVipTel; }
            set { m_PMEVipTel = value; RaisePropertyChanged("PMEVipTel"); }
        }

        /// <summary>
        /// The properties PMEVipCardYe, PMEVipBCJiFen and PMEVipLJJiFen keep their names as given;
        /// each is a text flag defaulting to "0".
        /// </summary>
        private string m_PMEVipCardYe = "0";

        /// <summary>
        /// 总结会员卡本次余额
        /// </summary>
        public virtual string PMEVipCardYe
        {
            get { return m_PMEVipCardYe; }
            set { m_PMEVipCardYe = value; RaisePropertyChanged("PMEVipCardYe"); }
        }

        private string m_PMEVipBCJiFen = "0";

        /// <summary>
        /// 总结会员卡本次积分
        /// </summary>
        public virtual string PMEVipBCJiFen
        {
            get { return m_PMEVipBCJiFen; }
            set { m_PMEVipBCJiFen = value; RaisePropertyChanged("PMEVipBCJiFen"); }
        }

        private string m_PMEVipLJJiFen = "0";

        /// <summary>
        /// 总结会员卡累计积分
        /// </summary>
        public virtual string PMEVipLJJiFen
        {
            get { return m_PMEVipLJJiFen; }
            set { m_PMEVipLJJiFen = value; RaisePropertyChanged("PMEVipLJJiFen"); }
        }

        private string m_PMEVipSaleTotal = "0";

        /// <summary>
        /// 总结会员卡累计消费
        /// </summary>
        public virtual string PMEVipSaleTotal
        {
            get { return m_PMEVipSaleTotal; }
            set { m_PMEVipSaleTotal = value; RaisePropertyChanged("PMEVipSaleTotal"); }
        }

        private string m_PMEVipChange = "0";

        /// <summary>
        /// 总结会员卡积分兑换信息
        /// </summary>
        public virtual string PMEVipChange
        {
            get { return m_PMEVipChange; }
            set { m_PMEVipChange = value; RaisePropertyChanged("PMEVipChange"); }
        }

        private string m_PMEVipAddress = "0";

        /// <summary>
        /// 总结会员地址
        /// </summary>
        public virtual string PMEVipAddress
        {
            get { return m_PMEVipAddress; }
            set { m_PMEVipAddress = value; RaisePropertyChanged("PMEVipAddress"); }
        }

        /// <summary>
        /// PMEVipItemTimes is the last of the member flags defaulting to "0".
        /// </summary>
        private string m_PMEVipItemTimes = "0";

        /// <summary>
        /// 总结会员卡本次购物累计次数
        /// </summary>
        public virtual string PMEVipItemTimes
        {
            get { return m_PMEVipItemTimes; }
            set { m_PMEVipItemTimes = value; RaisePropertyChanged("PMEVipItemTimes"); }
        }

        /// <summary>
        /// The totals section's count, package count, sale amount, original amount and PMETotalYh
        /// all default to "1".
        /// </summary>
        private string m_PMETotalNums = "1";

        /// <summary>
        /// 总结合计数量
        /// </summary>
        public virtual string PMETotalNums
        {
            get { return m_PMETotalNums; }
            set { m_PMETotalNums = value; RaisePropertyChanged("PMETotalNums"); }
        }

        private string m_PMETotalPackageNums = "1";

        /// <summary>
        /// 包符数量
        /// </summary>
        public virtual string PMETotalPackageNums
        {
            get { return m_PMETotalPackageNums; }
            set { m_PMETotalPackageNums = value; RaisePropertyChanged("PMETotalPackageNums"); }
        }

        private string m_PMETotalAmount = "1";

        /// <summary>
        /// 总结合计售价金额
        /// </summary>
        public virtual string PMETotalAmount
        {
            get { return m_PMETotalAmount; }
            set { m_PMETotalAmount = value; RaisePropertyChanged("PMETotalAmount"); }
        }

        private string m_PMEProductOrgAmount = "1";

        /// <summary>
        /// 总结合计原价金额
        /// </summary>
        public virtual string PMEProductOrgAmount
        {
            get { return m_PMEProductOrgAmount; }
            set { m_PMEProductOrgAmount = value; RaisePropertyChanged("PMEProductOrgAmount"); }
        }

        private string m_PMETotalYh = "1";

        /// <summary>
        /// 总结优惠合计
        /// </summary>
        public virtual string PMETotalYh
        {
            get { return m_PMETotalYh; }
            set { m_PMETotalYh = value; RaisePropertyChanged("PMETotalYh"); }
        }

        private string m_PMEPayTypeInfo = "1";

        /// <summary>
        /// 总结支付方式
        /// </summary>
        public virtual string PMEPayTypeInfo
        {
            get { return m_PMEPayTypeInfo; }
            set { m_PMEPayTypeInfo = value; RaisePropertyChanged("PMEPayTypeInfo"); }
        }

        /// <summary>
        /// Unlike the PMEVip flags above, which default to "0", PMEVipPayInfo defaults to "1"; a
        /// setting whose name starts with PMEVip is not off by default for that reason alone.
        /// </summary>
        private string m_PMEVipPayInfo = "1";

        /// <summary>
        /// 总结会员卡支付
        /// </summary>
        public virtual string PMEVipPayInfo
        {
            get { return m_PMEVipPayInfo; }
            set { m_PMEVipPayInfo = value; RaisePropertyChanged("PMEVipPayInfo"); }
        }

        /// <summary>
        /// The due, received and change amount flags each default to "1" and are independent;
        /// switching one off leaves the others as they are.
        /// </summary>
        private string m_PMEMustPay = "1";

        /// <summary>
        /// 总结应收金额
        /// </summary>
        public virtual string PMEMustPay
        {
            get { return m_PMEMustPay; }
            set { m_PMEMustPay = value; RaisePropertyChanged("PMEMustPay"); }
        }

        private string m_PMERealPay = "1";

        /// <summary>
        /// 总结实收金额
        /// </summary>
        public virtual string PMERealPay
        {
            get { return m_PMERealPay; }
            set { m_PMERealPay = value; RaisePropertyChanged("PMERealPay"); }
        }

        private string m_PMERetPay = "1";

        /// <summary>
        /// 总结找回金额
        /// </summary>
        public virtual string PMERetPay
        {
            get { return m_PMERetPay; }
            set { m_PMERetPay = value; RaisePropertyChanged("PMERetPay"); }
        }

        /// <summary>
        /// PMEWxTrade keeps its name as given and defaults to "1" like the payment flags around it.
        /// </summary>
        private string m_PMEWxTrade = "1";

        /// <summary>
        /// 总结小票流水号
        /// </summary>
        public virtual string PMEWxTrade
        {
            get { return m_PMEWxTrade; }
            set { m_PMEWxTrade = value; RaisePropertyChanged("PMEWxTrade"); }
        }

        private string m_PMEBillMemo = "1";

        /// <summary>
        /// 总结小票备注
        /// </summary>
        public virtual string PMEBillMemo
        {
            get { return m_PMEBillMemo; }
            set { m_PMEBillMemo = value; RaisePropertyChanged("PMEBillMemo"); }
        }

        /// <summary>
        /// The print time flag defaults to "1" and, like the other summary flags, is stored without
        /// parsing.
        /// </summary>
        private string m_PMESettleTime = "1";

        /// <summary>
        /// 总结打印日期时间
        /// </summary>
        public virtual string PMESettleTime
        {
            get { return m_PMESettleTime; }
            set { m_PMESettleTime = value; RaisePropertyChanged("PMESettleTime"); }
        }

        /// <summary>
        /// The end notes mirror the head notes: three texts defaulting to empty, each followed by
        /// its own font number property.
        /// </summary>
        private string m_PMETicketEndNote1 = "";

        /// <summary>
        /// 总结票据备注1
        /// </summary>
        public virtual string PMETicketEndNote1
        {
            get { return m_PMETicketEndNote1; }
            set { m_PMETicketEndNote1 = value; RaisePropertyChanged("PMETicketEndNote1"); }
        }

        private string m_TicketEndNote1FontNo = "15";

        /// <summary>
        /// 票据备注1字体号
        /// </summary>
        public virtual string TicketEndNote1FontNo
        {
            get { return m_TicketEndNote1FontNo; }
            set { m_TicketEndNote1FontNo = value; RaisePropertyChanged("TicketEndNote1FontNo"); }
        }

        private string m_PMETicketEndNote2 = "";

        /// <summary>
        /// 总结票据备注2
        /// </summary>
        public virtual string PMETicketEndNote2
        {
            get { return m_PMETicketEndNote2; }
            set { m_PMETicketEndNote2 = value; RaisePropertyChanged("PMETicketEndNote2"); }
        }

        private string m_TicketEndNote2FontNo = "15";

        /// <summary>
        /// 票据备注2字体号
        /// </summary>
        public virtual string TicketEndNote2FontNo
        {
            get { return m_TicketEndNote2FontNo; }
            set { m_TicketEndNote2FontNo = value; RaisePropertyChanged("TicketEndNote2FontNo"); }
        }

        private string m_PMETicketEndNote3 = "";

        /// <summary>
        /// 总结票据备注3
        /// </summary>
        public virtual string PMETicketEndNote3
        {
            get { return m_PMETicketEndNote3; }
            set { m_PMETicketEndNote3 = value; RaisePropertyChanged("PMETicketEndNote3"); }
        }

        /// <summary>
        /// TicketEndNote3FontNo is the last property. Any new setting needs its own backing field,
        /// a property, and a RaisePropertyChanged call whose literal matches the property name.
        /// </summary>
        private string m_TicketEndNote3FontNo = "15";

        /// <summary>
        /// 票据备注3字体号
        /// </summary>
        public virtual string TicketEndNote3FontNo
        {
            get { return m_TicketEndNote3FontNo; }
            set { m_TicketEndNote3FontNo = value; RaisePropertyChanged("TicketEndNote3FontNo"); }
        }

        #endregion
    }
}
