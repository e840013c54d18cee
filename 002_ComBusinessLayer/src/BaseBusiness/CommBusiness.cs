/*
 * Keeps process-wide point-of-sale state in static fields and supplies the helpers the rest of the
 * program calls to reach it: lazy getters for stored parameters, ID and bill number generators,
 * hardware identity, timestamps, process control and pinyin initials. Most getters follow one
 * pattern. They return the cached static field if it is set; otherwise they read a t_bi_parameter
 * row through DBBusiness.GetParameter, keyed by a store id and a Constants code, store the value
 * and substitute a default. Store-scoped lookups use the SID field, so GetSID should run after
 * systemParam is loaded, or they query with id 0. SetRegistByInfo applies a server JSON reply to
 * the payment plugin lists and payment URLs and persists the URLs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Security.Cryptography;
using System.IO;

using SeviceLayer.InterfaceService;
using Models.DBModels;
using SeviceLayer.DbService;
using System.Windows;
using System.Windows.Forms;
using System.Linq;
using ElecGetWeight.BaseGetWeight;
using ElecGetWeight.IBaseGetWeight;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Models.PrintModels;
using Models.DeviceModels;
using System.Data;
using System.Drawing.Imaging;
using ThoughtWorks.QRCode.Codec;
using System.Drawing;
using ComBusinessLayer.IBaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    public static class CommBusiness
    {

        /// <summary>
        /// Store id and parent id from systemParam.StoreInfo, refreshed only when GetSID or GetSPID
        /// runs. The parameter getters read SID directly as their store key, and GetBillNo writes
        /// both into the saved counter row.
        /// </summary>
        public static int SID = 0;
        public static int SPID = 0;
        /// <summary>
        /// Lazily filled caches for the getters below. A field left null or blank makes its getter
        /// query the database again.
        /// </summary>
        public static String MachNo = null;
        public static String MachStopFlag = null;
        public static String MachVipMoney = null;
        public static String MachVipCharge = null;
        /// <summary>
        /// Hardware identity caches. HWUniqueID is the registry-persisted id, HWUniqueIDOrg is the
        /// freshly computed MD5 of the CPU, disk and MAC ids, and HWIPAddress is the address HWUtil
        /// reports.
        /// </summary>
        public static String HWUniqueID = null;
        public static String HWUniqueIDOrg = null;
        public static String HWIPAddress = null;
        public static decimal CommAccuWeight = 0;
        public static string ColorSizeFlag = null;
        public static string BatchFlag = null;
        public static string ClearAllTime = null;
        public static string OpenDutyFunc = null;
        /// <summary>
        /// Set by SetInputDutyAmountFlag and SetDieJiaQi and read by GetInputDutyAmountFlag;
        /// nothing here loads it from the database.
        /// </summary>
        public static int InputDutyAmountFlag = 0;
        /// <summary>
        /// Set to true when StartAutoElc begins scale initialization.
        /// </summary>
        public static bool bStartTest = false;
        public static String MachGetMallOrder = null;
        /// <summary>
        /// Last bill number produced by GetBillNo, returned by GetCurrentBillNo.
        /// </summary>
        public static String CurrentBillNo = null;
        public static string SelfOperCode = null;
        public static string SelfDelAuthorFlag = null;
        public static Boolean bLoadingTypeFlag = false;


        public static string sPosAccount = "";
        public static string sPosPsw = "";
        public static string stoken = "";
        public static bool GlobalTestGetMoney = false;


        public static decimal GlobalCurrWeight = 0;
        public static string sServerLoginURL = "";
        public static decimal GlobalAccuWeight = 0;
        public static bool GlobalWeightSuccess = false;

        /// <summary>
        /// Caches for the GetLast* getters. The login values are queried with store id 0 rather
        /// than SID, so they do not depend on a store being loaded.
        /// </summary>
        public static string LastRequestTime = null;
        public static string LastLoginShort = null;
        public static string LastLoginAccount = null;
        public static string LastLoginStoreId = null;
        public static string LastLoginStorePwd = null;
        public static string LastLoginInputCode = null;
        public static string SystemStyle = null;
        public static string LastLoginUserId = null;



        //云秤名称
        public static string CloudVersionName = null;


        //全局数据库最小时间日期
        public static DateTime MinSqlDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
        //全局参数
        public static SystemParam systemParam = null;
        //全局打印参数
        public static PrinterParam sysPrnParam = null;
        //电子秤参数
        public static ElectronicParam sysElecParam = null;
        //促销活动数据
        public static List<t_mp_pt_master_Model> promMaster = null;
        public static List<t_mp_pt_detail_Model> promDetail = null;
        public static List<t_mp_pt_free_Model> promFree = null;
        public static List<t_mp_pt_item_Model> promInvalidItem = null;
        //商品类型
        public static List<t_bi_type_Model> productTypes = null;
        //收银机数据同步的客户端参数
        public static CashBoxParam sysCashBoxScreenParam = null;

        //支付插件类型
        public static EnumPaymentPlatForm PaymentPlat = EnumPaymentPlatForm.Nothing;


        //是否是灰度测试客户
        public static Boolean IsTestVersion = false;

        //是否选择全部删除标志
        public static int RabbitDelALLDataFlag = 0;
        //是否选择删除销售数据标志
        public static int RabbitDelSaleDataFlag = 0;
        //是否选择删除商品数据标志
        public static int RabbitDelVIPDataFlag = 0;
        //是否开启删除数据会保留销售数据与会员数据
        public static int RabbitDelDataFlag = 0;


        /// <summary>
        /// Shared instances created when the class is first used.
        /// </summary>
        public static IMallOrderBusiness mallOrderBusuness = new MallOrderBusiness();
        public static IimgBusiness imgBusiness = new ImgBusiness();


        public static String MachGetMallOrderAuto = null;

        public static Boolean UploadMallOrder = false;

        //支付插件
        public static List<string> payPlugins = new List<string>();
        //支付插件关闭命令
        public static List<string> payPlugin_taskkills = new List<string>();


        //待删除商品广告
        public static List<string> DeleteAdverImg = new List<string>();

        //可以被下载广告数量标霎
        public static int iAdverDownNums = 0;

        #region 获取基础信息
        /// <summary>
        /// Copies the store id from systemParam into SID on every call and resets it to 0 while no
        /// store info is loaded, so the field stays in step with the returned value.
        /// </summary>
        public static int GetSID()
        {
            if (systemParam == null || systemParam.StoreInfo == null)
            {
                SID = 0;
            }
            else
            {
                SID = systemParam.StoreInfo.id;
            }
            return SID;
        }

        /// <summary>
        /// Same refresh as GetSID, for the spid of the loaded store.
        /// </summary>
        public static int GetSPID()
        {
            if (systemParam == null || systemParam.StoreInfo == null)
            {
                SPID = 0;
            }
            else
            {
                SPID = systemParam.StoreInfo.spid;
            }
            return SPID;
        }

        public static string GetVarcharPrimaryID()
        {
            // Builds a text key from the machine number, the current time to the second as 12
            // digits (yyMMddHHmmss) and 5 random characters. With machine number "01" the result
            // is 2 + 12 + 5 = 19 characters. Two calls within one second differ only by the random
            // tail.
            return GetMachNo() + System.DateTime.Now.ToString("yyMMddHHmmss") + GetRandomString(5);
        }

        public static string GetVarcharPrimaryID(string prefix)
        {
            // Same key as the overload above, with the given prefix placed in front.
            return prefix + GetMachNo() + System.DateTime.Now.ToString("yyMMddHHmmss") + GetRandomString(5);
        }

        public static string GetFormatString(string Input)
        {
            string Output = "";
            string out1 = "";
            string out2 = "";
            // Masks a value for display. Values longer than 4 characters keep all but the last 4,
            // which become four asterisks. Values of 2 to 4 characters keep the first character
            // and star the rest, a single character becomes one asterisk, and null or blank
            // becomes empty. For example "13812345678" gives "1381234****" and "abc" gives "a**".
            if (string.IsNullOrWhiteSpace(Input))
            {
                return "";
            }
            if (Input.Length > 4)
            {
                out1 = Input.Substring(0, Input.Length - 4);
                out2 = new string('*', 4);
            }
            else
            {
                // Runs for lengths 1 to 4. For length 1 this yields an empty star string, and the
                // result is replaced by the single asterisk below.
                out1 = Input.Substring(0, 1);
                out2 = new string('*', (Input.Length - 1));
            }

            if (Input.Length == 1)
            {
                Output = "*";
            }
            else
            {
                Output = out1 + out2;
            }

            return Output;

        }

        public static string GetRandomString(int length)
        {
            // Seeds System.Random from 4 cryptographic random bytes, so separate calls get
            // unrelated seeds, then appends one character at a time from the digit and letter
            // table. A length of 0 or less returns null, because the accumulator starts as null.
            byte[] rngBytes = new byte[4];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(rngBytes);
            System.Random rand = new System.Random(BitConverter.ToInt32(rngBytes, 0));
            string refchars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string out1 = null;
            for (int i = 0; i < length; i++)
            {
                out1 += refchars.Substring(rand.Next(0, refchars.Length - 1), 1);
            }

            return out1;
        }


        public static string GetRandomMathString(int length)
        {
            string chars = "0123456789";
            var result = new StringBuilder();
            // Returns length decimal digits from a time-seeded Random. Leading zeros are kept
            // because the result is text.
            var rand = new Random();
            int max = chars.Length;
            for (int i = 0; i < length; i++)
            {
                result.Append(chars.Substring(rand.Next(max), 1));
            }
            return result.ToString();
        }

        public static String GetMachNo()
        {
            // Reads the MACH_NO parameter for the current SID only while the cache is blank. A
            // missing row leaves an empty string, which is still blank, so the database is queried
            // again on each call until a value exists.
            if (string.IsNullOrWhiteSpace(MachNo))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.MACH_NO);
                if (param != null)
                {
                    MachNo = param.value;
                }
            }

            MachNo = (string.IsNullOrWhiteSpace(MachNo)) ? "" : MachNo;
            return MachNo;
        }

        public static DateTime GetDateTimeNow()
        {
            // Formats the current time to whole seconds and parses it back, so the result carries
            // no fractional seconds. Parsing uses the current culture.
            return DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// 生成单据号 店码 + 机码 + 年月日 + 4位序列号
        /// </summary>
        /// <returns></returns>
        public static string GetBillNo()
        {
            //从数据库获取自增编码数据
            int billNoCount = GetBillNoCounter();
            int iCounter = 1;
            string sBillNo = "";
            // Starts from the saved counter and steps it by one until CheckDuplicateBillNo reports
            // the number unused, so numbers already in the database are skipped. For store code
            // "S01", machine number "02" and saved counter 41, the first candidate is S01 + 02 +
            // yyMMdd + "0042". Counters above 9999 produce five digits, since PadLeft never
            // shortens.
            do
            {
                billNoCount++;
                // Reads systemParam.StoreInfo directly, so it must be loaded before a bill number
                // is requested.
                sBillNo = systemParam.StoreInfo.code + GetMachNo() + DateTime.Now.ToString("yyMMdd") + billNoCount.ToString().PadLeft(4, '0');
                //判断数据库是否存在
            } while (DBBusiness.MasterDBBusiness.CheckDuplicateBillNo(sBillNo) && iCounter <= 10);

            //数据库中存在相同的情况则退出
            if (iCounter > 10)
            {
                CurrentBillNo = "";
                return "";
            }
            else
            {
                // Writes the counter that was used back as the BillNoCounter parameter, so the
                // next call starts after it. The counter is not tied to the date here and keeps
                // rising across days.
                List<t_bi_parameter_Model> paramModel = new List<t_bi_parameter_Model>();
                paramModel.Add(new t_bi_parameter_Model(CommBusiness.SID, CommBusiness.SPID, Constants.BillNoCounter, billNoCount.ToString(), ""));
                ParamBusiness paramBusiness = new ParamBusiness();
                paramBusiness.UpdateSpecParameter(paramModel, "");
                CurrentBillNo = sBillNo;
                return sBillNo;
            }
        }

        /// <summary>
        /// 获取最新的单据号
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentBillNo()
        {
            return CurrentBillNo;
        }


        public static int GetBillNoCounter()
        {
            //从数据库获取自增编码
            int seqno = 0;
            // Reads the persisted counter for the current SID. A missing or blank value counts as
            // 0, and a non-numeric value makes int.Parse throw.
            t_bi_parameter_Model paramModel = DBBusiness.GetParameter(CommBusiness.SID, Constants.BillNoCounter);
            if (paramModel != null && !string.IsNullOrWhiteSpace(paramModel.value))
            {
                seqno = int.Parse(paramModel.value);
            }
            return seqno;
        }

        public static String GetHWUniqueID()
        {
            // Returns a stable device id. It first tries the value stored under the current user's
            // registry key. Otherwise it uses the computed hardware hash and writes it back, so
            // later runs reuse it even if the hardware readings change. Registry read and write
            // errors are ignored, leaving the computed hash as the result, and the id is cached
            // for the life of the process.
            if (HWUniqueID == null)
            {

                String UniqueID = "";
                string KeyPath = @"SOFTWARE\Solbetec\Telrivo\Params";
                string KeyName = "HWUniqueID";
                RegistryHelper regHelper = new RegistryHelper();
                try
                {
                    if (regHelper.IsRegeditKeyExist(Microsoft.Win32.Registry.CurrentUser, KeyPath, KeyName))
                    {
                        UniqueID = regHelper.GetRegistryData(Microsoft.Win32.Registry.CurrentUser, KeyPath, KeyName);
                    }
                }
                catch (Exception ex)
                {
                }

                if (string.IsNullOrWhiteSpace(UniqueID))
                {
                    UniqueID = GetHWUniqueIDOrg();

                    try
                    {
                        regHelper.SetRegistryData(Microsoft.Win32.Registry.CurrentUser, KeyPath, KeyName, UniqueID);
                    }
                    catch (Exception)
                    {
                    }
                }

                HWUniqueID = UniqueID;
            }


            return HWUniqueID;
        }

        public static String GetHWUniqueIDOrg()
        {
            if (HWUniqueIDOrg == null)
            {
                // Concatenates the CPU, disk and MAC identifiers from HWUtil and hashes them with
                // EncryptionUtils.Md5, caching the hash after the first call.
                string UniqueIDMd5 = string.Empty;
                //获取CPU序列号代码
                UniqueIDMd5 = HWUtil.GetCpuID() + HWUtil.GetDiskID() + HWUtil.GetMacAddress();

                UniqueIDMd5 = EncryptionUtils.Md5(UniqueIDMd5);
                HWUniqueIDOrg = UniqueIDMd5;
            }

            return HWUniqueIDOrg;
        }


        public static String GetIPAddress()
        {
            // Caches the address from HWUtil on the first call, so later network changes are not
            // seen until the process restarts.
            if (HWIPAddress == null)
            {
                string UniqueIDMd5 = string.Empty;
                UniqueIDMd5 = HWUtil.GetIPAddress();
                HWIPAddress = UniqueIDMd5;
            }

            return HWIPAddress;
        }



        public static String GetLoginUserId()
        {
            // Returns "0" while systemParam or its SysUserModel is missing, otherwise the user's
            // id.
            if (systemParam == null || systemParam.SysUserModel == null)
            {
                return "0";
            }
            else
            {
                return systemParam.SysUserModel.userid;
            }

        }
        public static String GetLastRequestTime()
        {
            // Reads LAST_REQUEST_TIME for the current SID while the cache is blank and otherwise
            // falls back to a fixed default timestamp string. The default is non-blank, so once
            // applied it is kept and the database is not read again.
            if (string.IsNullOrWhiteSpace(LastRequestTime))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.LAST_REQUEST_TIME);
                if (param != null)
                {
                    LastRequestTime = param.value;
                }
            }

            LastRequestTime = (string.IsNullOrWhiteSpace(LastRequestTime)) ? "2018-01-01 00:00:00" : LastRequestTime;
            return LastRequestTime;
        }


        public static String GetLoginUserCode()
        {
            if (systemParam == null || systemParam.SysUserModel == null)
            {
                return "";
            }
            else
            {
                return systemParam.SysUserModel.code;
            }
        }


        public static String GetLastLoginAccount()
        {
            // Caches with a null check only. A stored empty string is kept, while a missing row
            // leaves null and causes another query next time. The value is read with store id 0.
            if (LastLoginAccount == null)
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(0, Constants.LAST_LOGIN_ACCOUNT);
                if (param != null)
                {
                    LastLoginAccount = param.value;
                }
            }
            return LastLoginAccount;
        }

        public static String GetLastLoginShort()
        {
            // Same null-check caching as GetLastLoginAccount, for the LAST_LOGIN_SHORT value.
            if (LastLoginShort == null)
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(0, Constants.LAST_LOGIN_SHORT);
                if (param != null)
                {
                    LastLoginShort = param.value;
                }
            }
            return LastLoginShort;
        }



        public static DateTime GetNow()
        {
            // Same second-precision current time as GetDateTimeNow.
            return DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public static String GetMachStopFlag()
        {
            // Defaults to "0". Once the field holds any value, including that default, this
            // process does not read the database again unless the field is cleared.
            if (string.IsNullOrWhiteSpace(MachStopFlag))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.MACH_STOP_FLAG);
                if (param != null)
                {
                    MachStopFlag = param.value;
                }
            }

            MachStopFlag = (string.IsNullOrWhiteSpace(MachStopFlag)) ? "0" : MachStopFlag;
            return MachStopFlag;
        }

        /// <summary>
        /// 获取最后登录账套ID
        /// </summary>
        /// <returns></returns>
        public static String GetLastLoginAccountID()
        {
            if (LastLoginStoreId == null)
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(0, Constants.LAST_LOGIN_STORE_ID);
                if (param != null)
                {
                    LastLoginStoreId = param.value;
                }
            }

            return LastLoginStoreId;
        }

        public static string GetSystemStyle()
        {
            // Reads SYSTEM_STYLE with store id 0 while the field is null and replaces a blank
            // result with "1". A missing row therefore becomes "1", which is then cached.
            if (SystemStyle == null)
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(0, Constants.SYSTEM_STYLE);
                if (param != null)
                {
                    SystemStyle = param.value;
                }
            }

            if (string.IsNullOrWhiteSpace(SystemStyle))
            {
                SystemStyle = "1";
            }

            return SystemStyle;
        }


        public static void SetPaymentPlat()
        {
            // Maps StoreInfo.paytype 1 and 2 to the two payment platforms and any other value to
            // Nothing. systemParam and its StoreInfo must be loaded, or this throws.
            switch (systemParam.StoreInfo.paytype)
            {
                case 1: PaymentPlat = EnumPaymentPlatForm.ShouQianBa;
                    break;
                case 2: PaymentPlat = EnumPaymentPlatForm.LeShua;
                    break;
                default: PaymentPlat = EnumPaymentPlatForm.Nothing;
                    break;
            }
        }


        public static String GetTimeStamp()
        {
            // Returns milliseconds since the Unix epoch: ticks are 100 ns, so dividing the tick
            // difference by 10000 gives milliseconds. The epoch is converted to local time and
            // compared with local now, which cancels the zone offset when both fall under the same
            // offset.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            long ts = (DateTime.Now.Ticks - startTime.Ticks) / 10000;
            return ts.ToString();
        }


        public static string GetTenTimestamp()
        {
            // Returns whole seconds since the Unix epoch using UTC now, a 10-digit number for
            // current dates.
            TimeSpan ts = DateTime.Now.ToUniversalTime() - new DateTime(1970, 01, 01);
            return ((long)ts.TotalSeconds).ToString();
        }

        //检查版本更新
        public static versioninfo CheckUpdate(string version)
        {
            versioninfo info = ClientSynBusiness.CheckVersion(version, "10000");
            return info;
        }

        //获取服务器端当前版本名称0是专卖版1是零售版2是服装版3是生鲜版4是母婴版
        public static int GetCloudVersion()
        {
            // Caches the CloudVersionName parameter (store id 0) and maps the stored edition name
            // to its number as listed above. A missing row or any unrecognised name also yields 0,
            // the same as the first edition.
            if (CloudVersionName == null)
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(0, Constants.CloudVersionName);
                if (param != null)
                {
                    CloudVersionName = param.value;
                }
            }

            switch (CloudVersionName)
            {
                case "专卖版": return 0;
                case "零售版": return 1;
                case "服装版": return 2;
                case "生鲜版": return 3;
                case "母婴版": return 4;
                default: return 0;
            }
        }


        public static String GetMachVipMoney()
        {
            // The empty default is blank, so while no value is stored each call queries again for
            // the current SID.
            if (string.IsNullOrWhiteSpace(MachVipMoney))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.MACH_VIP_Money);
                if (param != null)
                {
                    MachVipMoney = param.value;
                }
            }

            MachVipMoney = (string.IsNullOrWhiteSpace(MachVipMoney)) ? "" : MachVipMoney;
            return MachVipMoney;
        }


        public static String GetMachVipCharge()
        {
            // Same lookup and empty default as GetMachVipMoney, for MACH_VIP_Charge.
            if (string.IsNullOrWhiteSpace(MachVipCharge))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.MACH_VIP_Charge);
                if (param != null)
                {
                    MachVipCharge = param.value;
                }
            }

            MachVipCharge = (string.IsNullOrWhiteSpace(MachVipCharge)) ? "" : MachVipCharge;
            return MachVipCharge;
        }


        public static String GetMachineName()
        {
            string UniqueIDMd5 = string.Empty;
            // Reads Environment.MachineName on every call, without caching.
            UniqueIDMd5 = System.Environment.MachineName;
            return UniqueIDMd5;
        }

        public static String GetLastLoginInputCode()
        {
            // Same null-check caching as GetLastLoginAccount, for LAST_LOGIN_INPUTCODE.
            if (LastLoginInputCode == null)
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(0, Constants.LAST_LOGIN_INPUTCODE);
                if (param != null)
                {
                    LastLoginInputCode = param.value;
                }
            }
            return LastLoginInputCode;
        }

        public static void SetLastLoginInputCode(string inputCode)
        {
            // Saves the value as a store-independent parameter (sid and spid 0). It leaves the
            // LastLoginInputCode field untouched, so once that field is cached
            // GetLastLoginInputCode keeps returning the earlier value in this process.
            t_bi_parameter_Model param = new t_bi_parameter_Model();
            param.sid = 0;
            param.spid = 0;
            param.code = Constants.LAST_LOGIN_INPUTCODE;
            param.value = inputCode;
            param.type = "";
            DBBusiness.ParamBusiness.UpdateParameter(param);
        }




        public static void KillExe(string exename)
        {
            // Kills each running process whose ProcessName equals exename. ProcessName carries no
            // ".exe" extension, so names must be passed without it. Any exception, for example
            // from a process that cannot be ended, stops the scan and is ignored.
            try
            {
                System.Diagnostics.Process[] list = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process p in list)
                {
                    if (p.ProcessName == exename)
                    {
                        p.Kill();
                    }

                }

            }
            catch
            { }
        }

        public static void KillExe(List<string> exenames)
        {
            // Same as above for a list of names, checking each process against every name;
            // payPlugins and payPlugin_taskkills are lists of this shape.
            try
            {
                System.Diagnostics.Process[] list = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process p in list)
                {
                    foreach (var exename in exenames)
                    {
                        if (p.ProcessName == exename)
                        {
                            p.Kill();
                        }

                    }
                }

            }
            catch
            { }
        }
        public static byte[] Bitmap2Bytes(Bitmap bitmap)
        {
            try
            {
                // Encodes the bitmap as JPEG into a memory stream, rewinds the stream and copies
                // the bytes out. Any failure returns null.
                using (MemoryStream ms = new MemoryStream())
                {
                    bitmap.Save(ms, ImageFormat.Jpeg);

                    byte[] byData = new Byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(byData, 0, Convert.ToInt32(ms.Length));

                    return byData;
                }
            }
            catch { }

            return null;

        }




        public static string GetSuspendBillNo()
        {
            int billNoCount = 0;

            // Takes the highest billno with status 2 created today for this store and parses its
            // last 4 characters as a counter, then adds 1, giving yyyyMMdd plus a 4-digit counter.
            // With no such bill today the counter is 1 ("...0001"), and a maximum ending "0007"
            // gives "...0008". Trailing characters that are not digits make int.Parse throw.
            String selectSQL = String.Format("select max(billno) from t_sale_master where status = 2 and sid = {0} and date(createtime) = '{1}'", GetSID(), System.DateTime.Now.ToString("yyyy-MM-dd"));
            object ocounter = DbHelper.ExecuteScalar(selectSQL);
            if (ocounter != null && ocounter != DBNull.Value)
            {
                string scounter = ocounter.ToString();
                billNoCount = int.Parse(scounter.Substring(scounter.Length - 4));
            }
            billNoCount++;

            return System.DateTime.Now.ToString("yyyyMMdd") + billNoCount.ToString().PadLeft(4, '0');
        }

        public static bool IsWindowsXP
        {
            get
            {
                // True only on Windows NT version 5.1.
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1;
            }
        }

        public static void StartAutoElc()
        {
            // Marks scale testing as started and runs the scale's automatic initialization on the
            // calling thread with the current sysElecParam.
            bStartTest = true;
            IElecGetWeightUnit elecUnit = new ElecGetWeightUnit(sysElecParam);
            elecUnit.AutoInitElecDev();
        }

        static BackgroundWorker BWAutoElc = new BackgroundWorker();
        private static void BWAutoElc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).CancelAsync();
        }

        private static void BWAutoElc_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs the same scale initialization as StartAutoElc on the worker's thread but leaves
            // bStartTest unchanged.
            IElecGetWeightUnit elecUnit = new ElecGetWeightUnit(sysElecParam);
            elecUnit.AutoInitElecDev();
        }

        //得到颜色尺码辅助设置
        public static string GetColorSizeFlag()
        {
            // Defaults to "0" when nothing is stored. As with GetMachStopFlag, the value is then
            // kept for the life of the process.
            if (string.IsNullOrWhiteSpace(ColorSizeFlag))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.ColorSizeFlag);
                if (param != null)
                {
                    ColorSizeFlag = param.value;
                }
            }

            ColorSizeFlag = (string.IsNullOrWhiteSpace(ColorSizeFlag)) ? "0" : ColorSizeFlag;
            return ColorSizeFlag;
        }


        //得到批次辅助设置
        public static String GetBatchFlag()
        {
            // Same caching and "0" default as GetColorSizeFlag, for the batch setting.
            if (string.IsNullOrWhiteSpace(BatchFlag))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.BatchFlag);
                if (param != null)
                {
                    BatchFlag = param.value;
                }
            }

            BatchFlag = (string.IsNullOrWhiteSpace(BatchFlag)) ? "0" : BatchFlag;
            return BatchFlag;
        }


        //得到每天清理时间
        public static String GetClearAllTime(int sid)
        {
            // Once filled, the cache ignores the sid argument: the first non-blank value read is
            // returned for every later sid. An empty result is blank, so the query repeats until a
            // value exists.
            if (string.IsNullOrWhiteSpace(ClearAllTime))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(sid, Constants.ClearAllTime);
                if (param != null)
                {
                    ClearAllTime = param.value;
                }
            }

            ClearAllTime = (string.IsNullOrWhiteSpace(ClearAllTime)) ? "" : ClearAllTime;
            return ClearAllTime;
        }

        //自动获取拼音首字母
        public static string getSpell(string cnChar)
        {
            // Encodes the single character with the system default code page. A two-byte result is
            // combined high byte first into one number and checked against ascending lower bounds,
            // with 55290 as the upper bound of the last range. The first range containing the
            // number gives the letter 'A' + index; for example bytes 0xB0 0xA1 give 45217, index
            // 0, "A". Equal neighbouring bounds make empty ranges, so those letters never result.
            byte[] arrCN = Encoding.Default.GetBytes(cnChar);
            if (arrCN.Length > 1)
            {
                int area = arrCN[0];
                int pos = arrCN[1];
                int code = (area << 8) + pos;
                int[] areacode = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119,   //A B C D E F G H J    
                                    48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481};  //K L M N O P Q R S T W X Y Z    
                for (int i = 0; i < 26; i++)
                {
                    int max = 55290;
                    if (i != 25)
                    {
                        max = areacode[i + 1];
                    }
                    if (areacode[i] <= code && code < max)
                    {
                        return Encoding.Default.GetString(new byte[] { (byte)(65 + i) });
                    }
                }
                // Two-byte codes outside every range become "*", while one-byte characters such as
                // digits or Latin letters are returned unchanged below.
                return "*";
            }
            else
            {
                return cnChar;
            }
        }

        //自动翻译成汉语拼音首字母
        public static String GetChineseSpell(String strText)
        {
            // Concatenates getSpell for each character, so Chinese characters become upper-case
            // initials and one-byte characters pass through; "ab" stays "ab". Null input throws.
            int len = strText.Length;
            String myStr = "";
            for (int i = 0; i < len; i++)
            {
                myStr += getSpell(strText.Substring(i, 1));
            }
            return myStr;
        }

        public static string GetOpenDutyFunc(int sid)
        {
            // Same sid-independent caching as GetClearAllTime, but with "0" as the default, which
            // is then cached.
            if (string.IsNullOrWhiteSpace(OpenDutyFunc))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(sid, Constants.OpenDutyFunc);
                if (param != null)
                {
                    OpenDutyFunc = param.value;
                }
            }


            OpenDutyFunc = (string.IsNullOrWhiteSpace(OpenDutyFunc)) ? "0" : OpenDutyFunc;
            return OpenDutyFunc;
        }
        public static void ExcuteDosCommand(String cmd)
        {

            try
            {
                // Starts a hidden cmd with redirected streams and writes the command as one input
                // line. Closing input lets cmd exit after running it, and the method then waits
                // for that exit. Standard output is read asynchronously and discarded, since no
                // handler is attached, and all errors are ignored.
                System.Diagnostics.Process p = new System.Diagnostics.Process();        //创建进程对象
                p.StartInfo.FileName = "cmd";                //设定需要执行的命令
                p.StartInfo.UseShellExecute = false;                //不使用系统外壳程序启动
                p.StartInfo.RedirectStandardInput = true;           //可以重定向输入
                p.StartInfo.RedirectStandardOutput = true;          //可以重定向输出
                p.StartInfo.RedirectStandardError = true;           //可以重定向输出错误
                p.StartInfo.CreateNoWindow = true;                  //不创建窗口
                p.Start();
                System.IO.StreamWriter sIn = p.StandardInput;       //提供一组方法用于将字符写入流
                //开始从控制台读取信息

                p.BeginOutputReadLine();         //启动一个异步读取操作


                if (!string.IsNullOrEmpty(cmd))
                {
                    sIn.WriteLine(cmd);                             //写入命令
                }
                //开始退出
                sIn.Close();                                        //关闭
                p.WaitForExit();                                    //等待程序执行完退出进程
                p.Close();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 设置是否弹出单价框
        /// </summary>
        /// <param name="flag"></param>
        public static void SetDieJiaQi(int flag)
        {
            // Same effect as SetInputDutyAmountFlag.
            InputDutyAmountFlag = flag;
        }


        /// <summary>
        /// 设置是否弹出单价框
        /// </summary>
        /// <param name="flag"></param>
        public static void SetInputDutyAmountFlag(int flag)
        {
            InputDutyAmountFlag = flag;
        }

        public static int GetInputDutyAmountFlag()
        {
            return InputDutyAmountFlag;
        }

        public static String GetMachGetMallOrderFlag()
        {
            if (string.IsNullOrWhiteSpace(MachGetMallOrder))
            {
                // The empty default means the query repeats for the current SID while nothing is
                // stored.
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.MACH_GET_MALL_ORDER);
                if (param != null)
                {
                    MachGetMallOrder = param.value;
                }
            }

            MachGetMallOrder = (string.IsNullOrWhiteSpace(MachGetMallOrder)) ? "" : MachGetMallOrder;
            return MachGetMallOrder;
        }


        /// <summary>
        /// 获取服务器端数据库时间的最小值
        /// </summary>
        /// <returns></returns>
        public static DateTime GetSqlMinDatetime()
        {
            return MinSqlDateTime;
        }

        public static String GetMallOrderAutoFlag()
        {
            if (string.IsNullOrWhiteSpace(MachGetMallOrderAuto))
            {
                // Same caching and empty default as GetMachGetMallOrderFlag, for
                // MallOrderAutoGetFlag.
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.MallOrderAutoGetFlag);
                if (param != null)
                {
                    MachGetMallOrderAuto = param.value;
                }
            }

            MachGetMallOrderAuto = (string.IsNullOrWhiteSpace(MachGetMallOrderAuto)) ? "" : MachGetMallOrderAuto;
            return MachGetMallOrderAuto;
        }

        public static String GetSelfOperCode()
        {
            if (string.IsNullOrWhiteSpace(SelfOperCode))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.SelfOperCode);
                if (param != null)
                {
                    SelfOperCode = param.value;
                }
            }

            // Falls back to a built-in default code when nothing is stored, and that default is
            // then cached like a stored value.
            SelfOperCode = (string.IsNullOrWhiteSpace(SelfOperCode)) ? "123456" : SelfOperCode;
            return SelfOperCode;
        }

        public static String GetPrinterName()
        {
            // Reads PrnName for the current SID on every call without caching, so values saved
            // elsewhere are seen at once. A missing row gives an empty string.
            t_bi_parameter_Model param = DBBusiness.GetParameter(SID, "PrnName");
            if (param != null)
            {
                return param.value;
            }

            return "";
        }

        /// <summary>
        /// 获取打印机数据线使用的串通
        /// </summary>
        /// <returns></returns>
        public static String GetOutPackComPort()
        {
            t_bi_parameter_Model param = DBBusiness.GetParameter(SID, "OutPackComPort");
            if (param != null)
            {
                return param.value;
            }

            // Returns "NONE" when no port is stored.
            return "NONE";
        }
        /// <summary>
        /// 获取打印纸宽度
        /// </summary>
        /// <returns></returns>
        public static String GetPaperWidth()
        {
            // Uncached like GetPrinterName; a missing row gives an empty string.
            t_bi_parameter_Model param = DBBusiness.GetParameter(SID, "PrnWordWidth");
            if (param != null)
            {
                return param.value;
            }

            return "";
        }

        public static String GetPrnByUSB()
        {
            t_bi_parameter_Model param = DBBusiness.GetParameter(SID, "PrnDrvByUSB");
            if (param != null)
            {
                return param.value;
            }

            return "";
        }

        public static String GetLastLoginUserId()
        {
            if (LastLoginUserId == null)
            {
                // Null-check caching with store id 0, as in GetLastLoginAccount.
                t_bi_parameter_Model param = DBBusiness.GetParameter(0, Constants.LAST_LOGIN_USERID);
                if (param != null)
                {
                    LastLoginUserId = param.value;
                }
            }
            return LastLoginUserId;
        }

        public static String GetSelfDelProductAuthorFlag()
        {
            if (string.IsNullOrWhiteSpace(SelfDelAuthorFlag))
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(SID, Constants.SelfDelProductAuthor);
                if (param != null)
                {
                    SelfDelAuthorFlag = param.value;
                }
            }

            SelfDelAuthorFlag = (string.IsNullOrWhiteSpace(SelfDelAuthorFlag)) ? "" : SelfDelAuthorFlag;
            return SelfDelAuthorFlag;
        }

        public static String GetLastLoginUserPwd()
        {
            // Caches the LAST_LOGIN_USERPWD value in the LastLoginStorePwd field, with the same
            // null-check rule.
            if (LastLoginStorePwd == null)
            {
                t_bi_parameter_Model param = DBBusiness.GetParameter(0, Constants.LAST_LOGIN_USERPWD);
                if (param != null)
                {
                    LastLoginStorePwd = param.value;
                }
            }
            return LastLoginStorePwd;
        }

        #endregion

        #region 初始化化接口地址

        /// <summary>
        /// 验证后台返回的信息，更新支付插件和接口地址
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static void SetRegistByInfo(JObject obj)
        {
            // payPlugin must hold a JSON array of strings, or deserialization throws. It replaces
            // the list, and each name is cut at its first ".exe" so it matches Process.ProcessName
            // as KillExe compares it; "pay.exe" becomes "pay". A name starting with ".exe" stays
            // whole because the index must be above 0, and a missing or blank entry clears the
            // list.
            if (obj["payPlugin"] != null && !string.IsNullOrWhiteSpace(obj["payPlugin"].ToString()))
            {
                payPlugins = JsonConvert.DeserializeObject<List<string>>(obj["payPlugin"].ToString()).ToList();
                
                for (int i = 0; i < payPlugins.Count; i++)
                {
                    int j = payPlugins[i].IndexOf(".exe");

                    if (j > 0)
                    {
                        payPlugins[i] = payPlugins[i].Substring(0, j);
                    }
                }
            }
            else
            {
                payPlugins.Clear();
            }


            // Same replace-or-clear rule for the kill list, whose names are kept as received.
            if (obj["payPlugin_taskkill"] != null && !string.IsNullOrWhiteSpace(obj["payPlugin_taskkill"].ToString()))
            {
                payPlugin_taskkills = JsonConvert.DeserializeObject<List<string>>(obj["payPlugin_taskkill"].ToString()).ToList();
            }
            else
            {
                payPlugin_taskkills.Clear();
            }


            // Each non-blank URL updates the matching LeshuaBusiness field at once and is queued
            // for storage with sid and spid 0. URLs missing from the reply keep their current
            // values.
            List<t_bi_parameter_Model> listUpdatePms = new List<t_bi_parameter_Model>();
            if (obj["lepospayurl1"] != null && !string.IsNullOrWhiteSpace(obj["lepospayurl1"].ToString()))
            {
                LeshuaBusiness.lepospayurl1 = obj["lepospayurl1"].ToString();
                listUpdatePms.Add(new t_bi_parameter_Model(0, 0, Constants.LePosPayURL1, LeshuaBusiness.lepospayurl1,""));
            }

            if (obj["lepospayurl2"] != null && !string.IsNullOrWhiteSpace(obj["lepospayurl2"].ToString()))
            {
                LeshuaBusiness.lepospayurl2 = obj["lepospayurl2"].ToString();
                listUpdatePms.Add(new t_bi_parameter_Model(0, 0, Constants.LePosPayURL2, LeshuaBusiness.lepospayurl2, ""));
            }

            if (obj["lepospayurl3"] != null && !string.IsNullOrWhiteSpace(obj["lepospayurl3"].ToString()))
            {
                LeshuaBusiness.lepospayurl3 = obj["lepospayurl3"].ToString();
                listUpdatePms.Add(new t_bi_parameter_Model(0, 0, Constants.LePosPayURL3, LeshuaBusiness.lepospayurl3, ""));
            }

            // Persists only when at least one URL arrived, in a single UpdateParameter call.
            if (listUpdatePms.Count() > 0)
            {
                CompareSynBusiness syncm = new CompareSynBusiness();
                syncm.UpdateParameter(listUpdatePms);
            }
        }
        #endregion
    }
}
