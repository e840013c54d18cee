using System;
using System.Runtime.InteropServices;
using System.Reflection;
using SeviceLayer;
using System.IO.Ports;
using System.Text;
using System.Windows;
using Models.DeviceModels;
using ElecGetWeight.IBaseGetWeight;
namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        #region 外调函数封装
        //上海中科英泰SDK

        
        // 设置窗体坐标常量
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOREDRAW = 0x0008;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_FRAMECHANGED = 0x0020;
        private const uint SWP_SHOWWINDOW = 0x0040;
        private const uint SWP_HIDEWINDOW = 0x0080;
        private const uint SWP_NOCOPYBITS = 0x0100;
        private const uint SWP_NOOWNERZORDER = 0x0200;
        private const uint SWP_NOSENDCHANGING = 0x0400;
        /// <summary>
        /// This combines SWP_NOMOVE and SWP_NOSIZE, 0x0002 | 0x0001 = 0x0003, so SetWindowPos keeps
        /// the window's position and size and changes only its z-order.
        /// </summary>
        private const uint TOPMOST_FLAGS = SWP_NOMOVE | SWP_NOSIZE;

        [DllImport("USER32.DLL", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);//设置此窗体为活动窗体

        [DllImport("User32.dll")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);//查找窗体父句柄

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hwnd, out Rect rect);//获取坐标矩形值

        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndlnsertAfter, int X, int Y, int cx, int cy, uint Flags);//设置坐标矩形值

        //上海乘百
        [DllImport("TransferEth.dll", EntryPoint = "Transfer_Ethernet", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int Transfer_Ethernet(string szTrfout);

        //福建南迅
        [DllImport("Pethnet.DLL", EntryPoint = "dnallprice", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int dnallprice(IntPtr hWnd, string addr, String filename);

        [DllImport("Pethnet.DLL", EntryPoint = "addprice", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int addprice(int hWnd, string addr, String filename);

        //温州梅特勒托利多
        [DllImport("msvcr71.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _controlfp(int n, int mask);
        /// <summary>
        /// This sets the floating-point control word through the C runtime's _controlfp, using the
        /// value and mask passed exactly as written.
        /// </summary>
        public static void ResetFPCR()
        {
            _controlfp(0x0009001F, 0x000FFFFF);
        }

        //寺岗RM5800
        [DllImport("ACS_FBd200.dll", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DownAllPLU(IntPtr hWnd, int chenhao, StringBuilder addr, StringBuilder FileName, int ComStyle, char Flag, int sm, int iFB);

        //衡器公共函数库
        [DllImport("DBAPI.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DB_Open(string ip);
        [DllImport("DBAPI.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DB_Close(string ip);
        [DllImport("DBAPI.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DB_GetError(string buffer);
        [DllImport("DBAPI.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DB_Delete_Plu_Record(string ip, int Plu);
        [DllImport("DBAPI.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DB_Delete_Plu_Document(string ip);
        [DllImport("DBAPI.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DB_Write_Record_FromFile(string ip, int docno, string filename);
        [DllImport("DBAPI.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DB_Write_Plu_File(string IPList, string FileName);

        //托利多DB3下载物料数据
        [DllImport("DB3API.dll")]
        private static extern void DB3DownloadPLUSimple(string DownloadDefineFileName, string ResultDefineFileName);

        //顶尖新版下载电子秤物料 PS1系列
        [DllImport("pbusdrv.dll")]
        private static extern int PBusConnectEx(string zkfile, string cfgfile, string IPAddr);//返回值：0 链接成功  1 已连接 2 连接失败 3 配置文件出错  4 事先初始化物料数据失败 5 字库文件加载失败
        [DllImport("pbusdrv.dll")]
        private static extern int PBusTransferPLUCluster(ref PLUCluster PPLUCluster);//下载物料数据
        [DllImport("pbusdrv.dll")]
        private static extern int PBusDisConnectEx(string IPAddr);//断开链接

        //大昌华
        [DllImport("Dibalscop.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern string DataSend();

        //宝赛衡器
        [DllImport("FBx2.dll", EntryPoint = "DownAllPLU", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DownShangShengAllPLU(IntPtr hWnd, int chenhao, StringBuilder addr, StringBuilder FileName, int ComStyle, char Flag, int sm, int iFB);

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscalePLUToStr(PLU_RLS1000[] LPPLU, StringBuilder ptr);
        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleConnectEx(string RefLFZKFileName, string RefCFGFileName, string IPAddr);
        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleDisConnectEx(string IPAddr);

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleClearPLUData();
        /// <summary>
        /// The array is marshalled as a pointer to its first element, so PLU_RLS1000 needs a
        /// sequential layout that matches the native record.
        /// </summary>
        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleTransferPLUCluster(PLU_RLS1000[] plu);
        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rtscaleTransferHotkey(int[] HotkeyTable, int TableIndex);

        //PS1系列称重底层dll
        [DllImport("PS1DLL.dll", EntryPoint = "CreateComm")]
        public static extern void createPS1Comm();
        [DllImport("PS1DLL.dll", EntryPoint = "closeport")]
        public static extern void closePS1Port();
        [DllImport("PS1DLL.dll", EntryPoint = "destoryComm")]
        public static extern void destoryPS1Comm();
        [DllImport("PS1DLL.dll", EntryPoint = "GetWeight")]
        public static extern string getPS1Weight();
        [DllImport("PS1DLL.dll")]
        public static extern string GetAllValue();
        [DllImport("PS1DLL.dll", EntryPoint = "openport")]
        public static extern bool openPS1Port(string iCom, int iBaud);

        //寺岗RM5800引入函数
        [DllImport("pos_th_dll.dll")]
        public static extern bool OpenADCom(int port, int iBaud);
        [DllImport("pos_th_dll.dll")]
        public static extern bool CloseADCom();
        [DllImport("pos_th_dll.dll")]
        public static extern int read_standard(ref string buf);

        //雷法适用的电子秤称重
        [DllImport("lf_pos_dll.dll", EntryPoint = "send_zero", CallingConvention = CallingConvention.StdCall)]
        public static extern int LFsend_zero();
        [DllImport("lf_pos_dll.dll", EntryPoint = "clear_tare", CallingConvention = CallingConvention.StdCall)]
        public static extern int LFclear_tare(byte[] buf);
        [DllImport("lf_pos_dll.dll", EntryPoint = "read_standard", CallingConvention = CallingConvention.StdCall)]
        public static extern int LFread_standard(byte[] buf);

        //ElectronBalance.dll
        [DllImport("ElectronBalance.dll", EntryPoint = "OpenDevice")]
        private static extern bool OpenDevice32(int APort, int ABaudRate);
        public static bool OpenDevice(long APort, long ABaudRate)
        {
            return OpenDevice32((int)APort, (int)ABaudRate);
        }
        [DllImport("ElectronBalance.dll")]
        public static extern bool CloseDevice();
        [DllImport("ElectronBalance.dll", EntryPoint = "InitImplement")]
        private static extern int InitImplement32();
        public static long InitImplement()
        {
            return InitImplement32();
        }
        [DllImport("ElectronBalance.dll", EntryPoint = "ForceInitImplement")]
        private static extern int ForceInitImplement32();
        public static long ForceInitImplement()
        {
            return ForceInitImplement32();
        }
        [DllImport("ElectronBalance.dll", EntryPoint = "ReadWeight")]
        private static extern int ReadWeight32(ref double Weight, ref int ALight);
        public static long ReadWeight(ref double Weight, ref long ALight)
        {
            int light = (int)ALight;
            int result = ReadWeight32(ref Weight, ref light);
            ALight = light;
            return result;
        }
        //引用ACS-S一系列
        [DllImport("pos_ad_dll.dll", EntryPoint = "OpenADCom_stdcall", CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenACSSCom(uint port, uint baud);
        [DllImport("pos_ad_dll.dll", EntryPoint = "CloseADCom_stdcall", CallingConvention = CallingConvention.StdCall)]
        public static extern void CloseACSSCom();
        [DllImport("pos_ad_dll.dll", EntryPoint = "read_standard_stdcall", CallingConvention = CallingConvention.StdCall)]
        public static extern int ReadACSSWeight(byte[] buf);
        [DllImport("pos_ad_dll.dll", EntryPoint = "set_tare_bykey_stdcall", CallingConvention = CallingConvention.StdCall)]
        public static extern int DecTareACSSWeight(byte[] buf);
        [DllImport("pos_ad_dll.dll", EntryPoint = "send_zero_stdcall", CallingConvention = CallingConvention.StdCall)]
        public static extern int ZeroACSSWeight();
        [DllImport("pos_ad_dll.dll", EntryPoint = "PrintText_stdcall", CallingConvention = CallingConvention.StdCall)]
        public static extern int SendACSText(string str, int FontSize);
        [DllImport("pos_ad_dll.dll", EntryPoint = "BeginPrint_stdcall", CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintACSText(int printerType);
        [DllImport("pos_ad_dll.dll", EntryPoint = "OpenCashDrawerEx_stdcall", CallingConvention = CallingConvention.StdCall)]
        public static extern int ACSOpenDrawer();

        //引用ACS-373一系列
        [DllImport("pos_ad_dll.dll", EntryPoint = "OpenADCom", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool OpenACS373Com(uint port, uint baud);
        [DllImport("pos_ad_dll.dll", EntryPoint = "CloseADCom", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CloseACS373Com();
        [DllImport("pos_ad_dll.dll", EntryPoint = "send_zero", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ZeroACS373();
        [DllImport("pos_ad_dll.dll", EntryPoint = "PrintText", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendACS373(byte[] str, int FontSize);
        [DllImport("pos_ad_dll.dll", EntryPoint = "BeginPrint", CallingConvention = CallingConvention.Cdecl)]
        public static extern int PrintACS373(int printerType);
        /// <summary>
        /// The size argument tells the native side how many bytes of buf it may fill, so it must
        /// not exceed buf.Length.
        /// </summary>
        [DllImport("pos_ad_dll.dll", EntryPoint = "read_standard", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadACS373Weight(byte[] buf, int size);




        // ------------------------上海乘百中科英泰 ；大塚精准----------------------

        #region SDK_Const_Defines 常量定义
        private const String LibraryNameTMC = "SyncSDK.dll";

        const int Sync_Action_DownLoad = 0;
        const int Sync_Action_UpLoad = 1;
        const int Sync_Action_Delete = 2;

        const int SDK_ProtocolType_None = 0;
        const int SDK_ProtocolType_Sttp = 1;

        const int Sync_DataType_nil = 0xFFFF;
        const int Sync_DataType_PLU = 18; //PLU商品 默认为此类型 
        const int Sync_DataType_Department = 1; //部门数据
        const int Sync_DataType_Unit = 2; //单位
        const int Sync_DataType_Hotkey = 3; //快捷键
        const int Sync_DataType_CustomBarcode = 4; //用户自定义条码
        const int Sync_DataType_Note1 = 5; //物料备注1
        const int Sync_DataType_Note2 = 6; //物料备注2
        const int Sync_DataType_Note3 = 7; //物料备注3
        const int Sync_DataType_Note4 = 8; //物料备注4
        const int Sync_DataType_HeaderInfo = 9; //标签头信息
        const int Sync_DataType_FooterInfo = 10; //标签尾信息
        const int Sync_DataType_Advertisement = 11; //标签广告信息
        const int Sync_DataType_SystemOptions = 12; //系统选项
        const int Sync_DataType_Time = 13; //系统时钟

        const int Sync_DataType_Font = 0x1000; //字体
        const int Sync_DataType_Firmware = 0x1001; //固件
        const int Sync_DataType_ADModule = 0x1002; //ADModule文件,用来生成压缩包
        const int Sync_DataType_PrinterModule = 0x1003; //标签打印模块

        const int Sync_DataType_Label = 0x2000; //标签模板文件
        const int Sync_DataType_LabelBackGround = 0x2001; //标签背景图片文件
        const int Sync_DataType_LabelFile = 0x2002; //标签文件

        const int Sync_DataType_ZipFile = 0x3000; //经过压缩后的文件,比如升级包，比如要下载的字体压缩包
        //返回
        const int SDK_Err_Success = 0;
        const int SDK_Err_Progress = 1;
        const int SDK_Err_Terminate = 2;
        const int SDK_Err_ProtocolTypeNotSupport = 0x100;
        const int SDK_Err_DataTypeNotSupport = 0x101;
        const int SDK_Err_CannotOpenInputFile = 0x102;// 无法打开输入文件
        const int SDK_Err_ImportDataFailed = 0x103;// 数据导入失败
        const int SDK_Err_CommDataFailed = 0x104;// 通讯数据失败
        const int SDK_Err_ParseDataFailed = 0x105;// 解析数据失败
        const int SDK_Err_CannotCreateOutputFile = 0x106;// 无法创建导出文件
        const int SDK_Err_ParamError = 0x107;// 参数错误
        const int SDK_Err_CannotConnect = 0x108;// 连接地磅失败
        const int SDK_Err_NotHaveThisCommand = 0x109;// 没有这个命令
        const int SDK_Err_DataOutOfRange = 0x10A;// 数据超出范围
        const int SDK_Err_WriteError = 0x10B;// 写入错误
        const int SDK_Err_DiskNotEnough = 0x10C;// 磁盘剩余空间小于 0.5 兆
        const int SDK_Err_ReadError = 0x10D;// 读取出错, 未读出
        const int SDK_Err_PackageNoError = 0x10E;// 包序号错误
        const int SDK_Err_CommandError = 0x10F;// 命令错误
        const int SDK_Err_DataError = 0x110;// 数据错
        const int SDK_Err_MissPaper = 0x111;// 缺纸
        const int SDK_Err_MD5CheckError = 0x112;// MD5 校验错误
        const int SDK_Err_ErrorPackageLenError = 0x113;// 重发包中发现长度错误
        const int SDK_Err_PackageLenError = 0x114;// 包长度错误
        const int SDK_Err_DataErrNotErrCode = 0x115;// 传输了错误的数据，但电子秤本身没有上报错误码
        const int SDK_Err_HaveNoThisLabelNo = 0x116;// 要读取的标签序号在电子秤上不存在
        const int SDK_Err_NoThisErrorCode = 0x1FF;// 无错误信息
        const string SDK_DateTimeFormat = "YYYY-MM-DD HH:mm:SS";


#if ELEC_DUPLICATE_TYPES // the copies in ElecGetWeightUnit.NativeTypes.cs are the ones built
        /// <summary>
        /// The fields are laid out in declaration order, and each string crosses to native code as
        /// an ANSI char pointer. The field order must not be changed, because
        /// AclasSDK_GetDevicesInfo fills the struct by position.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TASSDKDeviceInfo
        {
            public uint Addr;					//地磅地址
            public uint Port;					//地磅端口
            public uint ProtocolType;			//地磅类型 0-Spectra昆仑通态协议 1-天瑞协议
            public String TerAddress;			//地磅IP地址
            public String TerMac;				//地磅MAC地址
            public String TerVersion;			//地磅固件版本号
            public String AppVersion;			//地磅应用软件版本号

            public TASSDKDeviceInfo(uint Addr, uint Port, uint ProtocolType, String TerAddress, String TerMac, String TerVersion, String AppVersion)
            {
                this.Addr = Addr;
                this.Port = Port;
                this.ProtocolType = ProtocolType;
                this.TerAddress = TerAddress;
                this.TerMac = TerMac;
                this.TerVersion = TerVersion;
                this.AppVersion = AppVersion;
            }
            /// <summary>
            /// This resets every field to 0 or an empty string before the struct is passed by
            /// reference, so no value is left over from an earlier query.
            /// </summary>
            public void init()
            {
                Addr = 0;
                Port = 0;
                ProtocolType = 0;
                TerAddress = "";
                TerMac = "";
                TerVersion = "";
                AppVersion = "";
            }
        }

        /// <summary>
        /// This is a shorter layout used with SDK_GetDevicesInfo from SyncSDK.dll. It is not
        /// interchangeable with TASSDKDeviceInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TASSDKDeviceInfoYiJia
        {
            public int Addr; //地磅地址
            public String TerVersion; //地磅固件版本号
            public String AppVersion; //地磅应用软件版本号

            public TASSDKDeviceInfoYiJia(int Addr, String TerVersion, String AppVersion)
            {
                this.Addr = Addr;
                this.TerVersion = TerVersion;
                this.AppVersion = AppVersion;
            }
            public void init()
            {
                Addr = 0;
                TerVersion = "";
                AppVersion = "";
            }
        }

        //本地进度回调声明
        public delegate void TASSDKOnProgressEvent(uint TaskHandle, uint Addr, uint ProtocolType, uint Port, uint ProcType, uint DataType, uint DataIndex, uint CurrProgress, uint TotalProgress, uint ErrCode, Pointer OwnData);

        /// <summary>
        /// The same callback without ProtocolType, for SyncSDK tasks. Using the wrong delegate
        /// shifts every argument after Addr.
        /// </summary>
        public delegate void TASSDKOnProgressEventYiJia(uint TaskHandle, uint Addr, uint Port, uint ProcType, uint DataType, uint DataIndex, uint CurrProgress, uint TotalProgress, uint ErrCode, Pointer OwnData);
#endif
        //大塚精准
        [DllImport(LibraryNameTMC)]
        public static extern bool SDK_Initialize(IntPtr Adjuct);

        [DllImport(LibraryNameTMC)]
        public static extern void SDK_Finalize();

        [DllImport(LibraryNameTMC, CharSet = CharSet.Ansi)]
        public static extern bool SDK_GetDevicesInfo(uint Addr, ref TASSDKDeviceInfoYiJia DeviceInfo);

        /// <summary>
        /// The ExecTask variants return a task handle. SDK_WaitForTask blocks on it, and
        /// SDK_StopTask ends it.
        /// </summary>
        [DllImport(LibraryNameTMC)]
        public static extern System.IntPtr SDK_ExecTaskA(uint Addr, uint ProcType, uint DataType, String FileName, TASSDKOnProgressEventYiJia OnProgress, IntPtr lpUserData);

        [DllImport(LibraryNameTMC)]
        public static extern IntPtr SDK_ExecTaskW(uint Addr, uint ProcType, uint DataType, String FileName, TASSDKOnProgressEventYiJia OnProgress, Pointer lpUserData);

        //用于上传秤的数据文件
        [DllImport(LibraryNameTMC, CallingConvention = CallingConvention.StdCall)]
        public static extern System.IntPtr SDK_ExecTask(uint Addr, uint ProcType, uint DataType, String FileName, TASSDKOnProgressEventYiJia OnProgress, Pointer lpUserData);

        [DllImport(LibraryNameTMC)]
        public static extern void SDK_WaitForTask(IntPtr TaskHandle);

        [DllImport(LibraryNameTMC)]
        public static extern void SDK_StopTask(IntPtr TaskHandle);

        #endregion

        // 电子秤动态库
        #region  "ScalesSDK.dll 一佳壹"
        private const String dllname = "ScalesSDK.dll";

        [DllImport(dllname)]
        public static extern int OPO_SetModuleCallBack(OnCallBack OnOPOMoudle);
        [DllImport(dllname)]
        public static extern int OPO_SetAutoMode();
        [DllImport(dllname)]
        public static extern int OPO_Open(String sConnect);
        [DllImport(dllname)]
        public static extern int OPO_Close();
        [DllImport(dllname)]
        public static extern int OPO_GetResult(StringBuilder sWeight);
        [DllImport(dllname)]
        public static extern int OPO_AngleGetResult(StringBuilder sWeight);
        [DllImport(dllname)]
        public static extern int OPO_SendFre(int Value);
        //清零
        [DllImport(dllname)]
        public static extern int OPO_Zero();
        //去皮
        [DllImport(dllname)]
        public static extern int OPO_Tare();
        //置皮重
        [DllImport(dllname)]
        public static extern int OPO_PreTare(int Value);
        //设置单位
        [DllImport(dllname)]
        public static extern int OPO_SetUnit(int Value);
        [DllImport(dllname)]
        public static extern int OPO_PowOnZero();
        #endregion
        #region  AclasSDK.dll 安仕达三代
        private const String LibraryName = "AclasSDK.dll";

        // ----------------- error ----------------
        const int ASSDK_Err_Success = 0;    // 操作成功
        const int ASSDK_Err_Progress = 1;   // 操作中
        const int ASSDK_Err_Terminate = 2;  // 终止
        const int ASSDK_DataType_PLU = 0;    // PLU商品数据类型
        const int ASSDK_DataType_HotKey = 3; // 热键数据类型

        // ------------ 协议 --------------
        const int ASSDK_ProtocolType_None = 0; // 无
        /// <summary>
        /// 0 means the data goes from the local machine down to the scale.
        /// </summary>
        const int ASSDK_ProcType_Down = 0; // 发布(本地-->地磅) 


        #region AclasSDK_Initialize
        /*
        * 初始化
        */
        [DllImport("AclasSDK.dll")]
        public static extern bool AclasSDK_Initialize(IntPtr Adjuct);
        #endregion

        #region AclasSDK_Finalize
        /*
        * 反初始化
        */
        [DllImport("AclasSDK.dll")]
        public static extern void AclasSDK_Finalize();
        #endregion

        #region AclasSDK_GetDevicesInfo
        /*
        * 读取设备信息
        */
        [DllImport("AclasSDK.dll", CharSet = CharSet.Ansi)]
        public static extern bool AclasSDK_GetDevicesInfo(uint Addr, uint Port, uint ProtocolType, ref TASSDKDeviceInfo DeviceInfo);
        #endregion

        #region AclasSDK_ExecTaskA
        /*
        * 执行任务
        * 返回任务句柄,适用于异步操作,如下载数据
        */
        [DllImport("AclasSDK.dll")]
        public static extern System.IntPtr AclasSDK_ExecTaskA(uint Addr, uint Port, uint ProtocolType, uint ProcType, uint DataType, String FileName, TASSDKOnProgressEvent OnProgress, IntPtr lpUserData);
        #endregion

        #region AclasSDK_WaitForTask
        /*
        * 等待执行任务结束
        */
        [DllImport("AclasSDK.dll")]
        public static extern void AclasSDK_WaitForTask(IntPtr TaskHandle);
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// This is static, so the callback is shared by every instance and outlives any single one.
        /// </summary>
        public static OnCallBack OnOPOModule;    //用于设置而回调函数定义为参数
        /// <summary>
        /// This is an instance field. Unlike the static weight fields, it is not shared between
        /// units.
        /// </summary>
        private uint DownLoadState;

        /// <summary>
        /// The constructor only stores the parameters. No port or driver is opened until
        /// AutoInitElecDev runs.
        /// </summary>
        public ElecGetWeightUnit(ElectronicParam TmpElecParam)
        {
            SYSElecParam = TmpElecParam;
        }

        /// <summary>
        /// This reads a static field, so every ElecGetWeightUnit returns the same last weight,
        /// whichever instance measured it.
        /// </summary>
        public decimal getGlobalCurrWeight()
        {
            return ElecGetWeightUnit.GlobalCurrWeight;
        }
        /// <summary>
        /// This is shared across instances the same way as the weight. It reflects the last reading
        /// from any of them.
        /// </summary>
        public bool getGlobalWeightSuccess()
        {
            return ElecGetWeightUnit.GlobalWeightSuccess;
        }

        private static int ParseComNumber(string port)
        {
            int i = port.Length;
            while (i > 0 && char.IsDigit(port[i - 1])) i--;
            int n;
            int.TryParse(port.Substring(i), out n);
            return n;
        }

        /// <summary>
        /// This records the scale name only. It opens no port, and it always returns true.
        /// </summary>
        public bool InitElecDev()
        {
            DIGSCAL_NAME = SYSElecParam.ElecName;
            return true;
        }
        /// <summary>
        /// This opens the configured scale through its driver library or a plain serial port. It
        /// returns true only when a port ends up open.
        /// </summary>
        public bool AutoInitElecDev()
        {
            DIGSCAL_NAME = SYSElecParam.ElecName;
            
            // Both the port and the scale name must be non-null, because ToLower runs before the
            // try block. Either one set to "none", in any letter case, turns initialisation off
            // and the method returns false without touching any device.
            if (!"none".Equals(SYSElecParam.ElecPort.ToLower()) && !"none".Equals(DIGSCAL_NAME.ToLower()))
            {
                try
                {
                    // "0" selects serial access. Within it, an ElecInitDLL value of "1" uses the
                    // maker's driver, and any other value uses System.IO.Ports directly.
                    if (SYSElecParam.PortType == "0")//串口方式
                    {
                        if (SYSElecParam.ElecInitDLL == "1")//用NetDLL初始化
                        {
                            // This is the fallback value if no branch parses a port number.
                            // TryParse overwrites it, with 0 on failure.
                            int com = -1;
                            switch (SYSElecParam.ElecName)
                            {
                                case "顶尖PS1XD":
                                    #region 顶尖PS1XD
                                    // ib_OpenPort guards every driver branch, so a repeated call
                                    // does not open a port that is already open.
                                    if (!ib_OpenPort)
                                    {
                                        createPS1Comm();
                                        // The PS1 driver object is created before the port is
                                        // opened, at a fixed 9600 baud. The full ElecPort string
                                        // is passed, not just its digit.
                                        ib_OpenPort = openPS1Port(SYSElecParam.ElecPort, 9600);
                                    }
                                    #endregion
                                    break;
                                case "寺岗RM5800":
                                    #region 寺岗RM5800
                                    if (!ib_OpenPort)
                                    {
                                        // The COM number is taken from the trailing digits of
                                        // ElecPort, so "COM12" gives 12. If there are no
                                        // trailing digits, com is set to 0.
                                        com = ParseComNumber(SYSElecParam.ElecPort);
                                        ib_OpenPort = OpenADCom(com, 9600);
                                    }
                                    #endregion
                                    break;
                                case "台衡ACS-S313/363":
                                    #region 台衡ACS-S313/363
                                    if (!ib_OpenPort)
                                    {
                                        // This model opens through the same OpenADCom import as
                                        // 寺岗RM5800, at a fixed 9600 baud. ElecBaud is not used
                                        // here.
                                        com = ParseComNumber(SYSElecParam.ElecPort);
                                        ib_OpenPort = OpenADCom(com, 9600);
                                    }
                                    #endregion
                                    break;
                                case "安仕达3代":
                                    #region 安仕达3代
                                    if (!ib_OpenPort)
                                    {
                                        com = ParseComNumber(SYSElecParam.ElecPort);
                                        // The baud rate is fixed at 9600. InitImplement runs only
                                        // when OpenDevice reports success, and its return value is
                                        // ignored.
                                        ib_OpenPort = OpenDevice(com, 9600);
                                        if (ib_OpenPort)
                                        {
                                            InitImplement();
                                        }
                                    } 
                                    #endregion
                                    break;
                                case "中科英泰S系列":
                                    #region 中科英泰S系列
                                    if (!ib_OpenPort)
                                    {
                                        com = ParseComNumber(SYSElecParam.ElecPort);
                                        ib_OpenPort = OpenACSSCom((uint)com, 9600);
                                    }
                                    #endregion
                                    break;
                                case "中科英泰ACS-S373":
                                    #region  中科英泰ACS-S373
                                    if (!ib_OpenPort)
                                    {
                                        com = ParseComNumber(SYSElecParam.ElecPort);
                                        ib_OpenPort = OpenACS373Com((uint)com, 9600);
                                    }
                                    #endregion
                                    break;
                                case "壹佳一C-P1":
                                    if (!ib_OpenPort)
                                    {
                                        // This driver takes one connection string of the form
                                        // "port:baud", built from ElecPort and ElecBaud. Any
                                        // non-zero result counts as opened.
                                        ib_OpenPort = OPO_Open(SYSElecParam.ElecPort + ":" + SYSElecParam.ElecBaud) != 0;
                                    }
                                    break;
                                // An unknown scale name opens nothing in driver mode.
                                default:
                                    {

                                        break;
                                    }
                            }
                        }
                        else
                        {
                            #region 常规方式
                            // The SerialPort is created only once and then reused. Its port name
                            // and baud come from the first call, so later changes to SYSElecParam
                            // do not reach it. Parity is None with 8 data bits, and the
                            // constructor's default of one stop bit applies. If ElecBaud is not a
                            // number, int.Parse throws, and the catch turns that into false.
                            if (serialPort == null)
                            {
                                Log4NetService.NotesToFile2("尝试打开" + SYSElecParam.ElecName + " 端口:" + SYSElecParam.ElecPort + "，波特率:" + SYSElecParam.ElecBaud);
                                serialPort = new SerialPort(SYSElecParam.ElecPort, int.Parse(SYSElecParam.ElecBaud), Parity.None, 8);
                            }

                            // Open throws if the port is missing or already held by another
                            // process. That exception goes to the catch below, and the method
                            // returns false.
                            if (!serialPort.IsOpen)        //如果串口没有打开则打开串口
                            {
                                serialPort.Open();
                            }

                            if (serialPort.IsOpen)
                            {
                                Log4NetService.NotesToFile("端口打开成功");
                                {
                                    string strC = SYSElecParam.ElecGetCmd;
                                    int iI = strC.IndexOf("|");
                                    // The loop splits the command string on '|' and sends each
                                    // piece before the last one raw. Only the last piece goes
                                    // through GetBalCMD. For example, "A|B|C" writes "A" and "B",
                                    // then writes GetBalCMD("C"). The test is > 0, not >= 0, so a
                                    // '|' at index 0 ends the splitting. "A||B" writes "A", and
                                    // then "|B" is passed whole to GetBalCMD.
                                    while (iI > 0)
                                    {
                                        String sCmd = strC.Substring(0, iI);
                                        serialPort.Write(sCmd);        //发送指令
                                        Log4NetService.NotesToFile2("写指令:" + sCmd);
                                        strC = strC.Substring(iI + 1);
                                        iI = strC.IndexOf("|");
                                    }
                                    String sendStr = GetBalCMD(strC);
                                    // GetBalCMD can yield an empty or blank command. In that case
                                    // nothing is written, but the log line below still runs.
                                    if (!string.IsNullOrWhiteSpace(sendStr))
                                    {
                                        serialPort.Write(sendStr);        //发送指令
                                    }

                                    Log4NetService.NotesToFile2("写指令1:" + sendStr);
                                }
                                // The port counts as open as soon as the commands have been
                                // written, before any weight has been received.
                                ib_OpenPort = true;
                                // A mode of "0" reads synchronously through ReceiveData. Any other
                                // value hands reading over to the DataReceived event, which fires
                                // on a thread-pool thread.
                                if (SYSElecParam.GetComWeightMode == "0")
                                {
                                    // 不用事件
                                    ReceiveData();
                                }
                                else
                                {
                                    serialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
                                }
                            }
                            #endregion
                        }
                    }
                    else if (SYSElecParam.PortType == "1")
                    {
                        ib_OpenPort = false;
                    }
                    else
                    {
                        
                        ib_OpenPort = false;                        
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the open or write steps ends up here and returns false.
                    // ib_OpenPort keeps whatever value it was given before the exception.
                    Log4NetService.NotesToFile("初始化电子秤异常，信息：" + ex.Message);
                    return false;
                }
                // For the "0" port type, the result depends on the branch taken. A scale name with
                // no matching case leaves ib_OpenPort at its earlier value.
                return ib_OpenPort;
            }
            else
            {
                return false;
            }
        }

    }
}
