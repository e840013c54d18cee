/*
 * Sends receipt text and cash-drawer commands to printers through a parallel port, a raw printer
 * driver or a TCP socket, and loads print-item layout rows from a comma-separated text file into
 * the t_print_item_set table. PrintByLPT builds per-line size and text bytes with PrinterCmdUtils
 * and writes them between an optional head logo and an optional end logo, followed by a partial
 * cut. Once the port is open, PrintByLPT always closes it. OpenDrawerCmd turns a comma-separated
 * list of decimal codes into a command string and routes it by the drawer port type. PrintByLPT,
 * SendSocketMsgAll and ReadTxtFile log failures through Log4NetService instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using SeviceLayer;
using SeviceLayer.DbService;
using Newtonsoft.Json;
using SeviceLayer.InterfaceService;
using System.Data.OleDb;//03后缀
using System.Windows;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Printing;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        private static System.IO.Ports.SerialPort serialPort = null;

        private static PrintDocument fPrintDocument = new PrintDocument();

        /// <summary>
        /// Holds five int fields and is passed by reference to WriteFile; the drawer code only ever
        /// passes a zero-initialized instance.
        /// </summary>
        private struct OVERLAPPED
        {
            public int Internal;
            public int InternalHigh;
            public int OffsetLow;
            public int OffsetHigh;
            public int hEvent;
        }

        #region socket发送打印

        /// <summary>
        /// 并口线程
        /// </summary>
        /// <param name="PrnLineList"></param>
        /// <param name="PrnReceipt"></param>
        /// <returns></returns>
        private static EnumPrinterStatus PrintByLPT(List<PrnTicketInfo> PrnLineList, PrinterParam PrnReceipt)
        {
            //打开
            if (!OpenLPT(PrnReceipt.PrnPort))
            {
                // This return comes before the try block, so CloseLPT is not called when the port
                // could not be opened.
                return EnumPrinterStatus.PrnError;
            }

            // Collects the size command and text for every ticket line so that
            // PrinterCmdUtils.byteMerger can join them into one array later.
            List<byte[]> cmd = new List<byte[]>();
            byte[] data = null;
            try
            {
                // The head logo is written straight to the port ahead of the buffered lines, so it
                // prints first, followed by a space and newline that close the image line.
                if (File.Exists(PrnReceipt.HeadLogoUrl) && !string.IsNullOrWhiteSpace(PrnReceipt.HeadLogoUrl))
                {
                    //打印head图片
                    System.Drawing.Image ims = System.Drawing.Image.FromFile(PrnReceipt.HeadLogoUrl);

                    Bitmap img = new Bitmap(ims);
                    byte[] imgbytes = null;
                    byte[] imgbytes2 = null;
                    imgbytes = PrinterCmdUtils.bmpToByte(img);
                    imgbytes2 = Encoding.Default.GetBytes(" " + '\n');
                    WriteLPT(imgbytes);   //设置bmp图片
                    WriteLPT(imgbytes2);  //打空行
                }

                //给打印指令
                var sContentStr = "";
                // Each ticket line adds its size command(s) and then its text with a trailing
                // '\n'. A null iHeigtTimes makes .Value throw InvalidOperationException, which the
                // catch below turns into PrnError.
                foreach (var info in PrnLineList)
                {
                    sContentStr = info.sPrnLineStr;
                    //设置打印item字符串 
                    if (PrnReceipt.PrnPageType.Contains("针"))
                    {
                        // A page type containing 针 gets two size commands, from
                        // ZhenDaCHNfontSetTimes and ZhenDaENfontSetTimes. Any other type gets the
                        // single fontSetTimes command.
                        cmd.Add(PrinterCmdUtils.ZhenDaCHNfontSetTimes(info.iHeigtTimes.Value));
                        cmd.Add(PrinterCmdUtils.ZhenDaENfontSetTimes(info.iHeigtTimes.Value));
                    }
                    else
                    {
                        cmd.Add(PrinterCmdUtils.fontSetTimes(info.iHeigtTimes.Value));
                    }
                    cmd.Add(Encoding.Default.GetBytes(sContentStr + '\n'));

                }

                //一个空行
                cmd.Add(PrinterCmdUtils.nextLine(3));

                //转化
                data = PrinterCmdUtils.byteMerger(cmd);
                // The merged bytes are decoded with Encoding.Default and cut on '\n' so that each
                // segment can be written separately. For example, "A\nB\n" splits into A, B and an
                // empty last item.
                var text = System.Text.Encoding.Default.GetString(data);
                var lines = text.Split(new char[] { '\n' });
                var iRowSum = 0;
                //打印
                foreach (var item in lines)
                {
                    iRowSum = iRowSum + 1;
                    WriteLPT(Encoding.Default.GetBytes(item));
                    // Byte 10 is written after every segment except the last, which restores the
                    // separators that Split removed. In the example, LF follows A and B, and the
                    // empty last segment adds nothing.
                    if (iRowSum != lines.Length)
                    {
                        WriteLPT(new byte[] { 10 });
                    }
                }

                // The footer logo is written before the cut command is sent.
                if (File.Exists(PrnReceipt.EndLogoUrl) && !string.IsNullOrWhiteSpace(PrnReceipt.EndLogoUrl))
                {
                    //打印尾部logo
                    System.Drawing.Image ims = System.Drawing.Image.FromFile(PrnReceipt.EndLogoUrl);

                    Bitmap img = new Bitmap(ims);
                    byte[] imgbytes = null;
                    byte[] imgbytes2 = null;

                    imgbytes = PrinterCmdUtils.bmpToByte(img);
                    imgbytes2 = Encoding.Default.GetBytes(" " + '\n');

                    WriteLPT(imgbytes);  //设置bmp图片
                    WriteLPT(imgbytes2);  //打空行
                }
                //切刀指令
                WriteLPT(PrinterCmdUtils.feedPaperCutPartial());
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("并口打印出错："+ex.Message);
                // Errors from loading a logo, building commands or writing to the port end up
                // here; the finally block still closes the port.
                return EnumPrinterStatus.PrnError;
            }
            finally
            {
                //关闭
                CloseLPT();
            }
            return EnumPrinterStatus.Normal;
        }
        /// <summary>
        /// 打印不分页预打二维码使用
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="data"></param>
        private static void SendSocketMsgAll(string ip, int port, byte[] data)
        {

            try
            {
                // A parse failure goes to the outer catch, and connect or send failures go to the
                // inner one. The caller never sees an exception and gets no signal that printing
                // failed.
                IPAddress IP = IPAddress.Parse(ip);
                Socket clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    clientSocket.Connect(new IPEndPoint(IP, port));
                    clientSocket.Send(data, data.Length, SocketFlags.None); //发送打印字符串
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile(ip + "," + port + "预打二维码连接打印机失败:" + ex.Message);
                }
                finally
                {
                    if (clientSocket != null)
                    {
                        // The socket is closed whether or not Connect or Send succeeded, so each
                        // call uses its own connection.
                        clientSocket.Close();
                    }
                }
            }
            catch(Exception ex)
            {
                Log4NetService.NotesToFile("SendSocketMsgAll异常："+ex.Message);
            }
           

        }
        #endregion

        #region 钱箱
        /// <summary>
        /// 打开钱箱指令
        /// </summary>
        /// <param name="sDrawerPortType"></param>
        /// <param name="sPrintName"></param>
        /// <param name="sSendCmd"></param>
        public static void OpenDrawerCmd(string sDrawerPortType, string sPrintName, string sSendCmd)
        {

            // NONE turns the drawer off completely; the check runs before sSendCmd is split, so
            // sSendCmd is never read.
            if (sDrawerPortType=="NONE")
            {
                return;
            }

            string[] ZeroStr = null;
            // sSendCmd is a list of decimal character codes, so "27,112,0" becomes a
            // three-character string with codes 27, 112 and 0. The keyword 外部指令 is not parsed. Any
            // other non-numeric entry makes int.Parse throw out of this method.
            ZeroStr = sSendCmd.Split(new char[] { ',' });
            string strASCII = string.Empty;
            if (sSendCmd != "外部指令")
            {
                foreach (string s in ZeroStr)
                {
                    strASCII += (char)int.Parse(s);
                }
            }
            //驱动开钱箱（ESC p ) 509指令
            if (sDrawerPortType == "驱动开钱箱")
            {
                // With more than one code, a raw command goes to the printer named sPrintName. A
                // single entry is started as a process instead, so it is treated as a program or
                // path, and any failure to launch it is ignored.
                if (ZeroStr.Length > 1)
                {
                    // 驱动式打开钱箱执行
                    RawPrinterHelper.SendStringToPrinter(sPrintName, strASCII);
                    return;
                }
                else if (ZeroStr.Length == 1)
                {
                    try
                    {
                        System.Diagnostics.Process.Start(ZeroStr[0]);
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    Log4NetService.NotesToFile("钱箱指令不正确！");
                    return;
                }
            }
            else if (sDrawerPortType.Contains("COM"))
            {
                //串口

                return;
            }
            else if (sDrawerPortType.Contains("LPT"))//并口打印操作
            {
                #region 并口打印
                // Opens the port named by sDrawerPortType itself and writes the codes to it as raw
                // bytes.
                iHandle = CreateFile(sDrawerPortType, 0x40000000u, 0, 0, 3, 0, 0);
                byte[] m = new byte[strASCII.Length];
                for (int j = 0; j < strASCII.Length; j++)
                {
                    // The cast keeps only the low 8 bits of each char, so a code above 255 wraps;
                    // for example, 300 becomes 44.
                    m[j] = (byte)strASCII[j];
                }
                if (iHandle != -1)
                {
                    OVERLAPPED ol = new OVERLAPPED();
                    int ret = 0;
                    // The write is attempted only when the handle is not -1, and the byte count
                    // returned in ret is not checked.
                    WriteFile(iHandle, m, m.Length, ref ret, ref ol);
                }
                CloseHandle(iHandle);
                return;
                #endregion
            }
            else
            {
                //外部指令
                if (sSendCmd == "外部指令")
                {
                    // This is reached only for port types other than NONE, 驱动开钱箱, COM or LPT. The
                    // external program starts only when sSendCmd is 外部指令 and open.dll sits in the
                    // application base directory.
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"open.dll"))
                    {
                        return;
                    }
                    System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"open.dll");
                }
            }
        }
        #endregion

        #region 打印配置文档
        /// <summary>
        /// 测试写txt
        /// </summary>
        public static void WriteTxtFile(string sFileName,string sContentStr)
        {
            string path = sFileName;
            // The UTF-8 encode and decode round trip returns the same text for any well-formed
            // string.
            byte[] sourece = Encoding.UTF8.GetBytes(sContentStr);

            List<string> FileList = new List<string>();

            FileList.Add(Encoding.UTF8.GetString(sourece));

            // The content is appended as a single line with a line terminator, and only to a file
            // that already exists; if the file is missing, it is not created and nothing happens.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.AppendAllLines(path, FileList);
            }
        }

        /// <summary>
        /// 取属性与字段值
        /// </summary>
        /// <returns></returns>
        static object ValueForName(object oValue, string name)
        {

            // oValue must be non-null, because GetType on null throws NullReferenceException.
            Type type = oValue.GetType();

            // 查找属性
            System.Reflection.PropertyInfo propertyInfo = type.GetProperty(name);
            // Public properties are checked before public fields, so a property match is returned
            // without looking for a field. Non-public members are not found by these lookups.
            if (propertyInfo != null)
            {
                return propertyInfo.GetValue(oValue, null);
            }

            // 查找字段
            System.Reflection.FieldInfo fieldInfo = type.GetField(name);
            if (fieldInfo != null)
            {
                return fieldInfo.GetValue(oValue);
            }

            // Reached only when name matches neither a public property nor a public field of the
            // runtime type.
            throw new FormatException("未找到命名参数: " + name);
        }
        /// <summary>
        /// 读文本格式 格式文件
        /// </summary>
        public static void ReadTxtFile(string sFileName)
        {
            string path = sFileName;

            string sSqlStr = "";
            List<string> StrArray = new List<string>();
            List<string> tList = new List<string>();
            string sText = "";
            byte[] sourece = Encoding.UTF8.GetBytes("");
            try
            {
                if (System.IO.File.Exists(path))
                {
                    List<SQLiteParameter[]> SqlParamList = new List<SQLiteParameter[]>();
                    // The file is read lazily as UTF-8, and each line becomes one parameter set.
                    // Nothing reaches the database until the whole file has been read.
                    foreach (string item in File.ReadLines(path, Encoding.UTF8))
                    {
                        tList.Clear();
                        sText = item;
                        sourece = Encoding.UTF8.GetBytes(sText);
                        sText = Encoding.UTF8.GetString(sourece);

                        // Lines are split on every comma with no quoting, so a value that contains
                        // a comma shifts all later columns by one.
                        StrArray = sText.Split(new char[] { ',' }).ToList();
                        tList.AddRange(StrArray);

                        sSqlStr = @"insert into t_print_item_set (sStoreID,sTerminalNo,sRepName,sItemName,sItemValue,iItemDigits,iItemValueType,iItemNamePrnYN,sItemOtherName,sUserDefStr,iRepType,iPrnType,iSumWidth,iRepWidth,iRepHeight,iPrnSortNo,iPrnSumLines,iPrnSumItems,iPrnItemRow,iPrnItemCol,iLinePosY,iLineHeight,iPrnFontNo,iSolid,iHeigtTimes,iWidthTimes,iPrnAlign,iItemWidth,iOverWidth,iAreaSort,iAutoWordrap,sMemo)"
                                        + " values (@sStoreID,@sTerminalNo,@sRepName,@sItemName,@sItemValue,@iItemDigits,@iItemValueType,@iItemNamePrnYN,@sItemOtherName,@sUserDefStr,@iRepType,@iPrnType,@iSumWidth,@iRepWidth,@iRepHeight,@iPrnSortNo,@iPrnSumLines,@iPrnSumItems,@iPrnItemRow,@iPrnItemCol,@iLinePosY,@iLineHeight,@iPrnFontNo,@iSolid,@iHeigtTimes,@iWidthTimes,@iPrnAlign,@iItemWidth,@iOverWidth,@iAreaSort,@iAutoWordrap,@sMemo)";

                        // Field 0 is skipped, and fields 1 to 32 map in order to the 32 columns as
                        // string values. Each line therefore needs at least 33 fields; otherwise
                        // indexing throws ArgumentOutOfRangeException, the catch logs it, and no
                        // row from the file is inserted.
                        SQLiteParameter[] cmdParams = new SQLiteParameter[]{
                //@sStoreID
                    new SQLiteParameter("@sStoreID",tList[1]),
                //@sTerminalNo
                    new SQLiteParameter("@sTerminalNo",tList[2]),
                //@sRepName
                    new SQLiteParameter("@sRepName",tList[3]),
                //@sItemName
                    new SQLiteParameter("@sItemName",tList[4]),
                //@sItemValue
                    new SQLiteParameter("@sItemValue",tList[5]),
                //@iItemDigits
                    new SQLiteParameter("@iItemDigits",tList[6]),
                //iItemValueType
                    new SQLiteParameter("@iItemValueType",tList[7]),
                //@iItemNamePrnYN
                    new SQLiteParameter("@iItemNamePrnYN",tList[8]),
                //@sItemOtherName
                    new SQLiteParameter("@sItemOtherName",tList[9]),
                //@sUserDefStr
                    new SQLiteParameter("@sUserDefStr",tList[10]),
                //@iRepType
                    new SQLiteParameter("@iRepType",tList[11]),
               //@iPrnType
                    new SQLiteParameter("@iPrnType",tList[12]),
               //@iSumWidth
                    new SQLiteParameter("@iSumWidth",tList[13]),
               //@iRepWidth
                    new SQLiteParameter("@iRepWidth",tList[14]),
               //@iRepHeight
                    new SQLiteParameter("@iRepHeight",tList[15]),
               //@iPrnSortNo
                    new SQLiteParameter("@iPrnSortNo",tList[16]),
               //@iPrnSumLines
                    new SQLiteParameter("@iPrnSumLines",tList[17]),
               //iPrnSumItems
                    new SQLiteParameter("@iPrnSumItems",tList[18]),
               //@iPrnItemRow
                    new SQLiteParameter("@iPrnItemRow",tList[19]),
               //@iPrnItemCol
                    new SQLiteParameter("@iPrnItemCol",tList[20]),
               //@iLinePosY
                    new SQLiteParameter("@iLinePosY",tList[21]),
               //@iLineHeight
                    new SQLiteParameter("@iLineHeight",tList[22]),
               //@iPrnFontNo
                    new SQLiteParameter("@iPrnFontNo",tList[23]),
               //@iSolid
                    new SQLiteParameter("@iSolid",tList[24]),
               //@iHeigtTimes
                    new SQLiteParameter("@iHeigtTimes",tList[25]),
               //@iWidthTimes
                    new SQLiteParameter("@iWidthTimes",tList[26]),
               //@iPrnAlign
                    new SQLiteParameter("@iPrnAlign",tList[27]),
               //@iItemWidth
                    new SQLiteParameter("@iItemWidth",tList[28]),
               //@iOverWidth
                    new SQLiteParameter("@iOverWidth",tList[29]),
               //@iAreaSort
                    new SQLiteParameter("@iAreaSort",tList[30]),
               //@iAutoWordrap
                    new SQLiteParameter("@iAutoWordrap",tList[31]),
               //@sMemo
                    new SQLiteParameter("@sMemo",tList[32])
                };
                        SqlParamList.Add(cmdParams);
                    }
                    // A single call gets the shared insert statement together with every line's
                    // parameter set.
                    DbHelper.ExecuteSql(sSqlStr, SqlParamList);
                }
                else
                {
                    Log4NetService.NotesToFile("格式文本文件不存在");
                }
            }
            catch(Exception ex)
            {
                // Read, split and insert errors are all logged and swallowed here, so the caller
                // cannot tell whether any rows were written.
                Log4NetService.NotesToFile("读格式文本文件异常：" + ex.Message);
            }

        }
        #endregion
    }
}
