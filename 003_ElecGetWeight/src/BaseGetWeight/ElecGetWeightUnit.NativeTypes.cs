/*
 * Declares the native record layouts and callback signatures used to exchange product and device
 * data with scale SDKs, along with static state shared by every instance of the scale unit.
 * Because these fields are static, there is one serial port, one selected scale name, one
 * parameter object and one set of product and category lists per process, not per object. ElecZero
 * reads the configured scale name from the shared parameters, then writes a model-specific command
 * to the shared port or hands off to a helper. The other methods store and list scale devices
 * through the database helper, and pass a network scale list to an external sync program through
 * an XML file.
 */
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.DeviceModels;
using Models.SystemModels;
using SeviceLayer.DbService;
using SeviceLayer;
using SeviceLayer.ObjectToStrMapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Xml;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        /// <summary>建宇秤 PLU 数据结构</summary>
        public struct PLU
        {
            public string Name;        //商品名称 长度：24
            public long Lfcode;       //商品IFCode 范围：0~9999999 长度：4
            public string Code;        //商品条码
            public long BarCode;      //条码 范围：0~9999999 长度：4
            public long UnitPrice;     //单价 范围：0~9999999 长度：4
            public long WeightUnit;    //单位（0:kg,1:g,2:lb,3:个,4:袋,5: 盒,6:扎，7:瓶，保留:32)长度：4
            public int Deptment;      //部门 范围：0~99 长度：4
            public double Tare;        //皮重 范围：0~99.99 长度：4
            public int ShlefTime;     //保质期 范围：250 长度：2
            public int PackageType;  //皮重类型
            public double PackageWeight; //皮重重量 范围：0~99.99 长度：4
            public int Tolerance; //误差 范围：0~99.99 长度：4

            /// <summary>
            /// Message1, Reserved, Message2, Reserved2 and Multilabel are arrays with no MarshalAs
            /// size, so this declaration does not fix their lengths; callers must give them the
            /// byte counts noted in the trailing comments.
            /// </summary>
            public byte[] Message1; /*长度12*/
            public byte[] Reserved; //保留  长度16
            public int Reserved1;
            public byte[] Message2; /*长度6*/
            public byte[] Reserved2;//保留 长度 30
            public byte[] Multilabel;    //范围：0~99   长度：2
            public int Rebate;                 //折扣：范围0~99   长度：4
            public int Account;
        }

        /// <summary>
        /// Bundles four PLU records in the fixed order Data1 to Data4, so four products can be
        /// handled as one value.
        /// </summary>
        private struct PLUCluster
        {
            public PLU Data1;
            public PLU Data2;
            public PLU Data3;
            public PLU Data4;
        }

        /// <summary>
        /// Pack = 1 removes all padding, so each field starts right after the previous one and the
        /// native byte offsets follow the declared order and types exactly; reordering or retyping
        /// any field shifts every later offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]//1个字节对齐
        public struct PLU_RLS1000
        {
            public string Name;        //商品名称 
            public int LFcode;        //商品IFCode 
            public string Code;        //商品条码
            public int BarCode;        //条码 
            public int UnitPrice;      //单价 
            public int WeightUnit;     //单位
            public int Deptment;       //部门 
            public double Tare;        //皮重 
            public int ShlefTime;      //保质期 
            public int PackageType;    //皮重类型
            public double PackageWeight; //皮重重量 
            public int Tolerance;      //误差 

            public byte Message1;      //短标签的信息文件
            public byte Reserved;      //保留  
            public short Reserved1;
            public byte Message2;      //长标签的信息文件
            public byte Reserved2;     //保留 
            public byte Multilabel;    //设置多标签商品的附加标签数量
            public byte Rebate;        //折扣商品的折扣编号
            public int Account;
        }

        /// <summary>顶尖秤设备信息定义</summary>
        public struct TASSDKDeviceInfo
        {
            /// <summary>
            /// Structs are laid out sequentially by default, so these fields must keep this order
            /// and these types; any change moves the offsets the SDK reads and writes.
            /// </summary>
            public uint ProtocolType;
            public uint Addr;
            public uint Port;
            /// <summary>
            /// 秤名称，机器生成，用户不可修改
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] Name;

            /// <summary>
            /// 秤具体类型ID，电子秤机器生成，用户不可修改
            /// </summary>
            public uint ID;

            public uint Version;
            public byte Country;
            public byte DepartmentID;
            public byte KeyType;
            public ulong PrinterDot;
            public long PrnStartDate;
            public uint LabelPage;
            public uint PrinterNo;
            public ushort PLUStorage;
            public ushort HotKeyCount;
            public ushort NutritionStorage;
            public ushort DiscountStorage;
            public ushort Note1Storage;
            public ushort Note2Storage;
            public ushort Note3Storage;
            public ushort Note4Storage;

            /// <summary>
            /// Adjunct is inlined as 177 bytes after the fixed 16-byte Name, so give it an array of
            /// exactly that length before passing the struct to native code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 177)]
            public byte[] Adjunct;
        }

        /// <summary>壹佳一秤设备信息定义</summary>
        public struct TASSDKDeviceInfoYiJia
        {
            /// <summary>
            /// Plays the same role as TASSDKDeviceInfo for the other SDK, but Addr, Port and
            /// ProtocolType come in a different order and the tail differs, so the two structs are
            /// not interchangeable.
            /// </summary>
            public uint Addr;
            public uint Port;
            public uint ProtocolType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] DeviceNo;

            public uint Version;
            public byte LanguageID;
            public byte KeyID;
            public ushort PLUStorage;
            public ushort Note1Storage;
            public ushort Note2Storage;
            public ushort Note3Storage;
            public ushort Note4Storage;
            public byte BoardType;

            /// <summary>
            /// PrintEnableDate is seven inline bytes and Reserve is 192; both arrays need those
            /// exact lengths before the struct goes to native code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] PrintEnableDate;
            public double PrinterKm;
            public uint PrinterPaperCount;//打印机卷筒纸里包含的标签数量
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 192)]
            public byte[] Reserve;
        }

        /// <summary>
        /// These are the Win32 special handles that SetWindowPos accepts to place a window above
        /// all others or to take it out of the topmost group.
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        /// <summary>
        /// 下载与进度
        /// </summary>
        public delegate void OnCallBack(string sResult, int sResultLength);

        //结果回调
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TASSDKOnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData);

        //结果回调
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TASSDKOnProgressEventYiJia(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData);

        public static string sAclasSDK_Info = "";
        public static string sIpAddr = "";

        /// <summary>
        /// The lists are static and observable, so every instance shares them and any bound view is
        /// notified of additions and removals.
        /// </summary>
        public static ObservableCollection<t_bi_product_Model> DownProductsList = new ObservableCollection<t_bi_product_Model>();
        public static ObservableCollection<t_bi_product_Model> ElecProductsList = new ObservableCollection<t_bi_product_Model>();
        public static ObservableCollection<t_bi_type_Model> Categories_DEST = new ObservableCollection<t_bi_type_Model>();
        /// <summary>
        /// Holds the selected scale model name, refreshed from SYSElecParam at the start of
        /// ElecZero; the switch there compares it by exact text.
        /// </summary>
        static string DIGSCAL_NAME = "";
        static bool boolElecDown = false;
        static bool boolCtrlComData = false;
        static bool ib_OpenPort = false;
        static bool ib_ClosePort = false;
        /// <summary>
        /// One serial port shared by all instances; ElecZero writes to it only while IsOpen is
        /// true.
        /// </summary>
        static SerialPort serialPort = null;
        public static DataTable dataTableReturn = new DataTable();
        static string oldvalues = "";
        static decimal last_weight = 0;
        private static WeightData ComWeightData = new WeightData();
        private static WeightData DllWeightData = new WeightData();
        /// <summary>
        /// Shared scale parameters; ElecZero reads ElecName and ElecPort from here, so these must
        /// be filled in before zeroing.
        /// </summary>
        private static ElectronicParam SYSElecParam = new ElectronicParam();
        private static decimal GlobalCurrWeight = 0;
        private static bool GlobalWeightSuccess = false;
        /// <summary>
        /// Sends a zero command to the configured scale. Nothing is sent when the port setting is
        /// "none" in any letter case; otherwise the model name selects a raw serial command, a
        /// helper call or no action, and a name not listed in the switch does nothing.
        /// </summary>
        public void ElecZero()
        {
            DIGSCAL_NAME = SYSElecParam.ElecName;
            string SendStr = "";
            char ctrlQ = '\n';
            char ctrl_Z1 = (char)0x3c;
            char ctrl_Z2 = (char)0x5a;
            char ctrl_Z3 = (char)0x4b;
            char ctrl_Z4 = (char)0x3e;
            char ctrl_Z5 = (char)0x09;
            char ctrlZ = (char)0xff;

            if (SYSElecParam.ElecPort.ToLower().Equals("none"))
            {
                return;
            }
            switch (DIGSCAL_NAME)
            {
                case "顶尖PBX":
                case "顶尖OS2X":
                        // Writes the five command bytes as one string, and only while the shared
                        // port is open; a closed port silently skips the command.
                        if (serialPort.IsOpen)
                        {
                            SendStr = new string(new char[] { ctrl_Z1, ctrl_Z2, ctrl_Z3, ctrl_Z4, ctrl_Z5 });
                            if (string.IsNullOrWhiteSpace(SendStr))
                            {
                                break;
                            }
                            serialPort.Write(SendStr);
                        }
                        break;
                case "衡顶PC秤":
                    if (serialPort.IsOpen)
                    {
                        // Two-character command: the 0xff character followed by a newline.
                        SendStr = new string(new char[] { ctrlZ, ctrlQ });
                        if (string.IsNullOrWhiteSpace(SendStr))
                        {
                            break;
                        }
                        serialPort.Write(SendStr);
                    }
                    break;
                // These models get no zero command from this method; their cases just reach break.
                case "大华ACS":
                case "大华ACS-30AB":
                case "迪宝G系列":
                case "友声ACS15A":
                case "建宇XK3190":
                case "凯士CAS":
                case "凯士PR":
                case "湘平ES-H":
                case "AMPT安普特":
                case "太航ACS-L-POS":
                case "耐克斯ADS-P":
                case "托利多DIVA":
                case "托利多VIVA":

                    break;
                // The remaining models are zeroed through dedicated helpers instead of a raw write
                // here.
                case "中科英泰S系列":
                    ZeroACSSWeight();
                    break;
                case "壹佳一C-P1":
                    OPO_Zero();
                    break;
                case "龙飞PC秤":
                    LFsend_zero();
                    break;
            }
        }

        /// <summary>
        /// Inserts one device row and returns its new row id, which the trailing
        /// last_insert_rowid() select supplies as the scalar result; for example, a new row with id
        /// 7 returns 7. Any exception, including a non-numeric result, is logged and turned into
        /// -1, so callers test for -1 instead of catching.
        /// </summary>
        public int InsertElecDev(ElecDevItem DevInfo)
        {
            try
            {
                string sSQLStr = "insert into t_bi_ElecDev " +
                    "(weigher_no,weigher_name,ipaddress,port,des,model,subtype,part,groupno,logpath, transremark) "
                     + " values (@weigher_no,@weigher_name,@ipaddress,@port,@des,@model,@subtype,@part,@groupno,@logpath,@transremark); select last_insert_rowid() from t_bi_ElecDev;";
                // The anonymous object's property names come from the DevInfo members and match
                // the @ placeholders one for one; keep names and placeholders in step when
                // changing either.
                object param = new
                {
                    DevInfo.weigher_no,
                    DevInfo.weigher_name,
                    DevInfo.ipaddress,
                    DevInfo.port,
                    DevInfo.des,
                    DevInfo.model,
                    DevInfo.subtype,
                    DevInfo.part,
                    DevInfo.groupno,
                    DevInfo.logpath,
                    DevInfo.transremark
                };
                return int.Parse(DbHelper.ExecuteScalar(sSQLStr, param).ToString());
            }
            catch (Exception)
            {
                Log4NetHelper.NotesToFile("电子秤设备信息保存出错！");
                return -1;
            }
        }
        /// <summary>
        /// Does not talk to the scales directly: it writes each device's address and port to an XML
        /// file in the application folder, then launches the sync program from that same folder.
        /// </summary>
        public ElecDownloadRet DownToNaiKeSiADSP(ObservableCollection<ElecDevItem> DownElecList)
        {
            ElecDownloadRet ret = new ElecDownloadRet();

            string dest = AppDomain.CurrentDomain.BaseDirectory + "IP.xml";
            XmlDocument doc = new XmlDocument();
            // The document is rebuilt on every call and Save overwrites any earlier copy; an empty
            // list still produces a DocumentElement root with no NetMachine entries.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement Users = doc.CreateElement("DocumentElement");
            doc.AppendChild(Users);
            foreach (ElecDevItem itme in DownElecList)
            {
                // Each device becomes one NetMachine element with IpAddress and IpPort children.
                XmlElement NetMachine = doc.CreateElement("NetMachine");
                NetMachine.InnerText = "";
                Users.AppendChild(NetMachine);

                XmlElement IpAddress = doc.CreateElement("IpAddress");
                IpAddress.InnerText = itme.ipaddress;
                NetMachine.AppendChild(IpAddress);

                XmlElement IpPort = doc.CreateElement("IpPort");
                IpPort.InnerText = itme.port;
                NetMachine.AppendChild(IpPort);
            }
            doc.Save(dest);

            // The XML is already written when this check runs, so a missing program leaves the new
            // file in place and returns DownloadSuccess false with the expected path in the
            // message.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "SDLSync.exe"))
            {
                ret.DownloadRetStr = AppDomain.CurrentDomain.BaseDirectory + "SDLSync.exe 不存在！请从驱动程序目录下复制。";
                ret.DownloadSuccess = false;
                return ret;
            }
            else
            {
                ret.DownloadRetStr = "开始启动上传";
                ret.DownloadSuccess = true;

                // Process.Start does not wait, so DownloadSuccess true means only that the program
                // was launched, not that the upload finished.
                System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "SDLSync.exe");

            }
            return ret;
        }
        /// <summary>
        /// Returns every row of the device table; the caller picks T, and DbHelper.ExecuteList
        /// builds the list from the query result.
        /// </summary>
        public  List<T> GetElecDevList<T>()
        {
            string sSQLStr = "select * from t_bi_ElecDev ";

            return DbHelper.ExecuteList<T>(sSQLStr);

        }
    }
    }
