/*
 * Pushes the product list in DownProductsList to networked label scales and sends cancel-tare
 * commands to the attached scale. ElecDownLoadProc is the entry point. It writes the scale IP
 * list, exports the products with ElecExportFile, stores the products in DownProductsList, then
 * picks one DownTo* routine by scale name; every routine returns an ElecDownloadRet holding a
 * message and a success flag. Some routines talk to the scale through native calls: connect, send
 * the PLU records, disconnect. Others write an ini or text file and then run an external program
 * or DataSend. The SDK path shares sAclasSDK_Info, sIpAddr and DownLoadState with its progress
 * callback, and ElecDecTare works from the configured scale name and serial port.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Data;
using Models.DeviceModels;
using Models.DBModels;
using ElecGetWeight.IBaseGetWeight;
using SeviceLayer;
using SeviceLayer.DbService;
using SeviceLayer.InterfaceService;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {

       /// <summary>
        /// 订尖秤 - 通讯库3.0,2008-12接口
       /// </summary>
       /// <param name="DownElecList"></param>
       /// <returns></returns>
        public ElecDownloadRet DownToDingJian_bak(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Handles each scale that has an IP. It connects with PBusConnectEx, sends each
            // product as a single-record PLUCluster through PBusTransferPLUCluster, then
            // disconnects. The result is a success only when the number of scales that reach the
            // disconnect step equals DownElecList.Count. A skipped entry with no IP therefore
            // turns the whole result into a failure, and the caller then gets the collected
            // ErrorInfo text.
            ElecDownloadRet ElecDownRet = new ElecDownloadRet();
            string ErrorInfo = "";
            int DownSuccessCount = 0;
            // LackDays is the shelf life in days stamped on every PLU and stays 0 when the
            // retention setting is empty. A non-numeric setting makes Convert.ToInt32 throw here,
            // before the scale loop and outside any try, so the exception leaves the method.
            int LackDays = 0;

            #region 参数预处理
            if (!string.IsNullOrEmpty(SYSElecParam.DigitalScaleBarCodeRetention))
            {
                LackDays = Convert.ToInt32(SYSElecParam.DigitalScaleBarCodeRetention);
            }
            #endregion

            foreach (var DownElecDevItem in DownElecList)
            {
                ElecDevItem ElecDevItem = DownElecDevItem;
                if (string.IsNullOrEmpty(ElecDevItem.ipaddress))
                    continue;

                string ipaddress = ElecDevItem.ipaddress;
                // Both paths are absolute under the application base directory, and the same pair
                // is passed on every connect.
                string cluster_pathname = AppDomain.CurrentDomain.BaseDirectory + "lfzk.dat";//数据文件(cluster.dat)的绝对路径名
                string sys_cfgname = AppDomain.CurrentDomain.BaseDirectory + "system.cfg";//系统配置文件(system.cfg)的绝对路径名
                Log4NetService.NotesToFile2("准备调用PBusConnectEx");
                var connectResult = PBusConnectEx(cluster_pathname, sys_cfgname, ipaddress);
                // A negative return means no connection. The message records the code and both
                // paths, and the scale is skipped without being counted.
                if (connectResult < 0)
                {
                    ErrorInfo = ErrorInfo + ElecDevItem.ipaddress + "传输失败!\r\n" + connectResult + "\r\n" + cluster_pathname + "\r\n" + sys_cfgname;
                    continue;
                }
                Log4NetService.NotesToFile2("调用PBusConnectEx成功");

                #region 参数预处理
                var groupCode = SYSElecParam.DigitalScaleBarCodeId;
                var barCodeMode = SYSElecParam.DigitalScaleBarCodeType;
                //        1 =CB_ITF14
                //        2 =CB_EAN13
                //        4 =CB_EAN8
                //        7 =CB_Variable
                int barType = 2;   //商品条码 EAN13
                // Only the setting values "12" and "07" are accepted. Any other value records an
                // error and skips this scale after its connection was already opened.
                switch (barCodeMode)
                {
                    case "12":
                        barType = 2;   //商品条码 EAN13
                        break;
                    case "07":
                        barType = 7;   //商品条码 Variable
                        break;
                    default:
                        ErrorInfo += ElecDevItem.ipaddress + "电子秤商品条码方式暂不支持,请检查!\r\n";
                        continue;
                }
                #endregion

                try
                {
                    // One PLUCluster carrying a single PLU in Data1 is reused for the whole
                    // product loop: each product overwrites the same fields right before its own
                    // transfer call.
                    PLUCluster cluster = new PLUCluster();
                    cluster.Data1 = new PLU();
                    foreach (t_bi_product_Model p in DownProductsList)
                    {
                        var name = string.Empty;
                        // Names longer than 36 characters keep only their first 36. For example, a
                        // 40-character name loses its last 4 characters.
                        if (p.name.Length > 36)
                        {
                            name = p.name.Substring(0, 36);
                        }
                        else
                        {
                            name = p.name;
                        }
                        // An empty code is replaced by the barcode on the product object itself,
                        // so the change stays in DownProductsList for later calls.
                        if (string.IsNullOrWhiteSpace(p.code))
                        {
                            p.code = p.barcode;//放秤物体编号
                        }
                        string code = p.code;
                        long lfcode;
                        // TryParse leaves lfcode at 0 when the code is not numeric, so "A12"
                        // becomes 0. A non-numeric group code likewise gives department 0.
                        long.TryParse(code, out lfcode);//快捷码
                        int iDeptment;
                        int.TryParse(groupCode, out iDeptment);//热敏秤-部门

                        //商品名称
                        cluster.Data1.Name = name;
                        //放秤物体编码
                        cluster.Data1.Code = code;
                        //快捷码 (0~999)
                        cluster.Data1.Lfcode = lfcode;
                        // The unit price below is sent in hundredths after rounding to two places.
                        // For example, a sellprice of 3.5 becomes 350.
                        cluster.Data1.BarCode = barType;
                        //热敏秤-部门
                        cluster.Data1.Deptment = iDeptment;
                        //商品价格（0.01－999999.99）
                        cluster.Data1.UnitPrice = (long)(Math.Round(p.sellprice, 2) * 100);
                        //计价单位(有效值1~13)
                        if (p.pricetype.ToString() == "1")
                        {
                            // Only pricetype "1" is treated as weighed here, and the configured
                            // unit text decides between 4 and 7. Every other pricetype gets 9.
                            // DownToRongDa instead treats "2" as weighed.
                            if (SYSElecParam.DigitalScaleUnit.Contains("千克"))
                            {
                                cluster.Data1.WeightUnit = 4;        //4--KG 千克
                            }
                            else
                            {
                                cluster.Data1.WeightUnit = 7;        //E
                            }
                        }
                        else
                        {
                            cluster.Data1.WeightUnit = 9;        //9-EACH 件
                        }
                        //保鲜期 (0~999天)
                        cluster.Data1.ShlefTime = LackDays;
                        //包装类型(0-ITEM 商品，1-人工去皮， 2-标准皮重1 )
                        cluster.Data1.PackageType = 0;

                        Log4NetService.NotesToFile2("准备调用PBusTransferPLUCluster");
                        var res = PBusTransferPLUCluster(ref cluster);
                        // A failed transfer records its code and moves on to the next product. It
                        // does not stop the scale, which is still counted as a success after the
                        // loop.
                        if (res < 0)
                        {
                            ErrorInfo = ErrorInfo + ElecDevItem.ipaddress + "传输失败!\r\n" + res;
                            continue;
                        }
                        Log4NetService.NotesToFile2("调用PBusTransferPLUCluster成功");
                    }

                    // The disconnect and the success count are reached only when the product loop
                    // finishes without an exception. A thrown exception jumps to the catch and
                    // skips both.
                    PBusDisConnectEx(ipaddress);
                    ErrorInfo = ErrorInfo + ElecDevItem.ipaddress + "传输成功!\r\n";
                    DownSuccessCount++;
                }
                catch (System.Exception ex)
                {
                    // The exception text is added to ErrorInfo and logged, and the loop goes on
                    // with the next scale.
                    ErrorInfo += ex.Message;
                    Log4NetService.NotesToFile(ex.Message);
                }
            }

            if (DownSuccessCount == DownElecList.Count)
            {
                ElecDownRet.DownloadRetStr = "下传成功";
                ElecDownRet.DownloadSuccess = true;
                return ElecDownRet;
            }
            else
            {
                ElecDownRet.DownloadRetStr = ErrorInfo;
                ElecDownRet.DownloadSuccess = false;
                return ElecDownRet;
            }
        }

        public ElecDownloadRet DownToYouSheng(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Writes a tab-separated scale list to ysdzc_down.txt and starts JHMA.exe from the
            // application folder without waiting for it. No product data is written here. The
            // method returns DownloadSuccess false in both of its return paths: when the program
            // is missing, and when it has been started with the message 导出开始.
            ElecDownloadRet ElecDownRet = new ElecDownloadRet();

            string elecdev_string = string.Empty;
            string fileName = AppDomain.CurrentDomain.BaseDirectory + "ysdzc_down.txt";

            foreach (var DownElecDevItem in DownElecList)
            {
                ElecDevItem ElecDevItem = DownElecDevItem;
                if (string.IsNullOrEmpty(ElecDevItem.ipaddress))
                    continue;

                elecdev_string += "1" + "\t" + ElecDevItem.ipaddress + "\t" + ElecDevItem.des + "\r\n";
            }
            // The list file is written even when no scale had an IP, in which case it is written
            // empty.
            CreateFile(fileName, elecdev_string);

            boolElecDown = true;
            boolElecDown = false;

            // The program check comes after the file is written, so ysdzc_down.txt exists even
            // when JHMA.exe is missing.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "JHMA.exe"))
            {
                ElecDownRet.DownloadRetStr = AppDomain.CurrentDomain.BaseDirectory + "JHMA.exe 不存在！请从驱动程序目录下复制。";
                ElecDownRet.DownloadSuccess = false;
                return ElecDownRet;
            }

            // Process.Start returns at once, so the result cannot say whether the transfer
            // finished.
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + "JHMA.exe");

            ElecDownRet.DownloadRetStr = "导出开始！";
            ElecDownRet.DownloadSuccess = false;
            return ElecDownRet;
        }

        public ElecDownloadRet DownToDiBao(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Builds dibalscopScales.ini with one section per scale and dibalscopItems.txt with
            // one line per product, then hands both to DataSend. Only a reply equal to "OK",
            // ignoring case, counts as success.
            ElecDownloadRet ElecDownRet = new ElecDownloadRet();

            string ItemsAllLine = AppDomain.CurrentDomain.BaseDirectory + "dibalscopScales.ini";
            string DownloadAllList = string.Empty;
            string ScaleModel = SYSElecParam.DigitalDiaoBaoScaleType;
            // Setting values "1" to "3" are turned into model names. Any other value is written to
            // the ini unchanged.
            switch (ScaleModel)
            {
                case "1":
                    ScaleModel = "K series";
                    break;
                case "2":
                    ScaleModel = "LSERIES";
                    break;
                case "3":
                    ScaleModel = "GAMMA500";
                    break;
            }

            string type = SYSElecParam.DigitalDiaoBaoPortType;
            switch (type)
            {
                case "0-RS232":
                    type = "0";
                    break;
                case "1-TCP":
                    type = "1";
                    break;
                case "2-UDP":
                    type = "2";
                    break;
            }

            //秤热键位置冲突
            string KeyType = "";
            // Keytype is "1" only when the same-PLU setting is exactly "1". Anything else,
            // including empty, gives "0".
            if (SYSElecParam.DigitalDiaoBaoSamePLU == "1")
            {
                KeyType = "1";
            }
            else
            {
                KeyType = "0";//秤热键冲突
            }

            // The ini is deleted first, so scale sections left by an earlier run with more scales
            // cannot remain next to the new ones.
            if (File.Exists(ItemsAllLine))
            {
                File.Delete(ItemsAllLine);
            }
            INIFileService ini = new INIFileService(ItemsAllLine);
            // scales starts at 0 and is overwritten with the final count after the loop, so the
            // header matches the number of sections written.
            ini.IniWriteValue("config", "scales", "0");//头文件
            ini.IniWriteValue("config", "showWindow", "1");
            ini.IniWriteValue("config", "closeTime", "1");
            ini.IniWriteValue("config", "Keytype", KeyType);

            int iScale = 0;

            foreach (var DownElecDevItem in DownElecList)
            {
                ElecDevItem ElecDevItem = DownElecDevItem;
                if (string.IsNullOrEmpty(ElecDevItem.ipaddress))
                    continue;

                // iScale counts only scales with an IP, so sections are numbered without gaps. If
                // the first listed scale has no IP, the second becomes scale01 and the third
                // scale02. The 100th section is named scale100.
                iScale++;

                string section = "scale" + iScale.ToString().PadLeft(2, '0');
                ini.IniWriteValue(section, "MasterAddress", ElecDevItem.weigher_no);
                ini.IniWriteValue(section, "IpAddress", ElecDevItem.ipaddress);
                ini.IniWriteValue(section, "TxPort", "");
                ini.IniWriteValue(section, "RxPort", "");
                ini.IniWriteValue(section, "Model", ScaleModel);
                ini.IniWriteValue(section, "Display", "");
                ini.IniWriteValue(section, "section", "0");
                ini.IniWriteValue(section, "Group", "0");
                ini.IniWriteValue(section, "LogsPath", AppDomain.CurrentDomain.BaseDirectory);
                ini.IniWriteValue(section, "BlanceName", ElecDevItem.weigher_name);
            }
            ini.IniWriteValue("config", "scales", iScale.ToString()); //增加文件尾部称数

            #region 生成商品文件
            ItemsAllLine = AppDomain.CurrentDomain.BaseDirectory + "dibalscopItems.txt";
            DownloadAllList = "";
            // Each product becomes one comma-separated line. For example, code "42" with price 3.5
            // and name "Apple" gives "00042,000,3.50,Apple,0,0,1,0,0,0,0". A price of 0.5 is
            // formatted by "##.00" as ".50". A code longer than five digits is not shortened, and
            // a non-numeric code becomes 00000.
            foreach (t_bi_product_Model p in DownProductsList)
            {
                // As in the other routines, an empty code is filled from the barcode on the shared
                // product object.
                if (string.IsNullOrWhiteSpace(p.code))
                {
                    p.code = p.barcode;
                }
                long itemnumber;
                long.TryParse(p.code, out itemnumber);
                int DECCounter = 0;
                string rank = "0";
                string isOnSale = "1";
                string isManualEntry = "0";
                string CardID = "0";
                string TareType = "0";
                string Reserved = "0";

                DownloadAllList +=
                    itemnumber.ToString().PadLeft(5, '0') + "," +
                    DECCounter.ToString().PadLeft(3, '0') + "," +
                    Math.Round(p.sellprice, 2).ToString("##.00") + "," +
                    p.name + "," +
                    '0' + "," +
                    rank + "," +
                    isOnSale + "," +
                    isManualEntry + "," +
                    CardID + "," +
                    TareType + "," +
                    Reserved + "\r\n";
            }

            CreateFile(ItemsAllLine, DownloadAllList, "Unicode");
            #endregion

            string ResultStr = string.Empty;
            try
            {
                // Only AccessViolationException is caught here. Other exceptions leave this method
                // and are turned into a failed result by the catch in ElecDownLoadProc.
                ResultStr = DataSend();
            }
            catch (AccessViolationException e)
            {
                ElecDownRet.DownloadRetStr = "错误信息：" + e.Message;
                ElecDownRet.DownloadSuccess = false;
                return ElecDownRet;
            }

            if (ResultStr.ToUpper() != "OK")
            {
                ElecDownRet.DownloadRetStr = "电子秤下载失败:" + ResultStr;
                ElecDownRet.DownloadSuccess = false;
                return ElecDownRet;
            }
            else
            {
                ElecDownRet.DownloadRetStr = ResultStr;
                ElecDownRet.DownloadSuccess = true;
                return ElecDownRet;
            }

        }

        /// <summary>
        /// Kills every running process whose ProcessName, the name without ".exe", equals exename
        /// exactly. The try wraps the whole loop, so the first exception, for example from a
        /// process that refuses Kill, silently ends the search and leaves later matches running.
        /// </summary>
        public static void KillThirdExe(string exename)
        {
            try
            {
                Process[] myproc = Process.GetProcesses();
                foreach (Process item in myproc)
                {
                    if (item.ProcessName == exename)
                    {
                        item.Kill();
                    }
                }
            }
            catch
            {
            }
        }

        public ElecDownloadRet DownToSGSM110(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Checks that ElecDownLoadSGSM110.exe exists, ends any copy already running, starts a
            // new one with the argument "PLU下载", and reports success as soon as it has started.
            // The scale addresses reach that program through SGSM110.txt, which ElecDownLoadProc
            // writes before calling this method.
            ElecDownloadRet ElecDownRet = new ElecDownloadRet();
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "ElecDownLoadSGSM110.exe"))
            {
                ElecDownRet.DownloadRetStr = AppDomain.CurrentDomain.BaseDirectory + "ElecDownLoadSGSM110.exe 不存在！请从驱动程序目录下复制。";
                ElecDownRet.DownloadSuccess = false;
                return ElecDownRet;
            }

            //清理一次任务
            KillThirdExe("ElecDownLoadSGSM110");
            ElecDownRet.DownloadRetStr = "开始启动上传";
            ElecDownRet.DownloadSuccess = true;

            // Killing first ensures the new start is the only running copy.
            StartThirdExe(AppDomain.CurrentDomain.BaseDirectory + "ElecDownLoadSGSM110.exe", "PLU下载");

            return ElecDownRet;
        }

        public ElecDownloadRet DownToRongDa(ObservableCollection<ElecDevItem> DownElecList)
        {
            // For each scale it connects with rtscaleConnectEx and clears its PLU data. It then
            // builds one PLU_RLS1000 per product, sends the records in clusters of four, sends up
            // to three hotkey pages of 84 codes, and disconnects. An entry without an IP counts as
            // a success, so only scales that have an IP and fail make the result false.
            ElecDownloadRet ElecDownRet = new ElecDownloadRet();
            
            string info = "";
            int success = 0;

            if (!Directory.Exists(".\\RLS1000"))
            {
                Directory.CreateDirectory(".\\RLS1000");
            }

            string cluster_filename = AppDomain.CurrentDomain.BaseDirectory + "\\RLS1000\\lfzk.dat";
            string sys_cfgpathname = AppDomain.CurrentDomain.BaseDirectory + "\\RLS1000\\system.cfg";

            foreach (var item in DownElecList)
            {
                ElecDevItem ElecDevItem = item;
                if (string.IsNullOrEmpty(ElecDevItem.ipaddress))
                {
                    // Counting blank-IP entries as successes lets success reach DownElecList.Count
                    // when every real scale succeeds.
                    success++;
                    continue;
                }

                int res = rtscaleConnectEx(cluster_filename, sys_cfgpathname, ElecDevItem.ipaddress);
                if (res < 0)
                {
                    info += ElecDevItem.ipaddress + "连接失败\r\n";
                    continue;
                }

                // Old PLU data is cleared before the new records are sent. If the clear fails,
                // this scale is skipped and not counted.
                res = rtscaleClearPLUData();
                if (res < 0)
                {
                    info += ElecDevItem.ipaddress + "清除PLU失败\r\n";
                    continue;
                }


                #region 参数预处理
                string barcodemode = SYSElecParam.DigitalScaleBarCodeType;
                int barType = 2;
                // An unknown barcode mode keeps barType 2 here, whereas DownToDingJian_bak skips
                // the scale in that case.
                switch (barcodemode)
                {
                    case "12":
                        barType = 2;
                        break;
                    case "07":
                        barType = 7;
                        break;
                }


                int totalCount = DownProductsList.Count;
                int currentCount = 0;
                // The array has one slot per product and is rebuilt for every scale, and
                // currentCount tracks the next slot to fill.
                PLU_RLS1000[] Plu = new PLU_RLS1000[totalCount];

                string groupCode = SYSElecParam.DigitalScaleBarCodeId;
                #endregion
                foreach (t_bi_product_Model p in DownProductsList)
                {
                    var name = string.Empty;
                    if (p.name.Length > 36)
                    {
                        name = p.name.Substring(0, 36);
                    }
                    else
                    {
                        name = p.name;
                    }
                    Plu[currentCount].Name = name;
                    if (string.IsNullOrWhiteSpace(p.code))
                    {
                        p.code = p.barcode;
                    }
                    string code = p.code;
                    // A code that is not numeric or is empty fails this scale, as in DownToDingJianLS6.
                    try
                    {
                        // Convert.ToInt32 throws on an empty code, a non-numeric code or a value
                        // outside the int range. The message is recorded, res becomes -1, and the
                        // product loop stops, so the scale is disconnected and skipped below.
                        Plu[currentCount].LFcode = Convert.ToInt32(code);
                    }
                    catch (Exception exp)
                    {
                        info += ElecDevItem.ipaddress + " " + code + ":" + exp.Message + "\r\n";
                        res = -1;
                        break;
                    }
                    Plu[currentCount].Code = code;
                    Plu[currentCount].BarCode = barType;
                    var t = p.pricetype.ToString();
                    int iDeptment;
                    int.TryParse(groupCode, out iDeptment);
                    // pricetype "2" is sent with weight unit 4 and every other pricetype with 7.
                    // The group number is the same in both branches, and a non-numeric group code
                    // gives 0.
                    if (t == "2")
                    {//重量价
                        Plu[currentCount].WeightUnit = 4;	//计价单位(有效值1~13) - 公斤
                        Plu[currentCount].Deptment = iDeptment;	//组号 
                    }
                    else
                    {
                        Plu[currentCount].WeightUnit = 7;	//计价单位(有效值1~13) - 件
                        Plu[currentCount].Deptment = iDeptment;	//组号 
                    }
                    // The price is sent in hundredths, so 12.5 becomes 1250.
                    Plu[currentCount].UnitPrice = (int)(Math.Round(p.sellprice, 2) * 100);	//商品价格（0.0－999999.99）
                    Plu[currentCount].Tare = 0;	//皮重(g) （0－3000g）
                    Plu[currentCount].PackageType = 0;	//包装类型 0 – 称量商品，1 – 定量包装
                    Plu[currentCount].PackageWeight = 0;
                    Plu[currentCount].Tolerance = 0;
                    // Rebate is set to the first byte of "d" in the system default encoding.
                    var s = Encoding.Default.GetBytes("d");
                    Plu[currentCount].Rebate = s[0];

                    int life = 0;
                    if (!string.IsNullOrEmpty(SYSElecParam.DigitalScaleBarCodeRetention))
                    {
                        // The retention setting is read again for every product. A non-numeric
                        // value throws outside any try here and leaves the method, so
                        // ElecDownLoadProc reports it as a failure.
                        life = Convert.ToInt32(SYSElecParam.DigitalScaleBarCodeRetention);
                    }
                    Plu[currentCount].ShlefTime = life;	//保鲜期 (0~999天) 系统的默认设置天数

                    currentCount++;
                }
                if (res < 0)
                {
                    rtscaleDisConnectEx(ElecDevItem.ipaddress);
                    continue;
                }


                //下载商品
                if (Plu.Length > 0)
                {
                    //第一部分：商品信息数据将从高端口下传
                    int cluster_groupNo = Plu.Length / 4 + (Plu.Length % 4 > 0 ? 1 : 0);
                    // The number of clusters is the product count divided by four, rounded up.
                    // With 10 products that gives 2 + 1 = 3 clusters, and the last one holds
                    // records 8 and 9 plus two padding slots.
                    for (int i = 0; i < cluster_groupNo; i++)
                    {
                        PLU_RLS1000[] pluCluster = new PLU_RLS1000[4];
                        //extract a new PLU cluster
                        for (int k = 0; k < 4; k++)
                        {
                            if ((i * 4 + k) < Plu.Length)
                            {
                                pluCluster[k] = Plu[i * 4 + k];
                            }
                            else
                            {//算法上，只有最后一次会碰到这样的情况
                                // Padding slots get an empty Code and Name, and their other fields
                                // keep their default values.
                                pluCluster[k].Code = "";
                                pluCluster[k].Name = "";
                            }
                        }
                        try
                        {
                            res = rtscaleTransferPLUCluster(pluCluster);	//use 7500h to port	
                        }
                        catch (Exception Err)
                        {
                            info += Err.Message + "\r\n";
                            res = -1;
                        }
                        if (res < 0)
                        {
                            // The first failed cluster stops the rest. The scale is then reported
                            // as 下传失败 and not counted.
                            break;							// end of transfering commodity data
                        }
                    }
                    if (res < 0)
                    {
                        info += ElecDevItem.ipaddress + "下传失败\r\n";
                        continue;
                    }
                    //第二部分： 商品热键将从高端口下传
                    cluster_groupNo = Plu.Length / 84 + (Plu.Length % 84 > 0 ? 1 : 0);
                    // The number of hotkey pages is the product count divided by 84, rounded up
                    // and capped at 3, so at most 252 products get a hotkey. With 200 products
                    // that gives 3 pages; with 300 it gives 4, capped to 3.
                    if (cluster_groupNo > 3)
                        cluster_groupNo = 3;
                    for (int i = 0; i < cluster_groupNo; i++)
                    {
                        int[] PluHotkey = new int[84];
                        //extract a new hotkey cluster
                        for (int k = 0; k < 84; k++)
                        {
                            // Slots past the last product on the final page stay 0.
                            if ((i * 84 + k) < Plu.Length)
                                PluHotkey[k] = Plu[i * 84 + k].LFcode;
                        }
                        try
                        {
                            // The loop index i is passed along as the page number, 0 to 2.
                            res = rtscaleTransferHotkey(PluHotkey, i);	//use 7500h to port			
                        }
                        catch (Exception Err)
                        {
                            info += Err.Message + "\r\n";
                            res = -1;
                        }

                        if (res < 0)
                        {
                            break;
                        }
                    }
                    if (res < 0)
                    {
                        info += ElecDevItem.ipaddress + "热键传输失败\r\n";
                        continue;
                    }
                }

                // Reached when every cluster and page succeeded, or straight away when there are
                // no products.
                rtscaleDisConnectEx(ElecDevItem.ipaddress);
                info += ElecDevItem.ipaddress + "传送成功";
                
                success++;
                
            }

            // Blank-IP entries were counted as successes above, so this holds when every scale
            // with an IP completed.
            if (DownElecList.Count== success)
            {
                ElecDownRet.DownloadRetStr = info;
                ElecDownRet.DownloadSuccess = true;
                return ElecDownRet;
            }
            else
            {
                ElecDownRet.DownloadRetStr = info;
                ElecDownRet.DownloadSuccess = false;
                return ElecDownRet;
            }
        }

        #region 艾科伦SDK

        /// <summary>
        /// IP地址转数值
        /// </summary>
        /// <param name="sHost"></param>
        /// <returns></returns>
        private uint MakeHostToDWord(string sHost)
        {
            int i;
            String[] s;
            UInt32 dwIPV4Add = 0;

            //分割
            s = sHost.Split('.');
            //如果不是4部分组成，返回0；
            if (s.Length != 4)
                return dwIPV4Add;

            for (i = 0; i < s.Length; i++)
            {
                if (Convert.ToUInt32(s[i]) >= 0 && Convert.ToUInt32(s[i]) <= 255)
                    dwIPV4Add = dwIPV4Add + Convert.ToUInt32((Convert.ToUInt32(s[i])) << (3 - i) * 8);
                else
                    return dwIPV4Add;
            }
            return dwIPV4Add;
        }

        /// <summary>
        /// 执行结果错误提示
        /// </summary>
        /// <param name="nErrorCode"></param>
        public void AclasSDK_OnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData)
        {
            // This callback writes to shared fields, and sIpAddr is read at the moment it runs.
            // Code 1 adds nothing, code 0 records the total, and any other code is logged as a
            // failure. DownLoadState keeps the last code for DownToDingJian_AclasSDK.
            DownLoadState = nErrorCode;
            // Success lines carry the task total, for example "<ip> 传输成功,共120条". Code 2 is written
            // as an abort, and every other failing code as a failure.
            switch (nErrorCode)
            {
                case 0:
                    sAclasSDK_Info = sAclasSDK_Info + String.Format("{0} 传输成功,共{1}条", sIpAddr, Total) + "\r\n";
                    break;
                case 2:
                    sAclasSDK_Info = sAclasSDK_Info + String.Format("{0} 传输被中止!", sIpAddr) + ",错误代码：" + nErrorCode + "\r\n";
                    break;
                case 1:
                    break;
                default:
                    sAclasSDK_Info = sAclasSDK_Info + String.Format("{0} 传输失败!", sIpAddr) + ",错误代码：" + nErrorCode + "\r\n";
                    break;
            }

        }

        #endregion

        /// <summary>
        /// 顶尖 - AclasSDK.dll,2013-07
        /// </summary>
        /// <param name="DownElecList"></param>
        /// <returns></returns>
        public ElecDownloadRet DownToDingJian_AclasSDK(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Initializes the SDK once. For each scale it turns the IP into a number, looks the
            // device up with AclasSDK_GetDevicesInfo, and runs one task with AclasSDK_ExecTaskA,
            // passing the DigitalScaleDefaultExport setting as its string argument.
            // AclasSDK_WaitForTask blocks until that task ends, while progress arrives through
            // AclasSDK_OnProgressEvent. Entries without an IP are not counted in i, so any such
            // entry makes the result false.
            ElecDownloadRet ElecDownRet = new ElecDownloadRet();

            string sInfo = SYSElecParam.DigitalScaleDefaultExport;  //新增商品默认热键号
            uint lDeviceIP = 0;
            uint dwOption = 0;
            int i = 0;
            // Cleared so that the returned text covers only this run.
            sAclasSDK_Info = "";

            //初始化SDK
            AclasSDK_Initialize(IntPtr.Zero);
            foreach (var item in DownElecList)
            {
                try
                {
                    ElecDevItem ElecDevItem = item;
                    // sIpAddr must be set before the task starts, because the callback reads it to
                    // label its messages.
                    sIpAddr = ElecDevItem.ipaddress;
                    if (string.IsNullOrEmpty(sIpAddr))
                        continue;

                    lDeviceIP = MakeHostToDWord(sIpAddr);
                    TASSDKDeviceInfo TehEthDevInfo = new TASSDKDeviceInfo();

                    //SDK方式
                    if (AclasSDK_GetDevicesInfo(lDeviceIP, 0, 0, ref TehEthDevInfo))
                    {
                        // The delegate is held in a local and passed to GC.KeepAlive after the
                        // wait. This keeps the collector from reclaiming it while native code can
                        // still call it.
                        TASSDKOnProgressEvent OnProgressEvent = new TASSDKOnProgressEvent(AclasSDK_OnProgressEvent);
                        // Resetting to 0 before each task means a task that never calls back still
                        // counts as completed.
                        DownLoadState = 0;
                        AclasSDK_WaitForTask(
                            AclasSDK_ExecTaskA(TehEthDevInfo.Addr, TehEthDevInfo.Port, TehEthDevInfo.ProtocolType,
                            0, dwOption, sInfo, OnProgressEvent, IntPtr.Zero));
                        GC.KeepAlive(OnProgressEvent);
                        // i counts scales whose task ended without a failure code (2 or above) from
                        // the callback.
                        if (DownLoadState <= 1)
                            i++;
                    }
                    else
                    {
                        // A failed device lookup is reported as an invalid address, and the scale
                        // is not counted.
                        sAclasSDK_Info = sAclasSDK_Info + sIpAddr + " 是无效的电子秤地址\r\n";
                    }
                }
                catch (System.Exception ex)
                {
                    sAclasSDK_Info += ex.Message;
                    AclasSDK_Finalize();
                }
            }

            AclasSDK_Finalize();

            if (DownElecList.Count == i)
            {
                ElecDownRet.DownloadRetStr = sAclasSDK_Info;
                ElecDownRet.DownloadSuccess = true;
                return ElecDownRet;
            }
            else
            {
                ElecDownRet.DownloadRetStr = sAclasSDK_Info;
                ElecDownRet.DownloadSuccess = false;
                return ElecDownRet;
            }
        }

        /// <summary>
        /// 专用条码称导出处理
        /// </summary>
        /// <param name="sTranElecName">电子秤名称</param>
        /// <param name="ProductList"></param>
        /// <returns>0：导出正常 -1：导出错误</returns>
        public ElecDownloadRet ElecExportProc(string sTranElecName, ObservableCollection<t_bi_product_Model> ProductList)
        {

            // Exports the products through ElecExportFile without contacting any scale. The target
            // is the first configured device's logpath when that is not blank, and output.txt in
            // the application base otherwise. The name "NONE" returns a default ElecDownloadRet.
            ElecDownloadRet ElecDownRet = new ElecDownloadRet();

            string ElecName = sTranElecName;
            string sIpAddrs = "";

            //SGSM110生成ipaddress数据
            if (!string.IsNullOrWhiteSpace(sIpAddrs) && ElecName == "寺岗SM-110")
            {
                byte[] sData = Encoding.GetEncoding("gb2312").GetBytes(sIpAddrs);
                FileStream fs_sm110 = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "SGSM110.txt",
                    FileMode.Create);
                fs_sm110.Write(sData, 0, sData.Length);
                fs_sm110.Close();
                fs_sm110.Dispose();
            }
            if (ElecName == "NONE")
            {
                return ElecDownRet;
            }

            List<ElecDevItem> DevLst = new List<ElecDevItem>();
            try
            {
                // If reading the device list throws, DevLst stays the empty list created above, so
                // the output.txt branch is taken.
                DevLst = GetElecDevList<ElecDevItem>();
            }
            catch (Exception e)
            {
                Log4NetService.NotesToFile("条码称下传列表生成异常：" + e.Message);
            }
            if (DevLst != null)
            {
                if (DevLst.Count > 0)
                {
                    if (!string.IsNullOrWhiteSpace(DevLst[0].logpath))
                    {
                        ElecDownRet = ElecExportFile(ProductList, DevLst[0].logpath);
                    }
                    else
                    {
                        ElecDownRet = ElecExportFile(ProductList, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "output.txt");
                    }
                }
                else
                {
                    ElecDownRet = ElecExportFile(ProductList, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "output.txt");
                }
            }
            else
            {
                ElecDownRet = ElecExportFile(ProductList, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "output.txt");
            }
            return ElecDownRet;
        }

        /// <summary>
        /// 条码称下传处理
        /// </summary>
        /// <param name="sTranElecName">电子秤名称</param>
        /// <returns>0：导出正常 -1：导出错误</returns>
        public ElecDownloadRet ElecDownLoadProc(string sTranElecName, ObservableCollection<t_bi_product_Model> ProductList, ObservableCollection<ElecDevItem> DownElecList)
        {
            // Top-level download. It writes SGSM110.txt when the name matches, exports the
            // products to the first device's logpath, stores them in DownProductsList, and calls
            // the routine matching sTranElecName. An unknown name yields a failure message, and
            // any exception is logged and returned as a failed result with its message.
            ElecDownloadRet ElecDownRet = new ElecDownloadRet();
            string ElecName = sTranElecName;
            string sIpAddrs = "";//SGSM110提供的IP集合

            // i counts positions from 1, so "\r\n" goes after every address except the last:
            // devices A, B and C give "A\r\nB\r\nC". No separator is added until some non-blank
            // address text has been gathered, so leading blank IPs add nothing.
            int i = 1;
            foreach (var dev in DownElecList)
            {
                sIpAddrs += dev.ipaddress;

                if (i != DownElecList.Count && !string.IsNullOrWhiteSpace(sIpAddrs))
                {
                    sIpAddrs += "\r\n";
                }
                i++;
            }


            //SGSM110生成ipaddress数据
            if (!string.IsNullOrWhiteSpace(sIpAddrs) && ElecName == "寺岗SM-110")
            {
                // FileMode.Create replaces any earlier SGSM110.txt, and the addresses are written
                // as GB2312 bytes.
                byte[] sData = Encoding.GetEncoding("gb2312").GetBytes(sIpAddrs);
                FileStream fs_sm110 = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "SGSM110.txt",
                    FileMode.Create);
                fs_sm110.Write(sData, 0, sData.Length);
                fs_sm110.Close();
                fs_sm110.Dispose();
            }

            // For "NONE", the IP file may already have been written above, but no export or
            // download takes place.
            if (ElecName == "NONE")
            {
                return ElecDownRet;
            }

            // An empty DownElecList makes DownElecList[0] throw, and the catch below turns that
            // into a failed result carrying the exception text.
            try
            {
                //电子秤下传之前需将会输出到对应的磁盘目录下output.txt文件，现将其放在统一的电子称目录下，以下做路径处理

                ElecDownRet = ElecExportFile(ProductList, DownElecList[0].logpath);
                if (!ElecDownRet.DownloadSuccess)
                {
                    ElecDownRet.DownloadRetStr = "生成条码称导入文档失败！";
                    ElecDownRet.DownloadSuccess = false;
                }
                else if (sTranElecName.Contains("顶尖"))
                {
                    ElecDownRet.DownloadSuccess = true;
                }

                // The DownTo* routines read products from DownProductsList rather than from a
                // parameter, so it must be set before the switch.
                DownProductsList = ProductList;
                // Several names share one routine. The four groups of DownToDaHuaTM names pass
                // "1", "2" or "3" as a format selector, together with the first device's logpath.
                switch (ElecName)
                {
                    case "大华电子秤TM5位单价":
                    case "大华电子秤TM5位单价格式1":
                    case "大华电子秤TM5位单价格式2":
                    case "大华电子秤TM5位单价TM系列":
                        ElecDownRet = DownToDaHuaTM(DownElecList, "1", DownElecList[0].logpath);
                        break;
                    case "大华电子秤TM6位单价":
                    case "大华电子秤TM6位单价格式1":
                    case "大华电子秤TM6位单价格式2":
                    case "大华电子秤TM6位单价TM系列":
                        ElecDownRet = DownToDaHuaTM(DownElecList, "2", DownElecList[0].logpath);
                        break;
                    case "大华电子秤TM07年新版":
                    case "大华电子秤TM07年新版格式1":
                    case "大华电子秤TM07年新版格式2":
                    case "大华电子秤TM07年新版TM系列":
                        ElecDownRet = DownToDaHuaTM(DownElecList, "3", DownElecList[0].logpath);
                        break;
                    case "容大_RLS1000":
                        ElecDownRet = DownToRongDa(DownElecList);
                        break;
                    case "容大格式1":
                        ElecDownRet = DownToRongDa(DownElecList);
                        break;
                    case "寺岗SM-110":
                        ElecDownRet = DownToSGSM110(DownElecList);
                        break;
                    case "耐克斯ADS-P":
                        ElecDownRet = DownToNaiKeSiADSP(DownElecList);
                        break;
                    case "商盛电子秤-SS01":
                        ElecDownRet = DownToShangShengSS01(DownElecList);
                        break;
                    case "托利多格式1":
                        ElecDownRet = DownToTuoLiDuo(DownElecList);
                        break;
                    case "托利多通用格式":
                        ElecDownRet = DownToTuoLiDuo(DownElecList);
                        break;
                    case "太航格式1":
                    case "太航格式3":
                    case "太航格式4":
                        ElecDownRet = DownToTaiHang_FBx(DownElecList);
                        break;
                    case "太航格式2":
                        ElecDownRet = DownToTaiHang(DownElecList);
                        break;
                    case "数衡格式1":
                        ElecDownRet = DownToShuHeng_1(DownElecList);
                        break;
                    case "数衡格式2":
                        ElecDownRet = DownToShuHeng_2(DownElecList);
                        break;
                    case "友声格式1":
                        ElecDownRet = DownToYouSheng(DownElecList);
                        break;
                    case "迪宝格式1":
                        ElecDownRet = DownToDiBao(DownElecList);
                        break;
                    case "顶尖格式1":
                    case "顶尖LS6格式1":
                    case "顶尖格式2":
                    case "顶尖LS6格式2":
                        ElecDownRet = DownToDingJianLS6(DownElecList);
                        break;
                    case "顶尖新SDK格式":
                    case "顶尖LS6新SDK格式":
                        ElecDownRet = DownToDingJian_AclasSDK(DownElecList);//新增 顶尖 SDK
                        break;
                    case "壹佳一C-L1":
                        ElecDownRet = DownToYiJiaElec(DownElecList);
                        break;
                    case "佰伦斯":
                        ElecDownRet = DownToMUABLS(DownElecList);
                        break;
                    default:
                        // Unsupported names are told to use the export function and the scale's
                        // own software instead.
                        ElecDownRet.DownloadRetStr = "系统目前不支持此品牌电子秤的下传，请使用导出功能，通过电子秤软件下传";
                        ElecDownRet.DownloadSuccess = false;
                        break;
                }
            } catch (Exception e)
            {
                Log4NetService.NotesToFile("ElecDownLoadProc异常：" + e.Message);
                ElecDownRet.DownloadRetStr = e.Message;
                ElecDownRet.DownloadSuccess = false;
            }
            return ElecDownRet;
        }

        /// <summary>
        /// 清除条码称设置
        /// </summary>
        public void DeleteElecDev()
        {
            // Removes every row from t_bi_ElecDev, which clears the whole scale configuration.
            string sql = "delete from t_bi_ElecDev";
            DbHelper.ExecuteSql(sql);
        }

        /// <summary>
        /// 议价器取消去皮语音提示
        /// </summary>
        public void ElecDecTare()
        {
            // Sends a cancel-tare to the attached scale, chosen by SYSElecParam.ElecName, whenever
            // the port setting is anything other than "none" in any case. Two serial models get a
            // raw control-character command, but only while the port is open. Three other models
            // use library calls. Every other listed name, and any unknown name, does nothing.
            DIGSCAL_NAME = SYSElecParam.ElecName;
            string command = "";
            char STX = (char)0x0B;
            char ESC = (char)0x1B;
            char T = (char)0x54;
            char K = (char)0x4B;
            char NUL = (char)0x00;
            char HT = (char)0x09;
            char SUB = (char)0x1A;
            string tmpTare = "";

            //端口，debug方便，没有连接了也调用
            if (!"none".Equals(SYSElecParam.ElecPort.ToLower()))
            {
                switch (DIGSCAL_NAME)
                {
                    case "顶尖PBX":
                    case "顶尖OS2X":
                        if (serialPort.IsOpen)
                        {
                            // ESC is not a whitespace character, so the IsNullOrWhiteSpace check
                            // passes and the five characters are written. The same holds for SUB
                            // in the command below.
                            command = new string(new char[] { ESC, T, K, NUL, HT });
                            if (!string.IsNullOrWhiteSpace(command))
                            {
                                // SerialPort.Write(string) sends the characters encoded with the
                                // port's Encoding setting.
                                serialPort.Write(command);
                            }
                        }
                        break;
                    case "衡顶PC秤":
                        if (serialPort.IsOpen)
                        {
                            command = new string(new char[] { SUB, STX });
                            if (!string.IsNullOrWhiteSpace(command))
                            {
                                serialPort.Write(command);
                            }
                        }
                        break;
                    case "大华ACS":
                    case "大华ACS-30AB":
                        break;
                    case "中科英泰S系列":
                        // Here the tare is cleared by passing the default-encoding bytes of
                        // "0.0000" to DecTareACSSWeight instead of using the serial port.
                        tmpTare = "0.0000";
                        byte[] data = Encoding.Default.GetBytes(tmpTare);
                        DecTareACSSWeight(data);
                        break;
                    case "迪宝G系列":
                        break;
                    case "友声ACS15A":
                        break;
                    case "建宇XK3190":
                        break;
                    case "凯士CAS":
                        break;
                    case "凯士PR":
                        break;
                    case "湘平ES-H":
                        break;
                    case "AMPT安普特":
                        break;
                    case "太航ACS-L-POS":
                        break;
                    case "耐克斯ADS-P":
                        break;
                    case "托利多DIVA":
                        break;
                    case "托利多VIVA":
                        break;
                    case "壹佳一C-P1":
                        // This model's tare is handled by OPO_Tare, with no data passed.
                        OPO_Tare();
                        break;
                    case "龙飞PC秤":
                        // The library call receives eighteen "0" characters as bytes.
                        tmpTare = "000000000000000000";
                        byte[] data2 = Encoding.Default.GetBytes(tmpTare);
                        LFclear_tare(data2);
                        break;
                }
            }
        }
    }
}
