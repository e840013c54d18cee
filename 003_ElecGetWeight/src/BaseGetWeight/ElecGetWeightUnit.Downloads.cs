/*
 * Sends the exported price-lookup (PLU) data to networked barcode scales, with one public method
 * per scale family. Every method takes the device list and skips entries with an empty ipaddress.
 * Each then either calls a native download routine per scale, or writes INI/text files and hands
 * them to a driver call or an external program. Per-scale outcomes are gathered into an
 * ElecDownloadRet text and success flag. Most methods send the file named by
 * SYSElecParam.DigitalScaleDefaultExport; the RLS1000 path builds its records from
 * DownProductsList instead. The progress callbacks write DownLoadState, which setFilesAction reads
 * back after waiting on its task.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Collections.ObjectModel;
using System.Windows.Interop;
using Microsoft.Win32;
using System.Windows;
using SeviceLayer.InterfaceService;
using Models.DeviceModels;
using Models.DBModels;
using System.Security.AccessControl;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : ElecGetWeight.IBaseGetWeight.IElecGetWeightUnit
    {
        /// <summary>
        /// Builds two files in the application base directory and then calls Transfer_Ethernet with
        /// the path of Transscale.ini. scaleaddress.ini gets one numbered section per scale with an
        /// IP plus a CONFIG thread count. Transscale.ini lists the export file name and then the
        /// scale numbers.
        /// </summary>
        public ElecDownloadRet DownToTuoLiDuo(ObservableCollection<ElecDevItem> DownElecList)
        {
            ElecDownloadRet ret = new ElecDownloadRet();
            
            string sPath = AppDomain.CurrentDomain.BaseDirectory + "Transscale.ini";
            // This INI file is rebuilt on every call, while Transscale.ini at sPath is overwritten
            // when it is written below.
            string listFile= AppDomain.CurrentDomain.BaseDirectory + "scaleaddress.ini";
            string ipList = "";
            int count = 0;

            // Deleting first means numbered sections from an earlier, longer list cannot survive
            // into this run.
            if (File.Exists(listFile))
            {
                File.Delete(listFile);
            }
            INIFileService iniFileService = new INIFileService(listFile);
            // THREADNUM is written empty before the loop and set to the real count after it.
            iniFileService.IniWriteValue("CONFIG", "THREADNUM", "");
            foreach (var exItem in DownElecList)
            {


                string weigher_no = exItem.weigher_no;
                // Only entries with an IP are numbered, so sections run 1..count with no gaps even
                // when some entries lack an address.
                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    ipList = ipList + weigher_no + "\r\n";
                    count++;
                    // The section name is the running count, not the weigher number. For example,
                    // the second scale that has an IP goes in section "2" whatever its weigher_no
                    // is.
                    iniFileService.IniWriteValue(count.ToString(), "ip", exItem.ipaddress);
                    iniFileService.IniWriteValue(count.ToString(), "port", exItem.port);
                    iniFileService.IniWriteValue(count.ToString(), "name", exItem.weigher_name);
                    // A null or empty description is written as an empty value, so every section
                    // has all four keys.
                    if (string.IsNullOrEmpty( exItem.des))
                    { iniFileService.IniWriteValue(count.ToString(), "desc", ""); }
                    else
                    { iniFileService.IniWriteValue(count.ToString(), "desc", exItem.des); }

                }

            }
            // Example: five entries of which three have IPs give THREADNUM=3 and sections 1, 2 and
            // 3.
            iniFileService.IniWriteValue("CONFIG", "THREADNUM", count.ToString());
            // ipList gets a line only for entries with an IP, so an empty list, or one where no
            // entry has an IP, returns this failure before Transscale.ini is written or the
            // transfer runs.
            if (string.IsNullOrEmpty(ipList))
            {
                ret.DownloadRetStr = "下传文本为空";
                ret.DownloadSuccess = false;
                return ret;
            }
            else
            {
                // Only the file name is kept, without its directory. For example, a default export
                // of C:\exp\plu.txt puts "plu.txt" on the first line, followed by one weigher
                // number per line.
                string filename = Path.GetFileName(SYSElecParam.DigitalScaleDefaultExport);
                ipList = filename + "\r\n" + ipList;


                // FileMode.Create truncates any existing Transscale.ini. The StreamWriter writes
                // the text as UTF-8.
                FileStream fileStream = new FileStream(sPath, FileMode.Create);
                StreamWriter writer = new StreamWriter(fileStream);
                writer.Write(ipList);
                writer.Flush();
                writer.Close();
                fileStream.Close();
                fileStream.Dispose();

                // The success result is set once Transfer_Ethernet returns; no value from it is
                // examined here.
                Transfer_Ethernet(sPath);
                ret.DownloadRetStr = "下传成功";
                ret.DownloadSuccess = true;
                return ret;

            }
        }

        //太航ll
        public ElecDownloadRet DownToTaiHang(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Calls dnallprice once for each scale that has an IP, sending the whole export file.
            // A negative code counts as a failure and adds a message naming the scale number; any
            // other code counts as done. The result succeeds only when nothing failed and at least
            // one scale was done, so an empty list also returns failure, with an empty message.
            ElecDownloadRet ret = new ElecDownloadRet();
            // A zero window handle is passed to every dnallprice call.
            IntPtr hWnd = new IntPtr(00); 
            string SelectFilename = SYSElecParam.DigitalScaleDefaultExport;
            string errorstring = "";
            int iretcode = -1;
            int iFailCount = 0;
            int iDoneCount = 0;
            foreach (var exItem in DownElecList)
            {
                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    string sweiher = exItem.weigher_no;
                    iretcode = dnallprice(hWnd, exItem.ipaddress.ToString(), SelectFilename);
                    if (iretcode < 0)
                    {
                        iFailCount++;
                    }
                    else
                    {
                        iDoneCount++;
                    }
                    // Codes -1 to -10 each append their own message; codes of 0 or more, and
                    // negatives below -10, append nothing. Such a negative still counts in
                    // iFailCount, so the result can be a failure with no text for that scale.
                    switch (iretcode)
                    {

                        #region
                        case -10: errorstring = errorstring + sweiher + "号秤，秤返回错误； "; break;//错误类型不是12位附加和错误，返回errorcode in data area
                        case -9: errorstring = errorstring + sweiher + "号秤，增加plu库错误； "; break;  //增加plu库错误
                        case -8: errorstring = errorstring + sweiher + "号秤，接收数据校和错误； "; break;  //接受数据校验和错误
                        case -3: errorstring = errorstring + sweiher + "号秤，通讯超时错误； "; break;  //通讯超时错误
                        case -4: errorstring = errorstring + sweiher + "号秤，接受数据错误； "; break;  //接受数据错误
                        case -5: errorstring = errorstring + sweiher + "号秤，发送数据错误； "; break;  //发送数据错误
                        case -6: errorstring = errorstring + sweiher + "号秤，网络异步模式错误； "; break;  //网络异步模式错误
                        case -7: errorstring = errorstring + sweiher + "号秤，网络连接错误； "; break;  //网络连接错误
                        case -2: errorstring = errorstring + sweiher + "号秤，Socket.dll库文件错误； "; break;  //不能开启动子窗口
                        case -1: errorstring = errorstring + sweiher + "号秤，打开错误； "; break;  //打开文件失败
                        default: break;//-1：打开文件失败 ；1、文件下载成功。
                        #endregion

                    }
                }
                else
                {
                    // An entry without an IP sets the code to -1 and counts as a failure, so
                    // overall success needs every entry to succeed.
                    iretcode = -1;
                    iFailCount++;
                }
            }

            // ResetFPCR runs once after all scales are processed, before the counts are judged,
            // whatever the outcome.
            ResetFPCR();
            // Example: three entries, two returning 1 and one without an IP, give iDoneCount 2 and
            // iFailCount 1, so the result is failure.
            if (iFailCount == 0 && iDoneCount > 0)
            {
                ret.DownloadRetStr = "下传成功";
                ret.DownloadSuccess = true;
                return ret;
            }
            else
            {
                ret.DownloadRetStr = errorstring;
                ret.DownloadSuccess = false;
                return ret;

            }
        }
        //上声SS01
        public ElecDownloadRet DownToShangShengSS01(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Sends the export file to each scale with an IP through DownShangShengAllPLU,
            // counting only positive return codes as success. Any other code appends a message
            // keyed by IP address. Overall success needs the success count to equal the full list
            // length.
            ElecDownloadRet ret = new ElecDownloadRet();
            IntPtr hWnd = new IntPtr(100);
            string SelectFilename = SYSElecParam.DigitalScaleDefaultExport;
            int iretcode = 0;
            int iSuccessCount = 0;
            string errorstring = "";
            foreach (var exItem in DownElecList)
            {

                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    // int.Parse throws on a non-numeric or empty weigher number, which ends the
                    // whole method with no result, including for scales later in the list.
                    int setcode = int.Parse(exItem.weigher_no);
                    // The IP is trimmed and passed, like the file path, as a StringBuilder to the
                    // native call.
                    StringBuilder ipaddress = new StringBuilder(exItem.ipaddress.Trim());
                    int scaltype = exItem.subtype;
                    // Action type 1, the ',' separator and the show flag 1 are the same for every
                    // scale; only the set code, IP and subtype vary per entry.
                    int sactiontype = 1;
                    char spluintervstr = ',';
                    int islectshow = 1;
                    StringBuilder filepath = new StringBuilder(SelectFilename);



                    iretcode = DownShangShengAllPLU(hWnd, setcode, ipaddress, filepath, scaltype, spluintervstr, sactiontype, islectshow);
                    // A return of 0 is not success; it falls to the default branch and reports
                    // "returned error: 0".
                    if (iretcode > 0)
                    {
                        iSuccessCount++;
                    }
                    else
                    {
                        switch (iretcode)
                        {
                            case -1:
                                errorstring = errorstring + exItem.ipaddress + "网络不通；";
                                break;
                            case -2:
                                errorstring = errorstring + exItem.ipaddress + "socket错误；";
                                break;
                            case -3:
                                errorstring = errorstring + exItem.ipaddress + "socket联接成功，发送数据错误；";
                                break;
                            case -5:
                                errorstring = errorstring + exItem.ipaddress + "文件不存在；";
                                break;
                            case -6:
                                errorstring = errorstring + exItem.ipaddress + "秤没有此功能项；";
                                break;
                            default:
                                errorstring = errorstring + exItem.ipaddress + "返回错误:" + iretcode + ",发送数据失败；";
                                break;
                        }
                    }
                }
            }
            // The count is compared with the whole list, including entries without an IP, which
            // never add to iSuccessCount. Example: three entries, one with no IP and two that
            // succeed, give 2 != 3, so the result is failure with an empty message.
            if (iSuccessCount == DownElecList.Count)
            {
                ret.DownloadRetStr = "下传成功";
                ret.DownloadSuccess = true;
                return ret;
            }
            else
            {
                ret.DownloadRetStr = errorstring;
                ret.DownloadSuccess = false;
                return ret;

            }
        }
        //太航FBx,DJ56V2
        public ElecDownloadRet DownToTaiHang_FBx(ObservableCollection<ElecDevItem> DownElecList)
        {
            // Follows the same per-scale steps and the same success rule as DownToShangShengSS01,
            // but the transfer goes through DownAllPLU.
            ElecDownloadRet ret = new ElecDownloadRet();
            IntPtr hWnd = new IntPtr(100);
            string SelectFilename = SYSElecParam.DigitalScaleDefaultExport;
            int iretcode = 0;
            int iSuccessCount = 0;
            string errorstring = "";
            // faction is fixed, so the switch below always takes the DownAllPLU branch. Another
            // action would need its own case and its own way of setting faction.
            string faction = "DownAllPLU";
            foreach (var exItem in DownElecList)
            {
                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    int setcode = int.Parse(exItem.weigher_no);
                    StringBuilder ipaddress = new StringBuilder(exItem.ipaddress.Trim());
                    int scaltype = exItem.subtype;
                    int sactiontype = 1;
                    char spluintervstr = ',';
                    int islectshow = 1;
                    StringBuilder filepath = new StringBuilder(SelectFilename);

                    switch (faction)
                    {
                        case "DownAllPLU"://全部下传
                            iretcode = DownAllPLU(hWnd, setcode, ipaddress, filepath, scaltype, spluintervstr, sactiontype, islectshow);
                            break;
                        
                    }
                    // As in the ShangSheng path, only a positive code counts as success, and 0 is
                    // reported through the default message.
                    if (iretcode > 0)
                    {
                        iSuccessCount++;
                    }
                    else
                    {
                        switch (iretcode)
                        {
                            case -1:
                                errorstring = errorstring + exItem.ipaddress + "网络不通；";
                                break;
                            case -2:
                                errorstring = errorstring + exItem.ipaddress + "socket错误；";
                                break;
                            case -3:
                                errorstring = errorstring + exItem.ipaddress + "socket联接成功，发送数据错误；";
                                break;
                            case -5:
                                errorstring = errorstring + exItem.ipaddress + "文件不存在；";
                                break;
                            case -6:
                                errorstring = errorstring + exItem.ipaddress + "秤没有此功能项；";
                                break;
                            default:
                                errorstring = errorstring + exItem.ipaddress + "返回错误:" + iretcode + ",发送数据失败；";
                                break;
                        }
                    }
                }
            }
            // Entries without an IP make this comparison fail, just as in DownToShangShengSS01.
            if (iSuccessCount == DownElecList.Count)
            {
                ret.DownloadRetStr = "下传成功";
                ret.DownloadSuccess = true;
                return ret;
            }
            else
            {
                ret.DownloadRetStr = errorstring;
                ret.DownloadSuccess = false;
                return ret;

            }
        }

        //启动第三方应用程序的方法
      
        private void StartThirdExe(string sExeFileName, string sWinFormName)
        {
            // Starts the given program. If Start reports success, it looks up three windows by
            // fixed titles and clears their topmost state, then brings the window titled
            // sWinFormName to the front and makes it topmost. If Start returns false, nothing else
            // happens.
            Process currentProcess = new System.Diagnostics.Process();
            currentProcess.StartInfo.FileName = sExeFileName;

            if (currentProcess.Start())
            {

                // The window's current rectangle is read and passed back as position and size, so
                // these calls only change the window's z-order.
                IntPtr mesHwnd = FindWindow(null, "云专卖");
                Rect outRect = new Rect();
                GetWindowRect(mesHwnd,out outRect);
                SetWindowPos(mesHwnd,
                HWND_NOTOPMOST, // 窗口置顶标识
                Convert.ToInt32(outRect.Left), // 窗口位置左边
                Convert.ToInt32(outRect.Top), // 窗口位置顶部
                Convert.ToInt32(outRect.Right - outRect.Left), // 窗口宽度
                Convert.ToInt32(outRect.Bottom - outRect.Top), // 窗口高度
                1u); // 窗口调整的选项：保持原有尺寸

                IntPtr masterMESHWND = FindWindow(null, "设置");
                Rect outMasterRect = new Rect();
                GetWindowRect(masterMESHWND, out outMasterRect);
                SetWindowPos(masterMESHWND,
                HWND_NOTOPMOST, // 窗口置顶标识
                Convert.ToInt32(outMasterRect.Left), // 窗口位置左边
                Convert.ToInt32(outMasterRect.Top), // 窗口位置顶部
                Convert.ToInt32(outMasterRect.Right - outMasterRect.Left), // 窗口宽度
                Convert.ToInt32(outMasterRect.Bottom - outMasterRect.Top), // 窗口高度
                1u); // 窗口调整的选项：保持原有尺寸

                IntPtr hwsystemsetting = FindWindow(null, "条码秤下传");
                Rect outhwsystemsettingRect = new Rect();
                GetWindowRect(hwsystemsetting, out outhwsystemsettingRect);
                SetWindowPos(hwsystemsetting,
                HWND_NOTOPMOST, // 窗口置顶标识
                Convert.ToInt32(outhwsystemsettingRect.Left), // 窗口位置左边
                Convert.ToInt32(outhwsystemsettingRect.Top), // 窗口位置顶部
                Convert.ToInt32(outhwsystemsettingRect.Right - outhwsystemsettingRect.Left), // 窗口宽度
                Convert.ToInt32(outhwsystemsettingRect.Bottom - outhwsystemsettingRect.Top), // 窗口高度
                1u); // 窗口调整的选项：保持原有尺寸

                // Flag 3 combines the Win32 no-size and no-move flags, so the rectangle values are
                // ignored here and only activation and the topmost z-order apply.
                IntPtr hw = FindWindow(null, sWinFormName);
                SetForegroundWindow(hw);
                Rect outRectPLU = new Rect();
                GetWindowRect(hw, out outRectPLU);
                SetWindowPos(hw,
                HWND_TOPMOST, // 窗口置顶标识
                Convert.ToInt32(outRectPLU.Left), // 窗口位置左边
                Convert.ToInt32(outRectPLU.Top), // 窗口位置顶部
                Convert.ToInt32(outRectPLU.Right - outRectPLU.Left), // 窗口宽度
                Convert.ToInt32(outRectPLU.Bottom - outRectPLU.Top), // 窗口高度
                3u); // 窗口调整的选项：保持原有尺寸和位置

            }
         
        }

        /// <summary>
        /// Writes BLSConfig.ini listing all scale IPs, then launches MUABLS.exe from the base
        /// directory and raises its "PLU下载" window. Success here means only that the launch was
        /// started; the transfer's outcome is not read back.
        /// </summary>
        public ElecDownloadRet DownToMUABLS(ObservableCollection<ElecDevItem> DownElecList)
        {
            ElecDownloadRet ret = new ElecDownloadRet();

            string sPath = "";
            string iPList = "";
            string sFile = "";
            foreach (var exItem in DownElecList)
            {

                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    // IPs are joined with a trailing comma after each one.
                    iPList = iPList + exItem.ipaddress + ",";
                }
            }

            // Drops the last comma, e.g. "A,B," becomes "A,B". With no IPs the list stays empty,
            // and the file still gets an empty IPAddress value.
            if (iPList.Length > 0)
            {
                iPList = iPList.Substring(0, iPList.Length - 1);
            }
            sFile = AppDomain.CurrentDomain.BaseDirectory + "BLSConfig.ini";

            // sPath holds the file contents, not a path: a [SETTING] section with IPAddress, and a
            // [RESULT] section preset to Result=1 and Message=Fail.
            sPath = "[SETTING]\r\n";
            sPath = sPath + "\r\nIPAddress=" + iPList;
            sPath = sPath + "\r\n[RESULT]";
            sPath = sPath + "\r\nResult=1";
            sPath = sPath + "\r\nMessage=Fail";
            // The config is written through the GB2312 CreateFile, even when the program turns out
            // to be missing below.
            CreateFile(sFile, sPath);
            // Missing program: failure with a message naming the expected path, and no launch.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "MUABLS.exe"))
            {
                ret.DownloadRetStr = AppDomain.CurrentDomain.BaseDirectory + "MUABLS.exe不存在！请从驱动程序目录下复制。";
                ret.DownloadSuccess = false;
                return ret;
            }
            ret.DownloadRetStr = "开始启动上传";
            ret.DownloadSuccess = true;
            StartThirdExe(AppDomain.CurrentDomain.BaseDirectory + "MUABLS.exe", "PLU下载");
            return ret;
        }
        //大华，雷琪tm
        public ElecDownloadRet DownToDaHuaTM(ObservableCollection<ElecDevItem> DownElecList, string sPluType, string sElecFilePath)
        {
            // Writes four files in the base directory for DhPluDownload.exe, then launches it.
            // dhdzc_down.txt holds the task lines, dhplupathname.ini the PLU file path,
            // dhpluversion.ini the version, and dhip.ini the IP-to-type table. All are written
            // through the GB2312 CreateFile, before the program's existence is checked.
            ElecDownloadRet ret = new ElecDownloadRet();

            string sPath = "";
            string sPluVesion;
            string sFile = "";

            sPluVesion = sPluType;
            sFile = AppDomain.CurrentDomain.BaseDirectory + "dhdzc_down.txt";
            foreach (var exItem in DownElecList)
            {

                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    // One task line per scale with an IP, e.g. "1<TAB><ip><TAB>2" when sPluType is
                    // "2". With no IPs the file is created empty.
                    sPath = sPath + "1" + "\t" + exItem.ipaddress + "\t" + sPluVesion + "\r\n";
                }
            }
            CreateFile(sFile, sPath);


            sFile = AppDomain.CurrentDomain.BaseDirectory + "dhplupathname.ini";
            sPath = "PLU路径说明:" + '\t' + "在下面的_PLU_PATH_后写入要下载的PLU路径名和文件名\r\n";
            // The caller's sElecFilePath, not SYSElecParam.DigitalScaleDefaultExport, goes after
            // the _PLU_PATH_ marker.
            sPath = sPath + "\r\n_PLU_PATH_" + '\t' + sElecFilePath;
            CreateFile(sFile, sPath);

            sFile = AppDomain.CurrentDomain.BaseDirectory + "dhpluversion.ini";
            // The text lists versions 1 to 3 and ends with a PLU_VERSION line carrying sPluType
            // unchanged; nothing here checks that it is 1, 2 or 3.
            sPath = "PLU版本说明:" + "\t" + "1 代表" + "\t" + "TMBZ_5位单价条码秤PLU";
            sPath = sPath + "\r\n" + "\t" + "\t" + "2 代表" + "\t" + "TMBZ_6位单价条码秤PLU";
            sPath = sPath + "\r\n" + "\t" + "\t" + "3 代表" + "\t" + "TMA_07年新版条码秤PLU";
            sPath = sPath + "\r\n" + "\t" + "在下面的PLU_VERSION后修改调用的PLU版本";
            sPath = sPath + "\r\n";
            sPath = sPath + "\r\nPLU_VERSION" + "\t" + sPluVesion;
            CreateFile(sFile, sPath);

            sFile = AppDomain.CurrentDomain.BaseDirectory + "dhip.ini";
            // Each IP in this table gets sPluType as its scale type, so every scale in one call
            // shares the same type.
            sPath = "秤型说明:" + "\t" + "1 代表" + "\t" + "TMBZ_5位单价条码秤";
            sPath = sPath + "\r\n" + "\t" + "\t" + "2 代表" + "\t" + "TMBZ_6位单价条码秤";
            sPath = sPath + "\r\n" + "\t" + "\t" + "3 代表" + "\t" + "TMA_07年新版条码秤";
            sPath = sPath + "\r\n" + "每个IP地址后面的对应该秤秤型,以空格或Tab格开";
            sPath = sPath + "\r\n";
            sPath = sPath + "\r\n" + "IP地址" + "\t\t" + "秤型";
            foreach (var exItem in DownElecList)
            {

                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    sPath = sPath + "\r\n" + exItem.ipaddress + "\t" + sPluVesion;
                }
            }
            CreateFile(sFile, sPath);


            // Same rule as the MUABLS path: a missing program gives failure, otherwise the launch
            // is reported as started.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "DhPluDownload.exe"))
            {
                ret.DownloadRetStr = AppDomain.CurrentDomain.BaseDirectory + "DhPluDownload.exe 不存在！请从驱动程序目录下复制。";
                ret.DownloadSuccess = false;
                return ret;
            }
            ret.DownloadRetStr = "开始启动上传";
            ret.DownloadSuccess = true;
            StartThirdExe(AppDomain.CurrentDomain.BaseDirectory + "DhPluDownload.exe", "PLU下载");
            return ret;

        }
        //创建文本文档

        public void CreateFile(string fileName, string text)
        {


            // Encodes the text as GB2312 and overwrites the file. No byte-order mark is written,
            // because only GetBytes output goes to the stream.
            byte[] bytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(text);
            FileStream fs = new FileStream(fileName, FileMode.Create);

            fs.Write(bytes, 0, bytes.Length);

            fs.Close();
            fs.Dispose();

        }
        /// <summary>
        /// Writes the text in "Unicode" (UTF-16 little-endian) or "UTF8". A null, empty or any
        /// other encoding name returns without creating or touching the file. GetBytes adds no
        /// byte-order mark in either case.
        /// </summary>
        public void CreateFile(string fileName, string text, string encoding)
        {
            if (string.IsNullOrEmpty(encoding))
            {
                return;
            }

            Encoding ec = Encoding.Unicode;
            switch (encoding)
            {
                case "Unicode":
                    ec = Encoding.Unicode;
                    break;
                case "UTF8":
                    ec = Encoding.UTF8;
                    break;
                default:
                    return;
            }

            FileStream fs = new FileStream(fileName, FileMode.Create);

            byte[] data = ec.GetBytes(text);

            fs.Write(data, 0, data.Length);

            fs.Close();
            fs.Dispose();

        }

        #region 设电数衡电子秤数据网络传输.dll
        public ElecDownloadRet DownToShuHeng_1(ObservableCollection<ElecDevItem> DownElecList)
        {
    
            // Opens each scale with DB_Open, writes the export file with DB_Write_Plu_File, then
            // closes it. Every scale gets a line in the message, whether it succeeded or failed.
            ElecDownloadRet ret = new ElecDownloadRet();

          
            string FileName = SYSElecParam.DigitalScaleDefaultExport;
            string s_error_ip_list = "";
            
            int ierror = 0;
            // A missing export file fails the whole call before any scale is contacted.
            if (!File.Exists(FileName))
            {
                ret.DownloadRetStr = "导出文件不存在,请检查";
                ret.DownloadSuccess = false;
                return ret;
            }
            foreach (var exItem in DownElecList)
            {
                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    // A nonzero DB_Open result records a connection failure and skips the scale;
                    // DB_Close is only reached by scales that opened.
                    if (DB_Open(exItem.ipaddress) != 0)
                    {
                        s_error_ip_list =s_error_ip_list + exItem.weigher_no + "号秤,IP[" + exItem.ipaddress + "]网络连接失败\r\n";
                        continue;
                    }
                    // A return of 0 means the file was written.
                    int ireturn = DB_Write_Plu_File(exItem.ipaddress, FileName);
                    if (ireturn == 0)
                    {
                        s_error_ip_list =s_error_ip_list + exItem.weigher_no + "号秤,导入成功\r\n";
                        // Despite its name, ierror counts successful imports.
                        ierror = ierror + 1;
                    }
                    else
                    {
                        string ss = "";
                        DB_GetError(ss);
                        s_error_ip_list =s_error_ip_list + exItem.weigher_no + "号秤,导入失败:" + ss + "\r\n";
                    }
                    DB_Close(exItem.ipaddress);
                }
            }
            // The success count must equal the full list length, including entries without an IP.
            // On success the per-scale lines follow a "download finished" header; on failure they
            // are returned alone.
            if (ierror == DownElecList.Count)
            {
                ret.DownloadRetStr = "下传结束\r\n" + s_error_ip_list;
                ret.DownloadSuccess = true;
                return ret;
            }
            else
            {
                ret.DownloadRetStr = s_error_ip_list;
                ret.DownloadSuccess = false;
                return ret;

            }
        }
        //第三代多线程
        public ElecDownloadRet DownToShuHeng_2(ObservableCollection<ElecDevItem> DownElecList)
        {

            // Writes DownloadDefineFileName.ini, which maps every scale IP to the export file, and
            // hands it to DB3DownloadPLUSimple. The errors file is then opened in Notepad. The
            // call is reported as successful whenever the export file exists, because the native
            // return value is not examined.
            ElecDownloadRet ret = new ElecDownloadRet();

        
            string FileName = SYSElecParam.DigitalScaleDefaultExport;
            if (!File.Exists(FileName))
            {
                ret.DownloadRetStr = "导出文件不存在,请检查";
                ret.DownloadSuccess = false;
                return ret;
            }
          string s_config_fileName = AppDomain.CurrentDomain.BaseDirectory + "DownloadDefineFileName.ini";
            // Deleting first leaves only this run's IPs in the DownloadDefine section.
            if (File.Exists(s_config_fileName))
            {
                File.Delete(s_config_fileName);
            }
            INIFileService iniFileService = new INIFileService(s_config_fileName);

            // MaxThread is fixed at 20, whatever the number of scales.
            iniFileService.IniWriteValue("GeneralDefine", "MaxThread", "20");
            foreach (var exItem in DownElecList)
            {
                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    // The key is the scale's IP and the value is the full export path, so all
                    // scales receive the same file.
                    iniFileService.IniWriteValue("DownloadDefine", exItem.ipaddress, FileName);
                }

            }
            string sErrFile;
            sErrFile = AppDomain.CurrentDomain.BaseDirectory + "senderror.txt";
            // Per-scale results are left in senderror.txt, which is shown to the user in Notepad
            // rather than parsed here.
            DB3DownloadPLUSimple(s_config_fileName, sErrFile);
            System.Diagnostics.Process.Start("notepad.exe ", sErrFile);

            ret.DownloadRetStr = "下传结束";
            ret.DownloadSuccess = true;
            return ret;
        }


        #endregion
        #region 天呼
        //*************************************************************************
        // 提示:事件处理函数
        //*************************************************************************
        public void OnProgressEvent_WaitFor(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData)
        {
            // Stores the reported code in DownLoadState, which setFilesAction reads after its
            // wait. The switch takes no action for any code.
            DownLoadState = nErrorCode;
            switch (nErrorCode)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 0x102:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the process working directory, which can differ from
        /// AppDomain.CurrentDomain.BaseDirectory used by the other download paths.
        /// </summary>
        public string getCurrentFileDir()
        {
            string ret = System.Environment.CurrentDirectory;

            return ret;
        }

        /// <summary>
        /// Maps a data-type code to a file in the working directory. For example, the PLU type
        /// gives "&lt;cwd&gt;\PLU.txt". The PLU and MaintainPLU types share PLU.txt, and all three
        /// label types share DefaultLabel.lbl. Unmatched codes return the bare directory with no
        /// file name.
        /// </summary>
        public string getFilePathCase(uint ADataType)
        {
            string retPath = getCurrentFileDir();
            switch (ADataType)
            {
                case DataPackType.cmdSDK_MSW_TID_PLU:
                    retPath += "\\PLU.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_CLASS:
                    retPath += "\\Department.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_WEIGHT_UNIT:
                    retPath += "\\Unit.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_KEYBOARD:
                    retPath += "\\Hotkey.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_BARCODE:
                    retPath += "\\CustomBarcode.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_ADDITIVE1:
                    retPath += "\\Note1.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_ADDITIVE2:
                    retPath += "\\Note2.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_ADDITIVE3:
                    retPath += "\\Note3.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_ADDITIVE4:
                    retPath += "\\Note4.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_SYSTEM:
                    retPath += "\\SystemOptions.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_MaintainPLU:
                    retPath += "\\PLU.txt";
                    break;
                case DataPackType.cmdSDK_MSW_TID_LABEL1:
                    retPath += "\\DefaultLabel.lbl";
                    break;
                case DataPackType.cmdSDK_MSW_TID_LABEL2:
                    retPath += "\\DefaultLabel.lbl";
                    break;
                case DataPackType.cmdSDK_MSW_TID_LABEL3:
                    retPath += "\\DefaultLabel.lbl";
                    break;
            }
            return retPath;
        }
        /// <summary>
        /// Records the code in DownLoadState in the same way as OnProgressEvent_WaitFor, and is the
        /// callback built for the non-waiting branch of setFilesAction.
        /// </summary>
        public void OnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData)
        {
            DownLoadState = nErrorCode;
            switch (nErrorCode)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 0x102:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Runs one SDK task of the given action and data type against the scale at sDevIP, using
        /// the file chosen by getFilePathCase. It returns true only when the device is found and
        /// the last progress code seen after the wait is 0.
        /// </summary>
        public bool setFilesAction(uint Datatypes, uint Actiontypes, string sDevIP)
        {
            uint ADataType = Convert.ToUInt32(Datatypes);
            uint IP;
            // MakeHostToDWord turns the dotted IP string into the uint address used by the SDK
            // calls.
            IP = MakeHostToDWord(sDevIP);
            bool restatus = true;

            TASSDKDeviceInfoYiJia retAddrCh;
            retAddrCh = new TASSDKDeviceInfoYiJia();
            retAddrCh.Addr = IP;
            // If the device info cannot be read, no task runs and the result is false.
            if (SDK_GetDevicesInfo(IP, ref retAddrCh))
            {
                if (restatus)
                {
                    TASSDKOnProgressEventYiJia CallBackFunc;
                    bool retval;
                    CallBackFunc = new TASSDKOnProgressEventYiJia(OnProgressEvent_WaitFor);
                    // The state is cleared before the task, so a code left by an earlier scale
                    // cannot decide this result.
                    DownLoadState = 0;
                    // SDK_ExecTaskA starts the task, and SDK_WaitForTask blocks on it. Progress
                    // codes arrive through CallBackFunc into DownLoadState.
                    SDK_WaitForTask(SDK_ExecTaskA(retAddrCh.Addr, Actiontypes, ADataType, getFilePathCase(Datatypes), CallBackFunc, IntPtr.Zero));
                    // The delegate is kept reachable until the wait returns, so the garbage
                    // collector cannot reclaim it while native code may still call it.
                    GC.KeepAlive(CallBackFunc);
                    // If the callback never runs, DownLoadState stays 0 and the task counts as a
                    // success.
                    switch (DownLoadState)
                    {
                        case 0:
                            retval = true;
                            break;
                        default:
                            retval = false;
                            break;
                    }
                    return retval;
                }
                else
                {
                    TASSDKOnProgressEventYiJia CallBackFunc;
                    CallBackFunc = new TASSDKOnProgressEventYiJia(OnProgressEvent);
                    SDK_ExecTaskA(retAddrCh.Addr, Actiontypes, ADataType, getFilePathCase(Datatypes), CallBackFunc, IntPtr.Zero);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region 天呼下传
        /// <summary>
        /// Sets up the SDK once, sends PLU data to each scale with an IP through setFilesAction,
        /// then shuts the SDK down. The message collects a failure or success line per scale, and
        /// overall success needs the success count to equal the full list length.
        /// </summary>
        public ElecDownloadRet DownToYiJiaElec(ObservableCollection<ElecDevItem> DownElecList)
        {
            ElecDownloadRet ret = new ElecDownloadRet();
            string errorstring = "";
            int iretcode = 0;
            bool ibooleanresult = false;

            // SDK_Initialize and SDK_Finalize bracket all setFilesAction calls; the per-scale
            // tasks rely on the SDK being set up first.
            SDK_Initialize(IntPtr.Zero);
            foreach (var exItem in DownElecList)
            {
                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {

                    // This sends from the PC with the PLU data type, so the file read is PLU.txt
                    // in the working directory, not the configured export file.
                    ibooleanresult = setFilesAction(DataPackType.cmdSDK_MSW_TID_PLU, DataPackType.CmdSDK_MSW_Action_SetFromPC, exItem.ipaddress);
                    if (!ibooleanresult)
                    {
                        errorstring = errorstring + exItem.ipaddress + "下传PLU失败\r\n"; continue;
                    }
                    else
                    {
                        errorstring = errorstring + exItem.ipaddress + "传送成功"; iretcode = iretcode + 1;
                    }
                }
            }
            SDK_Finalize();
            if (iretcode == DownElecList.Count)
            {
                ret.DownloadRetStr = "下传成功";
                ret.DownloadSuccess = true;
                return ret;
            }
            else
            {
                ret.DownloadRetStr = errorstring;
                ret.DownloadSuccess = false;
                return ret;

            }
        }
        #endregion
        #region 精赐平台 Less LSCLIENTLib

        /// <summary>
        /// For each scale with an IP, this connects, clears its PLU data, builds RLS1000 records
        /// from DownProductsList, and sends them in groups of 4. It then sends up to 3 hotkey pages
        /// of 84 PLU codes and disconnects. Any failed step appends a message and moves on to the
        /// next scale. Overall success needs every list entry to succeed.
        /// </summary>
        public ElecDownloadRet DownToDingJianLS6(ObservableCollection<ElecDevItem> DownElecList)
        {
            ElecDownloadRet ret = new ElecDownloadRet();
            string errorstring = "";
            int iSuccessCount = 0;
            int iretcode = 0;

            // The existence check and creation are relative to the working directory, while the
            // driver file paths below are built from the application base directory.
            if (!Directory.Exists(".\\RLS1000"))
            {
                Directory.CreateDirectory(".\\RLS1000");
            }
            string file = AppDomain.CurrentDomain.BaseDirectory + "\\RLS1000\\lfzk.dat";
            string cfg = AppDomain.CurrentDomain.BaseDirectory + "\\RLS1000\\system.cfg";
            foreach (var exItem in DownElecList)
            {
                if (!string.IsNullOrEmpty(exItem.ipaddress))
                {
                    string ip = exItem.ipaddress;

                    // A negative connect result skips the scale.
                    iretcode = rtscaleConnectEx(file, cfg, ip);
                    if (iretcode < 0)
                    {
                        errorstring += exItem.ipaddress + "连接失败\r\n";
                        continue;
                    }
                    // The scale's PLU data is cleared before any new records are sent.
                    iretcode = rtscaleClearPLUData();
                    if (iretcode < 0)
                    {
                        errorstring += exItem.ipaddress + "清除PLU失败\r\n";
                        continue;
                    }
                    // Barcode type "12" gives style 2 and "07" gives style 7; any other value
                    // keeps the default of 2.
                    string sBarCodeType = SYSElecParam.DigitalScaleBarCodeType;
                    int barCodeStyle = 2;
                    if (sBarCodeType == "12")
                    {
                        barCodeStyle = 2;                      
                    }
                    else if( sBarCodeType == "07")
                    {
                        barCodeStyle = 7;
                    }
                    
                    // The record array is rebuilt from the same product list for every scale,
                    // sized to the product count.
                    int plu_num = DownProductsList.Count;
                    int plu_index = 0;
                    PLU_RLS1000[] plus = new PLU_RLS1000[plu_num];
                    string sdept = SYSElecParam.DigitalScaleBarCodeId;
                    string sSavePath = SYSElecParam.DigitalScaleDefaultExport;
                    foreach (t_bi_product_Model product in DownProductsList)
                    {
                        string name = string.Empty;
                        // Names longer than 36 characters are cut to their first 36.
                        if (product.name.Length > 36)
                        {
                            name = product.name.Substring(0, 36);
                        }
                        else name = product.name;
                        plus[plu_index].Name = name.ToString();
                        if (string.IsNullOrWhiteSpace(product.code))
                        {
                            // An empty or whitespace-only code is replaced by the barcode on the
                            // product object itself, so the change remains visible to later scales
                            // and to other users of the list.
                            product.code = product.barcode;
                        }
                        string barcode = product.code;
                        // Code must parse as an Int32 for LFcode; a non-numeric or too-long code
                        // fails this scale.
                        int lfcode = 0;
                        try
                        {
                            lfcode = Convert.ToInt32(barcode);
                        }
                        catch (Exception exp)
                        {
                            errorstring += exItem.ipaddress + " " + barcode + ":" + exp.Message + "\r\n";
                            iretcode = -1;
                            // break leaves the product loop with iretcode -1, which sends this
                            // scale straight to disconnect below.
                            break;
                        }
                        plus[plu_index].LFcode = lfcode;
                        plus[plu_index].Code = barcode;
                        plus[plu_index].BarCode = barCodeStyle;
                        string type = product.pricetype.ToString();
                        int deptment = 0;
                        // A non-numeric department setting leaves deptment at 0.
                        int.TryParse(sdept, out deptment);
                        // Price type "2" gets weight unit 4 when the configured unit contains 千克
                        // and 7 otherwise. Every other price type gets unit 9. All three branches
                        // set the same department.
                        if (type == "2")
                        {
                            if (SYSElecParam.DigitalScaleUnit.Contains("千克"))
                            {
                                plus[plu_index].WeightUnit = 4;
                                plus[plu_index].Deptment = deptment;
                            }
                            else
                            {
                                plus[plu_index].WeightUnit = 7;
                                plus[plu_index].Deptment = deptment;
                            }
                        }
                        else
                        {
                            plus[plu_index].WeightUnit = 9;
                            plus[plu_index].Deptment = deptment;
                        }
                        // The price is sent as an integer count of hundredths, e.g. 12.50 becomes
                        // 1250.
                        plus[plu_index].UnitPrice = (int)(Math.Round(product.sellprice,2) * 100);
                        plus[plu_index].Tare = 0;
                        plus[plu_index].PackageType = 0;
                        plus[plu_index].PackageWeight = 0;
                        plus[plu_index].Tolerance = 0;
                        // Rebate变量存储的只是一个字节，为了正确写入折扣价，采用Byte[]强行赋值
                        Byte[] rebates = System.Text.Encoding.Default.GetBytes("d");
                        plus[plu_index].Rebate = rebates[0];
                        // Shelf life starts from the configured retention days and is replaced by
                        // the product's validday when that is set and above 0. A non-numeric
                        // retention setting makes Convert.ToInt32 throw.
                        int ilfdayvalue = 0;
                        if (!string.IsNullOrEmpty(SYSElecParam.DigitalScaleBarCodeRetention))
                        {
                           ilfdayvalue=Convert.ToInt32(SYSElecParam.DigitalScaleBarCodeRetention);
                        }
                        if (product.validday != null && product.validday.Value > 0)
                        {
                            ilfdayvalue = product.validday.Value;
                        }
                        plus[plu_index].ShlefTime = ilfdayvalue;
                        plu_index++;
                    }
                    if (iretcode < 0)
                    {
                        rtscaleDisConnectEx(exItem.ipaddress);
                        continue;
                    }

                    if (plus.Length > 0)
                    {
                        // Example: 10 records give 10/4 = 2, plus 1 for the remainder, so 3 groups
                        // of four.
                        int all_page = plus.Length / 4 + ((plus.Length % 4) > 0 ? 1 : 0);
                        int page_index = plus.Length % 4;
                        for (int i = 0; i < all_page; i++)
                        {
                            PLU_RLS1000[] plu4s = new PLU_RLS1000[4];
                            //计算当前页待上传个数
                            for (int j = 0; j < 4; j++)
                            {
                                // Slots past the end of the list get empty Code and Name and
                                // default values in every other field.
                                if (i * 4 + j < plus.Length)
                                {
                                    plu4s[j] = plus[i * 4 + j];
                                }
                                else
                                {
                                    plu4s[j].Code = "";
                                    plu4s[j].Name = "";
                                }
                            }
                            try
                            {
                                // An exception from the transfer is turned into -1, so it stops
                                // the loop the same way an error code does.
                                iretcode = rtscaleTransferPLUCluster(plu4s);
                            }
                            catch (Exception exp)
                            {
                                errorstring += exp.Message +"\r\n";
                                iretcode = -1;
                            }
                            if (iretcode < 0)
                                break;
                        }
                        if (iretcode < 0)
                        {
                            errorstring += exItem.ipaddress +"下传失败\r\n";
                            continue;
                        }
                        // Hotkey pages hold 84 codes each, capped at 3 pages. Example: 300 records
                        // give 300/84 = 3, plus 1, which is capped to 3, so only the first 252
                        // LFcodes are placed on hotkeys.
                        all_page = plus.Length / 84 + ((plus.Length % 84) > 0 ? 1 : 0);
                        if (all_page > 3)
                            all_page = 3;
                        for (int i = 0; i < all_page; i++)
                        {
                            int[] keys = new int[84];
                            for (int j = 0; j < 84; j++)
                            {
                                if (i * 84 + j < plus.Length)
                                {
                                    // Positions past the end of the list keep their default value
                                    // of 0.
                                    keys[j] = plus[i * 84 + j].LFcode;
                                }
                            }
                            try
                            {
                                // i is passed as the page number, 0 to 2.
                                iretcode = rtscaleTransferHotkey(keys, i);
                            }
                            catch (Exception exp)
                            {
                                errorstring += exp.Message + "\r\n";
                                iretcode = -1;
                            }
                            if (iretcode < 0)
                                break;
                        }
                        if (iretcode < 0)
                        {
                            errorstring += exItem.ipaddress + "热键传输失败\r\n";
                            continue;
                        }
                    }
                    // On this path, the disconnect runs after both transfers and the hotkey pages
                    // finish, just before the scale is counted as a success.
                    rtscaleDisConnectEx(exItem.ipaddress);
                    errorstring = errorstring + exItem.ipaddress + "传送成功";
                    iSuccessCount++;
                }
            }
            // The success count is compared with the full list length, so entries without an IP
            // also make the call report failure.
            if (iSuccessCount == DownElecList.Count)
            {
                ret.DownloadRetStr = "下传成功";
                ret.DownloadSuccess = true;
                return ret;
            }
            else
            {
                ret.DownloadRetStr = errorstring;
                ret.DownloadSuccess = false;
                return ret;
            }
        }
        #endregion
    }
}
